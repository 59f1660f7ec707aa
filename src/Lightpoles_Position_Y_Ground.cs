/*
 * Drops the object onto the first collider below it, then disables itself, in editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Lightpoles_Position_Y_Ground : MonoBehaviour {

	RaycastHit H;
	
	void Update(){
		if(Physics.Raycast(transform.position, -Vector3.up, out H)){
			transform.position = new Vector3(transform.position.x , H.point.y , transform.position.z);
			enabled = false;
		}
	}
}
