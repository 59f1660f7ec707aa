/*
 * Tilts and slides the main camera from the device's sideways acceleration when the player bike
 * uses input type 0. Roll and sideways shift ease toward their targets every frame, even when no
 * new target is set.
 */
using UnityEngine;

public class Camera_Tilt : MonoBehaviour {
	
	
	private Bike_Control BScript;
	private Transform Main_Cam;
	
	private float Tilt_Speed_Factor = 7;
	private float Tilt_Angle = 50;
	private float Move_Factor = 1.3f;
	private float Move_Speed =4;
	
	private float Tilt_Speed;
	private float Target_Tilt;
	private float Target_Move;
	
	private Vector3 New_Tilt;
	private Vector3 New_Move;

	private float Current_Acceleration;
	
	private float Min_Accel = -0.6f;
	private float Max_Accel = 0.6f;
	// Use this for initialization
	void Awake () {
	
		BScript = gameObject.GetComponent<Bike_Control>();
		Main_Cam = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		Current_Acceleration = Input.acceleration.x;
		
		New_Tilt = Main_Cam.localEulerAngles;
		New_Move = Main_Cam.localPosition;
		
		if(BScript.Input_Type == 0)
		{
		// Acceleration is clamped to ±0.6. For 0.3, the target roll is -15 degrees, the shift is
		// -0.39 and the ease rate is 2.1. Any value beyond 0.6 behaves as 0.6, giving -30 degrees.
		if(Current_Acceleration < 0 && Current_Acceleration > Min_Accel){
			Target_Tilt = -Current_Acceleration * Tilt_Angle;
			
			Target_Move = -Current_Acceleration * Move_Factor;  
			
			Tilt_Speed = -Current_Acceleration * Tilt_Speed_Factor;
		}
		else if(Current_Acceleration > 0 && Current_Acceleration < Max_Accel){
		
			Target_Tilt = -Current_Acceleration * Tilt_Angle;
			
			Target_Move = -Current_Acceleration * Move_Factor;
			
			Tilt_Speed = Current_Acceleration * Tilt_Speed_Factor;
		
		}else if(Current_Acceleration <= Min_Accel){
			Target_Tilt = -Min_Accel * Tilt_Angle;
			Target_Move = -Min_Accel * Move_Factor;
			Tilt_Speed = -Min_Accel * Tilt_Speed_Factor;
		}
		else if(Current_Acceleration >= Max_Accel){
			Target_Tilt = -Max_Accel * Tilt_Angle;
			Target_Move = -Max_Accel * Move_Factor;
			Tilt_Speed = Max_Accel * Tilt_Speed_Factor;
		}
		else{		Target_Tilt = 0;
		}
		}
		New_Tilt.z = Mathf.LerpAngle (New_Tilt.z, Target_Tilt, Tilt_Speed*Time.deltaTime);
		New_Move.x = Mathf.Lerp(New_Move.x, Target_Move, Move_Speed*Time.deltaTime);
		Main_Cam.localEulerAngles = New_Tilt;
		Main_Cam.localPosition = New_Move;
	}
}
