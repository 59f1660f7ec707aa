/*
 * Sets the player bike's engine pitch from the shared current gear and the bike's speed. Each gear
 * uses its own base pitch and slope, taken from lists indexed by gear number.
 */
using UnityEngine;
using System.Collections.Generic;


public class Bike_Sound_Player : MonoBehaviour {
	
	private Bike_Control BScript;
	
	public List <float> pitch_factor;
	
	public List <float> Default_Pitch;

	
	private int Current_Gear;
	
	
	private Global_Status GS;
	
	
	public List <int> Gear_Speed;
	
	void Awake (){
		Gear_Speed = new List<int>();
		GS = Camera.main.GetComponent<Global_Status>();
		BScript = gameObject.GetComponent<Bike_Control>();
		
	}
	
	void Update () {
	if(GS.Sound_Status){
		Current_Gear = GS.Current_Gear;
		
		// In a forward gear, pitch is lowered by 0.30 when rear motor torque is 30 or less. Gear 0
		// uses entry 0, so both lists need an entry for every gear index.
		if(Current_Gear > 0){
			
			if(BScript.Collider_Rear.motorTorque > 30){
			audio.pitch = Default_Pitch[Current_Gear] + (BScript.speed * pitch_factor[Current_Gear]);
			}
			else{
				audio.pitch = Default_Pitch[Current_Gear] - 0.30f + (BScript.speed * pitch_factor[Current_Gear]);
			}
			
		}
		else{
			audio.pitch = Default_Pitch[0] + (BScript.speed * pitch_factor[0]);
		
		}
		}
	}
}
