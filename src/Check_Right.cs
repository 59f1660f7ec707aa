/*
 * Tutorial check that prompts a right turn with time slowed to 2% while Right_Status is off, and
 * restores time and hides the prompt once Right_Status turns on.
 */
using UnityEngine;

public class Check_Right : MonoBehaviour {

	GameObject Bike;

	Bike_Control BC;
	bool IsChecked;
	public bool IsAssigned;

	public TextMesh Text_Message;

	bool IsFollowed;

	void Start () {
		Invoke ("Assign_Values", 0.1f);
	}
	
	void Assign_Values(){
		IsAssigned = true;
		Bike = Camera.main.GetComponent<Global_Status>().Player_Bike;
		BC = Bike.GetComponent<Bike_Control>();
	}
	
	void Show_Message(){
		Time.timeScale = 0.02f;
		Text_Message.gameObject.SetActive(true);
		Text_Message.text = "Please Turn Right..";
	}
	
	// Update is called once per frame
	void Update () {
		if(IsAssigned){
			if(IsChecked == false && BC.Right_Status == false && IsFollowed == false){
				IsChecked = true;
				Show_Message();
			}
			else if(IsChecked == true && BC.Right_Status == true && IsFollowed == false){
				Time.timeScale = 1;
				Text_Message.gameObject.SetActive(false);
			}

			// This runs after the restore branch in the same frame, so from then on IsFollowed
			// blocks both the restore and any new prompt.
			if(IsChecked == true && BC.Right_Status == true){
				IsFollowed = true;
			}
		}
	}
}
