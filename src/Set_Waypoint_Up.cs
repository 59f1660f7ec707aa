/*
 * When an AI-tagged bike enters, both objects are lifted to 200 units above Obj's starting local
 * height. Obj_2 uses Obj's value too.
 */
using UnityEngine;

public class Set_Waypoint_Up : MonoBehaviour {

	public Transform Obj, Obj_2;
	float Default_Pos;
	
	void Awake(){
		Default_Pos = Obj.localPosition.y;
	}
	
	void OnTriggerEnter(Collider C){
		if(C.gameObject.tag == "Bike_AI"){
			Obj.transform.localPosition = new Vector3(Obj.transform.localPosition.x , Default_Pos + 200.0f , Obj.transform.localPosition.z);
			Obj_2.transform.localPosition = new Vector3(Obj_2.transform.localPosition.x , Default_Pos + 200.0f , Obj_2.transform.localPosition.z);
		}
	}
}
