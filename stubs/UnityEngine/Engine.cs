// The engine stand-in's own machinery (not a Unity type): the scene's lists, script callbacks by
// reflection, deferred Awake while a level loads, Instantiate, Destroy, Invoke, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invoke_Call
		{
			internal MonoBehaviour Owner;
			internal string Method;
			internal float Due, Rate;
			internal Invoke_Call(MonoBehaviour owner, string method, float due, float rate) { Owner = owner; Method = method; Due = due; Rate = rate; }
		}

		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, float>> Destroy_Queue = new List<KeyValuePair<Object, float>>();
		internal static List<Invoke_Call> Invokes = new List<Invoke_Call>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		// Callbacks of outside services, delivered in the next frame.
		internal static List<Action> Later = new List<Action>();
		internal static Dictionary<int, Action> Levels = new Dictionary<int, Action>();
		internal static bool Loading;
		internal static int Pending_Level = -1;
		internal static AsyncOperation Pending_Operation;
		static float Fixed_Accum;
		static Dictionary<string, MethodInfo[]> Methods = new Dictionary<string, MethodInfo[]>();

		// ---- callbacks ----
		internal static object Call(MonoBehaviour b, string method, object[] args)
		{
			MethodInfo[] found;
			string key = b.GetType().FullName + "." + method;
			if (!Methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == method) list.Add(m);
				found = list.ToArray();
				Methods[key] = found;
			}
			int n = args == null ? 0 : args.Length;
			MethodInfo chosen = null;
			foreach (MethodInfo m in found) if (m.GetParameters().Length == n) { chosen = m; break; }
			if (chosen == null) foreach (MethodInfo m in found) if (m.GetParameters().Length == 0) { chosen = m; args = null; break; }
			if (chosen == null) return null;
			try
			{
				return chosen.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Host.Report(b.GetType().Name + "." + method, e.InnerException ?? e);
				return null;
			}
		}

		internal static void Refresh(MonoBehaviour b)
		{
			if (Loading || b.Is_Destroyed || b.Owner == null || b.Owner.Is_Destroyed || b.Owner.Is_Prefab) return;
			bool active = b.Owner.activeInHierarchy;
			if (active && !b.Awoken)
			{
				b.Awoken = true;
				Call(b, "Awake", null);
				if (b.Is_Destroyed) return;
				active = b.Owner.activeInHierarchy;
			}
			bool live = active && b.enabled;
			if (live != b.Enabled_Called)
			{
				b.Enabled_Called = live;
				Call(b, live ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void Refresh_Tree(GameObject g)
		{
			if (Loading) return;
			foreach (Component c in g.Components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (Transform child in g.transform.Children.ToArray()) Refresh_Tree(child.gameObject);
		}

		internal static bool Live(MonoBehaviour b) { return b.Enabled_Called && !b.Is_Destroyed; }

		// A level builder runs inside a load; its scripts wake only after it returns, in creation order.
		internal static void Load(Action builder)
		{
			bool was = Loading;
			Loading = true;
			try { if (builder != null) builder(); }
			finally { Loading = was; }
			if (!Loading) foreach (MonoBehaviour b in Behaviours.ToArray()) Refresh(b);
		}

		// ---- inspector defaults ----
		static bool Is_Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}
		static IEnumerable<FieldInfo> Serialized_Fields(Type type, Type stop)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Is_Serialized(f)) yield return f;
		}
		static bool Is_List(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static bool Is_Serializable_Class(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !Is_List(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static void Fill_Serialized_Defaults(object c)
		{
			if (!(c is MonoBehaviour) && !Is_Serializable_Class(c.GetType())) return;
			foreach (FieldInfo f in Serialized_Fields(c.GetType(), typeof(MonoBehaviour)))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (Is_List(t)) f.SetValue(c, Activator.CreateInstance(t));
				else if (Is_Serializable_Class(t))
				{
					object v = Activator.CreateInstance(t, true);
					Fill_Serialized_Defaults(v);
					f.SetValue(c, v);
				}
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null) return original.Shallow_Copy();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Clone_Tree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			root.transform.localScale = source.transform.lossyScale;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is MonoBehaviour)) continue;
				foreach (FieldInfo f in Serialized_Fields(pair.Key.GetType(), typeof(MonoBehaviour)))
				{
					object v;
					if (Copy_Value(f.GetValue(pair.Key), f.FieldType, map, out v)) f.SetValue(pair.Value, v);
				}
			}
			Refresh_Tree(root);
			Object result;
			return map.TryGetValue(original, out result) ? result : root;
		}

		static GameObject Clone_Tree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(g.name);
			c.tag = g.tag;
			c.Active_Self = g.Active_Self;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			c.transform.Attach_Clone(parent);
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (Component k in g.Components)
			{
				if (k is Transform || k.Is_Destroyed) continue;
				Component n;
				if (k is MonoBehaviour)
				{
					n = (Component)Activator.CreateInstance(k.GetType(), true);
					((Behaviour)n).Is_Enabled = ((Behaviour)k).Is_Enabled;
				}
				else n = k.Clone_Component();
				n.Owner = c;
				c.Components.Add(n);
				if (n is MonoBehaviour) Behaviours.Add((MonoBehaviour)n);
				map[k] = n;
			}
			foreach (Transform child in g.transform.Children.ToArray()) Clone_Tree(child.gameObject, c.transform, map);
			return c;
		}

		// Copies a serialized value as Unity's serializer would; false where Unity would not serialize it.
		static bool Copy_Value(object v, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = v;
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object o = v as Object, m;
				if (!ReferenceEquals(o, null) && map.TryGetValue(o, out m)) copy = m;
				return true;
			}
			if (v == null) return type == typeof(string) || type.IsArray || Is_List(type) || Is_Serializable_Class(type);
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType) return true;
			if (type.IsArray)
			{
				Array a = (Array)v;
				Type e = type.GetElementType();
				Array n = Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++) { object x; if (Copy_Value(a.GetValue(i), e, map, out x)) n.SetValue(x, i); }
				copy = n;
				return true;
			}
			if (Is_List(type))
			{
				IList l = (IList)v, n = (IList)Activator.CreateInstance(type);
				Type e = type.GetGenericArguments()[0];
				foreach (object item in l) { object x; Copy_Value(item, e, map, out x); n.Add(x); }
				copy = n;
				return true;
			}
			if (Is_Serializable_Class(type))
			{
				object n = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in Serialized_Fields(type, null)) { object x; if (Copy_Value(f.GetValue(v), f.FieldType, map, out x)) f.SetValue(n, x); }
				copy = n;
				return true;
			}
			return false;
		}

		// ---- Destroy ----
		internal static void Destroy_Now(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (o is Transform) g = ((Transform)o).gameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.Children.ToArray()) Destroy_Now(child.gameObject);
				foreach (Component c in g.Components.ToArray()) if (!(c is Transform)) Destroy_Component(c);
				g.transform.Detach();
				g.transform.Is_Destroyed = true;
				g.Is_Destroyed = true;
				Objects.Remove(g);
			}
			else if (o is Component) Destroy_Component((Component)o);
			else o.Is_Destroyed = true;
		}

		static void Destroy_Component(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.Enabled_Called) { b.Enabled_Called = false; Call(b, "OnDisable", null); }
				if (b.Awoken) Call(b, "OnDestroy", null);
				Behaviours.Remove(b);
				Invokes.RemoveAll(i => i.Owner == b);
				foreach (Coroutine r in Coroutines) if (r.Owner == b) r.Done = true;
			}
			c.Is_Destroyed = true;
			c.Owner.Components.Remove(c);
		}

		// ---- coroutines ----
		internal static Coroutine Start_Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { Owner = owner, Routine = routine, Name = name };
			Coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.Routine.MoveNext(); }
			catch (Exception e) { Host.Report(c.Owner.GetType().Name + " coroutine", e); more = false; }
			if (!more) { c.Done = true; return; }
			object y = c.Routine.Current;
			if (y is WaitForSeconds) c.Waiting = Time.time + ((WaitForSeconds)y).Seconds;
			else if (y is IEnumerator) c.Waiting = Start_Coroutine(c.Owner, (IEnumerator)y, null);
			else c.Waiting = y ?? (object)Time.frameCount;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.Waiting;
			// A yielded int is kept as a frame number and a yielded float as a point in time. So
			// yield return 5 resumes only once Time.frameCount passes 5, and yield return 3f waits
			// until Time.time reaches 3. Unity resumes after one frame for either value.
			if (w is int) return Time.frameCount > (int)w;
			if (w is float) return Time.time >= (float)w;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).Done;
			return true;
		}

		// ---- the frame ----
		internal static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.Begin_Frame();
			foreach (MonoBehaviour b in Behaviours.ToArray())
			{
				if (!Live(b) || b.Started) continue;
				b.Started = true;
				object r = Call(b, "Start", null);
				if (r is IEnumerator) Start_Coroutine(b, (IEnumerator)r, "Start");
			}
			float frame_Delta = Time.deltaTime;
			Fixed_Accum += frame_Delta;
			while (Fixed_Accum >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0)
			{
				Fixed_Accum -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours.ToArray()) if (Live(b) && b.Started) Call(b, "FixedUpdate", null);
				Physics.Step();
			}
			Time.deltaTime = frame_Delta;
			foreach (MonoBehaviour b in Behaviours.ToArray()) if (Live(b) && b.Started) Call(b, "Update", null);
			foreach (Invoke_Call i in Invokes.ToArray())
			{
				if (i.Due > Time.time || !Invokes.Contains(i)) continue;
				if (i.Rate > 0) i.Due += i.Rate; else Invokes.Remove(i);
				if (!i.Owner.Is_Destroyed) Call(i.Owner, i.Method, null);
			}
			foreach (Action a in Later.ToArray())
			{
				Later.Remove(a);
				try { a(); }
				catch (Exception e) { Host.Report("callback", e); }
			}
			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (c.Done) continue;
				if (c.Owner.Is_Destroyed || !c.Owner.Owner.activeInHierarchy) { c.Done = true; continue; }
				if (Ready(c)) Step(c);
			}
			Coroutines.RemoveAll(c => c.Done);
			foreach (MonoBehaviour b in Behaviours.ToArray()) if (Live(b) && b.Started) Call(b, "LateUpdate", null);
			foreach (KeyValuePair<Object, float> d in Destroy_Queue.ToArray())
				if (d.Value <= Time.time) { Destroy_Queue.Remove(d); Destroy_Now(d.Key); }
			if (Pending_Level >= 0) Load_Level();
		}

		static void Load_Level()
		{
			int level = Pending_Level;
			Pending_Level = -1;
			foreach (GameObject g in Objects.ToArray())
				if (!g.Is_Destroyed && g.transform.parent == null && !g.Kept && !g.Prefab_Root) Destroy_Now(g);
			Application.Loaded_Level = level;
			Host.Loaded_Levels.Add(level);
			Action builder;
			Levels.TryGetValue(level, out builder);
			Load(builder);
			foreach (MonoBehaviour b in Behaviours.ToArray()) if (Live(b)) Call(b, "OnLevelWasLoaded", new object[] { level });
			if (Pending_Operation != null) { Pending_Operation.Done = true; Pending_Operation = null; }
		}

		internal static void Reset()
		{
			Loading = false;
			foreach (MonoBehaviour b in Behaviours) b.Awoken = b.Enabled_Called = false;
			foreach (GameObject g in Objects.ToArray()) if (g.transform.parent == null) Destroy_Now(g);
			Objects.Clear();
			Behaviours.Clear();
			Destroy_Queue.Clear();
			Invokes.Clear();
			Coroutines.Clear();
			Later.Clear();
			Levels.Clear();
			Pending_Level = -1;
			Pending_Operation = null;
			Fixed_Accum = 0;
		}
	}
}
