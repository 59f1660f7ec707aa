/*
 * When the player's bike enters this trigger, turns off the four tutorial checks on
 * Tutorial_Parent, shows a completion message and loads scene 1 five seconds later through Invoke.
 */
using UnityEngine;

public class Tutorial_End : MonoBehaviour {

	public GameObject Tutorial_Parent;

	public TextMesh Text_Message;
	
	void OnTriggerEnter(Collider C){
		if(C.tag == "Player_Bike"){
			Tutorial_Parent.GetComponent<Check_Breaking>().enabled = false;
			Tutorial_Parent.GetComponent<Check_Acceleration>().enabled = false;
			Tutorial_Parent.GetComponent<Check_Left>().enabled = false;
			Tutorial_Parent.GetComponent<Check_Right>().enabled = false;
			Text_Message.gameObject.SetActive(true);
			Text_Message.text = "Tutorial Complete.. Getting Back to Main Menu in 5 Seconds..";

			Invoke ("Load_Main_Menu", 5);
		}
	}

	void Load_Main_Menu(){
		Text_Message.text = "Please Wait..";
		Application.LoadLevel(1);
	}
}
