using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh scene, time, input and PlayerPrefs, and small builders for the
/// objects a job's scripts look up.
/// </summary>
public abstract class Scene_Test : IDisposable
{
	static Scene_Test()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "Assembly-CSharp.Tests.PlayerPrefs.txt"));
	}

	protected Scene_Test()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
	}

	public virtual void Dispose()
	{
		Host.Reset();
	}

	// An object under a parent, at a local position.
	protected static GameObject Make(string name, GameObject parent = null, Vector3? position = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (position != null) g.transform.localPosition = position.Value;
		if (tag != null) g.tag = tag;
		return g;
	}

	// A tappable plane: a renderer and a box collider of the given size.
	protected static GameObject Button(string name, GameObject parent, Vector3 position, Vector3? size = null)
	{
		GameObject g = Make(name, parent, position);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>().size = size ?? new Vector3(1, 1, 0.1f);
		return g;
	}

	// A text object, as TextMesh with its renderer.
	protected static GameObject Text(string name, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<TextMesh>();
		return g;
	}

	// A camera at a position looking along +z, with an optional tag.
	protected static Camera Make_Camera(string name, Vector3 position, string tag = null)
	{
		GameObject g = Make(name, null, position, tag);
		return g.AddComponent<Camera>();
	}

	// A sound prefab such as Sound_Heavy: an audio source kept out of the scene.
	protected static GameObject Sound_Prefab(string name)
	{
		GameObject g = Host.Prefab(new GameObject(name));
		g.AddComponent<AudioSource>();
		return g;
	}

	protected static void Tap(GameObject button, Camera cam)
	{
		Host.Tap(button.GetComponent<Collider>(), cam);
	}
}
