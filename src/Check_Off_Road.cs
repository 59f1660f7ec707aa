/*
 * Active only when the saved Selected_Event is 6 (default 1); otherwise it deactivates its own
 * GameObject at Start. Once the bike reference is set, any frame where Global_Status reports
 * Is_OffRoad turns off the four tutorial checks on this object, slows time to 10%, shows a warning
 * and schedules Back_To_Default, which reloads the scene.
 */
using UnityEngine;

public class Check_Off_Road : MonoBehaviour {

	GameObject Bike;
	Global_Status GS;

	public bool IsAssigned;

	public GameObject Text_Message;
	public TextMesh Text_Task;

	void Start () {
		if(PlayerPrefs.GetInt("Selected_Event",1)!=6){
			gameObject.SetActive(false);
		} else {
			Invoke ("Assign_Values", 0.1f);
		}
	}

	void Assign_Values(){
		IsAssigned = true;
		GS = Camera.main.GetComponent<Global_Status>();
		Bike = GS.Player_Bike;
	}

	void Back_To_Default(){
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	void Enable_Rigidbody(){
		Bike.rigidbody.isKinematic = false;
	}
	void Update () {
		if(IsAssigned){
			if(GS.Is_OffRoad){
				gameObject.GetComponent<Check_Breaking>().enabled = false;
				gameObject.GetComponent<Check_Acceleration>().enabled = false;
				gameObject.GetComponent<Check_Left>().enabled = false;
				gameObject.GetComponent<Check_Right>().enabled = false;

				Time.timeScale = 0.1f;
				Text_Message.SetActive(true);
				Text_Message.GetComponent<TextMesh>().text = "Offroading is Not Allowed...Please Wait..";

				Invoke("Back_To_Default", 0.1f);
			}
		}
	}
}
