// Stand-in for Unity 4's physics queries and messages: colliders as world boxes, Physics.Raycast
// (nearest hit first), trigger and collision messages when two colliders start to overlap, and
// Rigidbody and WheelCollider keeping what scripts set. It moves no bodies: it is not a physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		// Distance along the ray to the box, or -1.
		internal float Hit(Ray r)
		{
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], d = r.direction[i], lo = min[i], hi = max[i];
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return -1; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far) return -1;
			}
			return near;
		}
	}

	public struct Ray
	{
		Vector3 Dir;
		public Vector3 origin;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; Dir = direction.normalized; }
		public Vector3 direction { get { return Dir; } set { Dir = value.normalized; } }
		public Vector3 GetPoint(float d) { return origin + Dir * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		internal virtual Vector3 Local_Center { get { return Vector3.zero; } }
		internal virtual Vector3 Local_Size { get { return Vector3.one; } }
		// The collider's box in world space (rotated corners enclosed).
		public Bounds bounds
		{
			get
			{
				Vector3 c = Local_Center, h = Local_Size * 0.5f;
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					lo = Vector3.Min(lo, p);
					hi = Vector3.Max(hi, p);
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
		internal bool Is_Live { get { return enabled && !Is_Destroyed && gameObject.activeInHierarchy && !gameObject.Is_Prefab; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 Local_Center { get { return center; } }
		internal override Vector3 Local_Size { get { return size; } }
	}

	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point, normal;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, motorTorque, brakeTorque;
		// Set by the host, as the physics engine would report them.
		internal float Rpm;
		internal Collider Ground;
		public float rpm { get { return Rpm; } }
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (Ground == null) return false;
			hit.collider = Ground;
			// The contact point is always taken as straight below the wheel's position by its
			// radius, with an upward normal, whereas Unity reports the real contact point and the
			// ground's surface normal.
			hit.point = transform.position - Vector3.up * radius;
			hit.normal = Vector3.up;
			return true;
		}
		internal override Vector3 Local_Center { get { return center; } }
		internal override Vector3 Local_Size { get { return Vector3.one * radius * 2; } }
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		// Forces are kept as the velocity change they give; nothing integrates them.
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
		public void AddRelativeTorque(Vector3 torque) { if (!isKinematic) angularVelocity += transform.TransformDirection(torque) / mass * Time.fixedDeltaTime; }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z)); }
	}

	public static class Physics
	{
		internal static HashSet<long> Ignored = new HashSet<long>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> Touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();
		static Dictionary<Collider, long> Ids = new Dictionary<Collider, long>();

		static long Id(Collider c)
		{
			long id;
			if (!Ids.TryGetValue(c, out id)) { id = Ids.Count + 1; Ids[c] = id; }
			return id;
		}
		static long Pair(Collider a, Collider b)
		{
			long x = Id(a), y = Id(b);
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		internal static List<Collider> Live_Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in Engine.Objects)
			{
				if (g.Is_Destroyed || !g.activeInHierarchy || g.Is_Prefab) continue;
				foreach (Component c in g.Components) if (c is Collider && ((Collider)c).Is_Live) all.Add((Collider)c);
			}
			return all;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Ray r = new Ray(origin, direction);
			float best = float.MaxValue;
			foreach (Collider c in Live_Colliders())
			{
				// A ray that starts inside a box gives a hit at distance 0 here, whereas Unity
				// reports no hit on a collider that contains the ray's origin.
				float d = c.bounds.Hit(r);
				if (d < 0 || d > distance || d >= best) continue;
				best = d;
				hit.collider = c;
				hit.distance = d;
				hit.point = r.GetPoint(d);
			}
			return hit.collider != null;
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) Ignored.Add(Pair(a, b)); else Ignored.Remove(Pair(a, b));
		}

		// One physics step: messages for pairs that start to overlap, where one of them has a rigidbody.
		internal static void Step()
		{
			List<Collider> all = Live_Colliders();
			Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			Bounds[] boxes = new Bounds[all.Count];
			for (int i = 0; i < all.Count; i++) boxes[i] = all[i].bounds;
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Kinematic rigidbodies count here as well, so a kinematic body touching a
					// static collider still gets OnCollisionEnter; in Unity, collision messages
					// need at least one non-kinematic rigidbody.
					if ((ra == null && rb == null) || ra == rb || !boxes[i].Intersects(boxes[j])) continue;
					long key = Pair(a, b);
					if (Ignored.Contains(key)) continue;
					now[key] = new KeyValuePair<Collider, Collider>(a, b);
				}
			// Only the Enter messages are sent; unlike Unity, there are no Stay or Exit messages
			// while pairs keep touching or after they separate.
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in now)
			{
				if (Touching.ContainsKey(p.Key)) continue;
				Collider a = p.Value.Key, b = p.Value.Value;
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter", b);
					Send(b, "OnTriggerEnter", a);
				}
				else
				{
					Send(a, "OnCollisionEnter", new Collision { collider = b });
					Send(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			Touching = now;
		}

		// Sent to the collider's object and, where different, its rigidbody's object.
		static void Send(Collider to, string message, object arg)
		{
			if (to.Is_Destroyed) return;
			GameObject g = to.gameObject;
			Deliver(g, message, arg);
			Rigidbody r = to.attachedRigidbody;
			if (r != null && r.gameObject != g) Deliver(r.gameObject, message, arg);
		}
		static void Deliver(GameObject g, string message, object arg)
		{
			foreach (Component c in g.Components.ToArray())
				if (c is MonoBehaviour && Engine.Live((MonoBehaviour)c)) Engine.Call((MonoBehaviour)c, message, new object[] { arg });
		}

		internal static void Reset()
		{
			Ignored.Clear();
			Touching.Clear();
			Ids.Clear();
		}
	}
}
