using UnityEngine;

public class Ragdoll_Camera : MonoBehaviour {

	public Transform Target;
	[HideInInspector]
	public float speed;

	// Use this for initialization
	void Start () {
	
		Target=GameObject.Find("Bike_Player_Follow").transform;

		speed=0.2f;

	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves at most speed units per frame, so the catch-up rate depends on frame rate.
		transform.position=Vector3.MoveTowards(transform.position,Target.position,speed);
	
	}
}
