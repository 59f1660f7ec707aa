/*
 * When an AI-tagged bike enters the trigger, both objects return to the height Obj had on wake.
 * Obj_2 takes Obj's height, not its own.
 */
using UnityEngine;

public class Set_Waypoint_Down : MonoBehaviour {

	public Transform Obj, Obj_2;
	float Default_Pos;
	
	void Awake(){
		Default_Pos = Obj.localPosition.y;
	}
	
	void OnTriggerEnter(Collider C){
		if(C.gameObject.tag == "Bike_AI"){
			Obj.transform.localPosition = new Vector3(Obj.transform.localPosition.x , Default_Pos , Obj.transform.localPosition.z);
			Obj_2.transform.localPosition = new Vector3(Obj_2.transform.localPosition.x , Default_Pos , Obj_2.transform.localPosition.z);
		}
	}
}
