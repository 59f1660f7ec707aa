/*
 * Tutorial check that slows time to 2% and shows a prompt while the player's bike is below
 * Target_Speed with the accelerator off, and restores normal time once either condition ends.
 * Update stays idle until Assign_Values runs 0.1 s after Start and fetches the bike's
 * Bike_Control.
 */
using UnityEngine;

public class Check_Acceleration : MonoBehaviour {
	GameObject Bike;

	Global_Status GS;
	Bike_Control BC;
	[HideInInspector]
	public float Target_Speed;

	public TextMesh Text_Message;
	public bool Done_Asingning=false;

	void Awake(){
		GS = Camera.main.GetComponent<Global_Status>();
	}

	// Use this for initialization
	void Start () {
		Invoke("Assign_Values", 0.1f);
	}
	void Assign_Values(){
		Done_Asingning = true;
		Bike = GS.Player_Bike;
		BC = Bike.GetComponent<Bike_Control>();
	}
	// Update is called once per frame
	bool IsMessageShown = false;
	void Update () {
		if(Done_Asingning){
			if(BC.speed_int<Target_Speed && BC.Accel_Status == false){
				if(IsMessageShown==false){
					Show_Message();
				}
			} else if(IsMessageShown){
				IsMessageShown = false;
				Time.timeScale = 1;
				Text_Message.gameObject.SetActive(false);
			}
		}
	}

	void Show_Message(){
		IsMessageShown = true;
		Time.timeScale=0.02f;
		Text_Message.gameObject.SetActive(true);
		Text_Message.text = "Dont slow down on Streigh Road.. Apply Accelerator..";
	}

}
