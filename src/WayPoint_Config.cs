/*
 * Trigger that caps uncrossed AI bikes' Max_Speed at T_Speed, truncated to int, and activates
 * Global_Status's end object when the player enters an end trigger.
 */
using UnityEngine;

public class WayPoint_Config : MonoBehaviour {
	public float T_Speed;
	public bool End_Trigger;

	void OnTriggerEnter (Collider C) {
		if (C.tag == "Bike_AI") {
			if (!C.GetComponent<Bike_Control_AI> ().IsCrossed) {
				C.GetComponent<Bike_Control_AI> ().Max_Speed = (int)T_Speed;
			}
		}
		if (C.tag == "Player_Bike" && End_Trigger) {
			GameObject.FindWithTag ("MainCamera").GetComponent<Global_Status> ().End_Trigger.SetActive (true);
			
		}
	}
}
