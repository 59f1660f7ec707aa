/*
 * Trigger that switches the tutorial to a new task when the player's bike enters. It clears the
 * message, turns off all four checks on Tutorial_Object, then turns one back on and sets the task
 * label. All four checks start disabled from Awake.
 */
using UnityEngine;

public class Set_Script : MonoBehaviour {

	public GameObject Tutorial_Object;
	public bool Check_Brakes;
	public bool Check_Acceleration;
	public bool Check_Left;
	public bool Check_Right;
	public float Target_Speed;

	public GameObject Text_message;

	public TextMesh Text_Task;

	void Awake(){
		Tutorial_Object.GetComponent<Check_Breaking>().enabled = false;
		Tutorial_Object.GetComponent<Check_Acceleration>().enabled = false;
		Tutorial_Object.GetComponent<Check_Left>().enabled = false;
		Tutorial_Object.GetComponent<Check_Right>().enabled = false;
	}

	void OnTriggerEnter(Collider C){
		if(C.tag == "Player_Bike"){
			Text_message.GetComponent<TextMesh>().text = string.Empty;
			Tutorial_Object.GetComponent<Check_Breaking>().enabled = false;
			Tutorial_Object.GetComponent<Check_Acceleration>().enabled = false;
			Tutorial_Object.GetComponent<Check_Left>().enabled = false;
			Tutorial_Object.GetComponent<Check_Right>().enabled = false;

			// Only the first true flag counts, in the order brakes, acceleration, left, right, and
			// with no flag set all checks stay off. Target_Speed is passed only to the two speed
			// checks.
			if(Check_Brakes == true){
				Tutorial_Object.GetComponent<Check_Breaking>().enabled = true;
				Tutorial_Object.GetComponent<Check_Breaking>().Target_Speed = Target_Speed;
				Text_Task.text = "Apply Brakes..";
			}
			else if(Check_Acceleration == true){
				Tutorial_Object.GetComponent<Check_Acceleration>().enabled = true;
				Tutorial_Object.GetComponent<Check_Acceleration>().Target_Speed = Target_Speed;
				Text_Task.text = "Apply Accelerator..";
			}
			else if(Check_Left == true){
				Tutorial_Object.GetComponent<Check_Left>().enabled = true;
				Text_Task.text = "Turn Left..";
			}
			else if( Check_Right == true){
				Tutorial_Object.GetComponent<Check_Right>().enabled = true;
				Text_Task.text = "Turn Right..";
			}
		}
	}
}
