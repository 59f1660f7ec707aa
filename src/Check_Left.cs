/*
 * Tutorial check that prompts a left turn and slows time to 2% as soon as it runs and sees
 * Left_Status off, then restores time and hides the prompt on the first frame Left_Status is on.
 */
using UnityEngine;

public class Check_Left : MonoBehaviour {

	GameObject Bike;

	Bike_Control BC;
	bool IsChecked;
	bool IsFollowed;
	public bool IsAssigned;

	public TextMesh Text_Message;
	void Start () {
		Invoke ("Assign_Values", 0.1f);
	}
	
	void Assign_Values(){
		IsAssigned = true;
		Bike = Camera.main.GetComponent<Global_Status>().Player_Bike;
		BC = Bike.GetComponent<Bike_Control>();
	}
	
	void Show_Message(){
		Time.timeScale=0.02f;
		Text_Message.gameObject.SetActive(true);
		Text_Message.text = "Please Turn Left..";
	}
	void Update () {
		if(IsAssigned){
			// IsChecked makes the prompt fire at most once; it holds until the player turns left.
			if(IsChecked == false && BC.Left_Status == false){
				IsChecked = true;
				Show_Message();
			}
			else if(IsChecked == true && BC.Left_Status == true && IsFollowed == false){
				IsFollowed = true;
				Time.timeScale = 1;
				Text_Message.gameObject.SetActive(false);
			}
		}
	}
}
