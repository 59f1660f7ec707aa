/*
 * This Script make sure that the object goes down
 * Slowly until it hit the ground mesh
 * It also saves the last y position in player prefs.
 */
using UnityEngine;

public class Ray_Test : MonoBehaviour {

	public float Distance;
	public bool Done;

	Vector3 New_Pos;
	RaycastHit H;
	float Target_Distance = 1;
	// Update is called once per frame
	void Update () {
		// Raycast in the down direction to check if the object hit the ground
		if(Physics.Raycast(transform.position, -Vector3.up, out H)){
			if(!Done){
				// While more than Target_Distance above the hit, move down by the hit distance per
				// second, so the descent slows as the ground gets closer.
				if(H.distance > Target_Distance){
					New_Pos = transform.localPosition;
					New_Pos.y-=H.distance*Time.deltaTime;
					transform.localPosition = New_Pos;
				}
				else if(H.distance>Target_Distance-0.005f && H.distance < Target_Distance+0.005f){
					New_Pos = transform.localPosition;
					New_Pos.y+=0.005f*Time.deltaTime;
					transform.localPosition = New_Pos;
				}
				else{
					// Height is stored under "Path_" plus the object name, so marker names must be
					// unique or they overwrite each other.
					PlayerPrefs.SetFloat("Path_"+ gameObject.name, transform.localPosition.y);
					PlayerPrefs.Save ();
					// The script only disables itself once the key reads back as present.
					if(PlayerPrefs.HasKey("Path_"+ gameObject.name)){
						Done = true;
						print (gameObject.name + " - is done..");
						this.enabled = false;
					}
				}
			}
			Distance = H.distance;
		}
	}
}
