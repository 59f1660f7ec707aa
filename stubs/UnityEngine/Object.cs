// Stand-in for Unity 4's UnityEngine.Object, GameObject and Component: the scene, components,
// Instantiate with re-pointed references, Destroy and the "destroyed equals null" rule.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string Object_Name = "";
		internal bool Is_Destroyed;
		public virtual string name { get { return Object_Name; } set { Object_Name = value; } }

		static bool Is_Null(Object o) { return ReferenceEquals(o, null) || o.Is_Destroyed; }
		public static implicit operator bool(Object o) { return !Is_Null(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = Is_Null(a), bn = Is_Null(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && Is_Null(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object Shallow_Copy() { return (Object)MemberwiseClone(); }
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (!Is_Null(obj)) Engine.Destroy_Queue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (g != null) g.transform.root.gameObject.Kept = true;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Engine.Objects.ToArray())
			{
				if (!g.activeInHierarchy || g.Is_Prefab) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.Components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> Components = new List<Component>();
		internal bool Active_Self = true, Kept, Prefab_Root;
		Transform Own_Transform;
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when a tag that is not defined in the
		/// project's tag list is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.Objects.Add(this);
			Own_Transform = new Transform();
			Own_Transform.Owner = this;
			Components.Add(Own_Transform);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return Own_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return Active_Self; } }
		public bool activeInHierarchy
		{
			get { return Active_Self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool Is_Prefab { get { return transform.root.gameObject.Prefab_Root; } }

		public void SetActive(bool value)
		{
			if (Active_Self == value) return;
			Active_Self = value;
			Engine.Refresh_Tree(this);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in Components) if (type.IsInstanceOfType(c) && !c.Is_Destroyed) return c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Owner = this;
			Engine.Fill_Serialized_Defaults(c);
			Components.Add(c);
			if (c is MonoBehaviour) Engine.Behaviours.Add((MonoBehaviour)c);
			if (c is MonoBehaviour) Engine.Refresh((MonoBehaviour)c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only whole names are matched here; Unity also treats a name containing '/' as a path and
		/// walks down the hierarchy from the root.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Objects)
				if (g.name == name && !g.Is_Destroyed && !g.Is_Prefab && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that is not defined simply gives an empty array in this stub, unlike Unity, which
		/// throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.Objects)
				if (g.tag == tag && !g.Is_Destroyed && !g.Is_Prefab && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject Owner;
		public GameObject gameObject { get { return Owner; } }
		public Transform transform { get { return Owner.transform; } }
		public override string name { get { return Owner.name; } set { Owner.name = value; } }
		public string tag { get { return Owner.tag; } set { Owner.tag = value; } }
		public T GetComponent<T>() where T : Component { return Owner.GetComponent<T>(); }
		public Renderer renderer { get { return Owner.renderer; } }
		public AudioSource audio { get { return Owner.audio; } }
		public Rigidbody rigidbody { get { return Owner.rigidbody; } }
		public Camera camera { get { return Owner.camera; } }
		public Collider collider { get { return Owner.collider; } }
		public Animation animation { get { return Owner.animation; } }
		// Engine components copy their own state when their object is instantiated.
		internal virtual Component Clone_Component() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		internal bool Is_Enabled = true;
		public bool enabled
		{
			get { return Is_Enabled; }
			set
			{
				if (Is_Enabled == value) return;
				Is_Enabled = value;
				if (this is MonoBehaviour) Engine.Refresh((MonoBehaviour)this);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
