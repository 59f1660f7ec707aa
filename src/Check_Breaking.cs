/*
 * Tutorial check that slows time to 2% and shows a braking prompt while the player's bike is
 * faster than Target_Speed without braking, and restores full speed once the bike slows or brakes.
 * Bike_Control is looked up 0.1 s after Start, and Done_Asigning keeps Update idle until then.
 */
using UnityEngine;

public class Check_Breaking : MonoBehaviour {
	GameObject Bike;
	Global_Status GS;
	Bike_Control BC;
	[HideInInspector]
	public float Target_Speed;

	public TextMesh Text_Message;

	public bool Done_Asigning=false;

	void Awake(){
		GS = Camera.main.GetComponent<Global_Status>();
	}

	// Use this for initialization
	void Start () {
		Invoke ("Assign_Values", 0.1f);
	}
	
	void Assign_Values(){
		Bike = GS.Player_Bike;
		BC = Bike.GetComponent<Bike_Control>();

		Done_Asigning = true;
	}
	// Update is called once per frame
	bool IsMessageShown = false;
	void Update () {
		if(Done_Asigning){
			if(BC.speed_int>Target_Speed && BC.Brake_Status == false){
				if(IsMessageShown==false){
					Show_Message();
				}
			}
			else if(IsMessageShown){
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
		Text_Message.text = "Don't go too High. Turn is ahead.. Apply Brakes..";
	}
}
