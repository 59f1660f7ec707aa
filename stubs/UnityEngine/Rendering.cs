// Stand-in for Unity 4's cameras, renderers, materials, textures, meshes, text meshes, lights, audio
// and animation: they keep the values scripts set and return them; nothing is drawn, played or animated.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		float Aspect = -1;
		public float aspect { get { return Aspect > 0 ? Aspect : (float)Screen.width / Screen.height; } set { Aspect = value; } }

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Half the view's height and width at one unit in front of the camera.
		Vector2 Half_View { get { float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); return new Vector2(h * aspect, h); } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			Vector2 half = Half_View;
			if (orthographic)
				return new Ray(transform.position + transform.right * nx * half.x + transform.up * ny * half.y, transform.forward);
			return new Ray(transform.position, transform.forward + transform.right * nx * half.x + transform.up * ny * half.y);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = transform.InverseTransformDirection(world - transform.position);
			Vector2 half = Half_View;
			float nx = orthographic ? local.x / half.x : local.x / local.z / half.x;
			float ny = orthographic ? local.y / half.y : local.y / local.z / half.y;
			return new Vector3((nx + 1) * 0.5f * Screen.width, (ny + 1) * 0.5f * Screen.height, local.z);
		}
	}

	public class Texture : Object
	{
		public int width = 256, height = 256;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero, mainTextureScale = Vector2.one;
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; name = source.name; }
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material Shared, Instance;
		// As in Unity, the first use of material gives this renderer its own copy of the shared one.
		public Material material
		{
			get { if (Instance == null) { Instance = Shared != null ? new Material(Shared) : new Material(); } return Instance; }
			set { Instance = value; }
		}
		public Material sharedMaterial { get { return Instance ?? Shared; } set { Shared = value; Instance = null; } }
		internal override Component Clone_Component()
		{
			Renderer r = (Renderer)MemberwiseClone();
			r.Shared = sharedMaterial;
			r.Instance = null;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class Light : Behaviour
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute;
		internal bool Playing;
		public bool isPlaying { get { return Playing; } }
		public void Play() { Playing = true; }
		public void Stop() { Playing = false; }
	}

	public class AnimationClip : Object { }

	// The clip's motion is art that is not here: a cross-fade moves nothing.
	public class Animation : Behaviour
	{
		public void CrossFade(string name, float fade_Length) { }
	}
}
