/*
 * Colours the player's guide line based on speed, one trigger at a time. Each trigger passes
 * control to Next_Trigger when the player bike enters it, so only the current trigger runs Update.
 * If the Trejectory_Status pref is 0, the lines are hidden and the script stays off.
 */
using UnityEngine;

public class Directional_Line_Color : MonoBehaviour {
	
	public int Safe_Speed;
	public GameObject Directional_Lines;
	
	public Transform Player_Bike;
	int Detect_Distance = 170;
	
	int Speed;
	
	public GameObject Next_Trigger;
	Bike_Control BScript;
	
	private Color Col;
	private float Speed_Diff;
	
	private float Color_Speed = 0.8f;
	
	public bool IsFirst;
	
	private Global_Status Global_Script;
	
	void Start () {
		Global_Script = Camera.main.GetComponent<Global_Status>();
		Directional_Lines = Global_Script.Directional_Lines;
		// The pref defaults to 1, so the lines show unless it was saved as 0.
		if(PlayerPrefs.GetInt ("Trejectory_Status", 1) == 0)
			{
			Directional_Lines.SetActive(false);
			enabled = false;
		}
		else{
		Player_Bike = Camera.main.GetComponent<Global_Status>().Player_Bike.transform;
		BScript = Player_Bike.GetComponent<Bike_Control>();
		}
		
		if(!IsFirst){
			enabled = false;
		}
	}
	

	void Update () {
		if(!Player_Bike){
			Player_Bike = Camera.main.GetComponent<Global_Status>().Player_Bike.transform;
		}
		Col = Directional_Lines.renderer.material.color;
		
		// Within 170 units of the player, green falls as speed rises above Safe_Speed. With
		// Safe_Speed 40 and speed 50, the difference is 10 and the target is 0.5. More than 20
		// over gives 0, and anything else fades green back to 1.
		Speed_Diff = BScript.speed_int - Safe_Speed;
		if(Vector3.Distance (transform.position, Player_Bike.transform.position) <= Detect_Distance){
		if(BScript.speed_int > Safe_Speed){
			if (Speed_Diff <= 20){
			Col.g = Mathf.Lerp(Col.g, 1 - (Speed_Diff/20), Time.deltaTime * Color_Speed);
			}
			else{
			Col.g = Mathf.Lerp(Col.g, 0, Time.deltaTime * Color_Speed);
			}
		}
		else{
		Col.g = Mathf.Lerp(Col.g, 1, Time.deltaTime * Color_Speed);
		}
		}
		else{
				Col.g = Mathf.Lerp(Col.g, 1, Time.deltaTime * Color_Speed);
		}
		Directional_Lines.renderer.material.color  = Col;
	}
	void OnTriggerEnter (Collider C){
		
		if(C.tag == "Player_Bike" && PlayerPrefs.GetInt ("Trejectory_Status", 1) == 1){
			Next_Trigger.GetComponent<Directional_Line_Color>().enabled = true;
			gameObject.GetComponent<Directional_Line_Color>().enabled = false;
		}
	}
}
