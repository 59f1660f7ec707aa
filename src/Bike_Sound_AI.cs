/*
 * Sets the AI bike's engine pitch to its speed times 0.015, so 60 gives 0.9, but only while
 * Global_Status has sound on.
 */
using UnityEngine;

public class Bike_Sound_AI : MonoBehaviour {
	
	private Bike_Control_AI BScript;
	
	private float pitch_factor = 0.015f;
	
	private Global_Status GS;
	
	void Awake (){
		BScript = gameObject.GetComponent<Bike_Control_AI>();
		GS = Camera.main.GetComponent<Global_Status>();
	}
	
	void Update () {
		if(GS.Sound_Status){
		audio.pitch = BScript.speed * pitch_factor;
		}
	}
}
