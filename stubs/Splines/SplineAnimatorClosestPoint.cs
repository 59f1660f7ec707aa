// Stand-in for the spline package's SplineAnimatorClosestPoint: each frame it keeps its object at the
// point of its path (the node transforms, in order) nearest the target, turned along the path.
using UnityEngine;

public class SplineAnimatorClosestPoint : MonoBehaviour
{
	public Transform target;
	public Transform[] Nodes;

	void Update()
	{
		if (target == null || Nodes == null || Nodes.Length == 0) return;
		Vector3 best = Nodes[0].position, direction = transform.forward;
		float best_Distance = float.MaxValue;
		for (int i = 0; i + 1 < Nodes.Length || i == 0; i++)
		{
			Vector3 a = Nodes[i].position, b = i + 1 < Nodes.Length ? Nodes[i + 1].position : a, d = b - a;
			float t = d.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(target.position - a, d) / d.sqrMagnitude) : 0;
			Vector3 p = a + d * t;
			float distance = Vector3.Distance(p, target.position);
			if (distance < best_Distance) { best_Distance = distance; best = p; if (d.sqrMagnitude > 0) direction = d; }
		}
		transform.position = best;
		transform.rotation = Quaternion.LookRotation(direction);
	}
}
