// Stand-in for Unity 4's Transform: parent and children, local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> Children = new List<Transform>();
		Transform Parent;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return Parent; }
			set
			{
				if (Parent == value) return;
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (Parent != null) Parent.Children.Remove(this);
				Parent = value;
				if (Parent != null) Parent.Children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = Parent != null ? Parent.lossyScale : Vector3.one;
				localScale = new Vector3(ps.x != 0 ? s.x / ps.x : s.x, ps.y != 0 ? s.y / ps.y : s.y, ps.z != 0 ? s.z / ps.z : s.z);
				Engine.Refresh_Tree(gameObject);
			}
		}
		public Transform root { get { return Parent == null ? this : Parent.root; } }
		public Transform Find(string name)
		{
			string[] parts = name.Split('/');
			Transform t = this;
			foreach (string part in parts)
			{
				Transform next = null;
				foreach (Transform c in t.Children) if (c.name == part && !c.Is_Destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 position
		{
			get { return Parent == null ? localPosition : Parent.TransformPoint(localPosition); }
			set { localPosition = Parent == null ? value : Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return Parent == null ? localRotation : Parent.rotation * localRotation; }
			set { localRotation = Parent == null ? value : Quaternion.Inverse(Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This multiplies the parents' scales axis by axis and ignores their rotation. Under a
		/// rotated, unevenly scaled parent it gives another value than Unity, which reads the scale
		/// off the world matrix.
		/// </summary>
		public Vector3 lossyScale { get { return Parent == null ? localScale : Vector3.Scale(Parent.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return Parent == null ? local : Parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Parent == null ? p : Parent.InverseTransformPoint(p);
			Vector3 d = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(localScale.x != 0 ? d.x / localScale.x : 0, localScale.y != 0 ? d.y / localScale.y : 0, localScale.z != 0 ? d.z / localScale.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Transform target)
		{
			if ((target.position - position).sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}

		internal override Component Clone_Component()
		{
			Transform t = (Transform)MemberwiseClone();
			t.Children = new List<Transform>();
			t.Parent = null;
			return t;
		}
		internal void Detach()
		{
			if (Parent != null) Parent.Children.Remove(this);
			Parent = null;
		}
		internal void Attach_Clone(Transform p)
		{
			Parent = p;
			if (p != null) p.Children.Add(this);
		}
	}
}
