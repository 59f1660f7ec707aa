/*
 * Moves this object onto Position_Number's world position every physics step.
 */
using UnityEngine;

public class Plane_Position : MonoBehaviour 
{
	public Transform Position_Number;
	void FixedUpdate()
	{
		transform.position = Position_Number.position;
	}
}
