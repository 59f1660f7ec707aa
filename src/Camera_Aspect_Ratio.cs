/*
 * Forces this object's camera to a fixed aspect ratio of 1.6 (width over height) at Start.
 */
using UnityEngine;

public class Camera_Aspect_Ratio : MonoBehaviour {	
	
	void Start () {
	
	gameObject.camera.aspect = 1.6f;
	
	}
	
	
}
