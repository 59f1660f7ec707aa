/*
 * Drives an AI racer along waypoints and animates its bike. Each frame Update aims the front wheel
 * at Steer_Director, probes ahead for other racers, picks motor or brake torque, and resets the
 * bike when it leaves the road or falls. FixedUpdate spins the wheel meshes, moves the suspension
 * and writes speed, which Update and the sound script read next. OnTriggerEnter moves this racer's
 * next-waypoint index in the shared Global_Status and takes that waypoint's speed as the new cap.
 */
using UnityEngine;

public class Bike_Control_AI : MonoBehaviour {
	

	// My Racer Details
	public string Rider_Name;
	public int Racer_Number;		// To identify particular racer 
	
	
	// Gameobjects
	public Transform Steer_LookAT;		// Use to control the bike steeing towards way point
	public Transform Steer_Director;	// Used to cast raycast to front
	
	// Bike Control variables
	public float torque;
	public float brake;
	
	// Wheels
	public Transform Front_Wheel;
	public Transform Rear_Wheel;
	public WheelCollider Collider_Rear;
	public WheelCollider Collider_Front;
	
	public float Max_Speed;
	public Transform Wheel_Mesh_Front;
	public Transform Wheel_Mesh_Rear;
	
	public float Max_Front_Spring;
	public float Front_Spring_Smoothness;
	
	public float Max_Rear_Spring;
	public float Rear_Spring_Smoothness;
	
	public Transform Bike_Chain;
	
	[HideInInspector]
	public int IsTurning;
	
	[HideInInspector]
	public float speed;
	public int speed_int;
	
	// Variables for the wheel suspensions
	private float Max_Front_Displace;
	private float Max_Rear_Displace;
	private float Min_Front_Displace;
	private float Min_Rear_Displace;
	
	private float Default_Front_Pos;
	private float Default_Rear_Pos;
	
	private float Current_Front_Spring;
	private float Current_Rear_Spring;
	
	private float Current_Rear_Smoothness;
	private float Current_Front_Smoothness;
	
	
	
	[HideInInspector]
	public float r;
	private Global_Status GS;
	
	// For Racers behaviour	
	[HideInInspector]
	public bool IsCrossed;
	[HideInInspector]
	public bool IsEliminated;
	
	public bool Near_Opponent;
	private RaycastHit H;
	[HideInInspector]
	public string Player_Tag;
	
	// For AI to detect overtaking opponents
	public GameObject Ray_Pos;
	private GameObject My_Ray_Pos;
	private WheelHit WH;
	public Transform Ray_Point;
	private float Default_Y;
	private bool checked_zero;
	
	void  Start (){
		
		Default_Y = transform.position.y;
		Near_Opponent = false;
		IsEliminated = false;
		IsCrossed = false;
		
		GS = Camera.main.GetComponent<Global_Status>();
		
		// Calculation of wheel positions
		Max_Front_Displace = Front_Wheel.localPosition.y + ((Max_Front_Spring)/100);
        Min_Front_Displace = Front_Wheel.localPosition.y - ((Max_Front_Spring)/70);
		
        Max_Rear_Displace = Rear_Wheel.localPosition.y + ((Max_Rear_Spring)/100);
		Min_Rear_Displace = Rear_Wheel.localPosition.y - ((Max_Rear_Spring)/130);
		
		Default_Front_Pos = Front_Wheel.localPosition.y;
		Default_Rear_Pos = Rear_Wheel.localPosition.y;
		
		// Control the behaviour of bike as it gets heavier
		
		rigidbody.centerOfMass = new Vector3(0,-0.1f,0);
	
		// For Near_opponent test
		
		if (!Ray_Pos)
			Ray_Pos = GameObject.Find ("Ray_Pos");
		
		// Each bike gets its own copy of the ray marker, so several AI bikes never share one
		// transform. Update moves the copy every frame.
		My_Ray_Pos = Instantiate (Ray_Pos, transform.position, transform.rotation) as GameObject;
		
	}
	
	void Update () {
		
		
		My_Ray_Pos.transform.position = Ray_Point.position;
		// Only yaw and roll are copied and pitch is held at 0, so the probe stays level when the
		// bike pitches on slopes.
		My_Ray_Pos.transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
		
		
		// The probe reaches 8 units. A hit with this bike's own tag, meaning another AI racer, or
		// with Player_Tag counts as an opponent. Any other hit, or no hit, clears the flag.
		if (Physics.Raycast (Ray_Point.position, My_Ray_Pos.transform.forward, out H, 8)) {
			if(H.collider.tag == gameObject.tag || H.collider.tag == Player_Tag){
				Near_Opponent = true;
			}
			else{
				Near_Opponent = false;
			}
		}
		else {
			Near_Opponent = false;
		}

		
		
		// for default steering LookAtObject
		Steer_LookAT.LookAt (Steer_Director);
		Steer_LookAT.LookAt (Steer_Director);
		
		//Default Steering Animation 
		Collider_Front.transform.localEulerAngles = new Vector3(0, Steer_LookAT.localEulerAngles.y, 0);
		Collider_Front.transform.localEulerAngles = new Vector3(0, Steer_LookAT.localEulerAngles.y, 0);


		
		// speed comes from the last FixedUpdate. Below the cap the bike accelerates, or drops to a
		// tenth of its torque when an opponent is ahead. At or above the cap it brakes if more
		// than 5 over or if an opponent is ahead, and otherwise cruises. With Max_Speed 60, a
		// speed of 63 cruises and 66 brakes.
		if(speed < Max_Speed){
			
			if(!Near_Opponent){
				Accelerate_Apply ();
				
			}
			else{
				Slow_Down ();
			}
		}
		else if (speed > Max_Speed + 5 || Near_Opponent){
			Brake_Apply ();
		}
		else {
			Normalize ();
		}
		
		// Check which side is bike heading

		if (Steer_LookAT.localEulerAngles.y > 271){
			IsTurning = 1;
		}
		else if (Steer_LookAT.localEulerAngles.y < 269){
			IsTurning = -1;
		}
		else {
			IsTurning = 0;
		}
		
		//Check for bike crash
		if(Collider_Front.GetGroundHit (out WH)){
			if(WH.collider.tag != "Road_Main"){
				Respawn_AI ();
			}
		}
		

		//Respawn
		if(transform.position.y < Default_Y -50){
		rigidbody.isKinematic = true;
		transform.position = Steer_Director.position;
		rigidbody.isKinematic = false;
		}
	
	
	}
	
	
	
	/// <summary>
	/// Casts down from the Pos_Vect of the Bike_AI_Stable_Position on Steer_Director, then up if
	/// nothing is below, and puts the bike at the hit. If neither ray hits, the position stays the
	/// same but the rotation is still copied.
	/// </summary>
	void Respawn_AI(){
	rigidbody.isKinematic = true;
	RaycastHit HH;
	if(Physics.Raycast (Steer_Director.GetComponent<Bike_AI_Stable_Position>().Pos_Vect.position, - Vector3.up, out HH)){
		
		transform.position = HH.point;
	}
	else if(Physics.Raycast (Steer_Director.GetComponent<Bike_AI_Stable_Position>().Pos_Vect.position, Vector3.up, out HH)){
		transform.position = HH.point;
	}
	transform.rotation = Steer_Director.rotation;
	rigidbody.isKinematic = false;
	}
	
	void FixedUpdate (){
		
		// for default steering LookAtObject
		Steer_LookAT.LookAt (Steer_Director);
		Steer_LookAT.LookAt (Steer_Director);
		
		//Default Steering Animation 
		Collider_Front.transform.localEulerAngles = new Vector3(0, Steer_LookAT.localEulerAngles.y, 0);
		Collider_Front.transform.localEulerAngles = new Vector3(0, Steer_LookAT.localEulerAngles.y, 0);
		
		
		// Chain Rotatation
		if(Bike_Chain){
		
		Bike_Chain.LookAt (Wheel_Mesh_Rear);
		Bike_Chain.localEulerAngles = new Vector3 (Bike_Chain.localEulerAngles.x, Bike_Chain.localEulerAngles.y, 0); 
		}
		
		
		// Front and Rear Wheels rotations
		float rtv = (Collider_Front.rpm / 360) * 60;
        Wheel_Mesh_Front.Rotate(rtv,0 , 0);
        Wheel_Mesh_Rear.Rotate(rtv,0 , 0);
		
		// Suspension targets depend on speed bands. With Max_Speed 60: at 55 the rear extends and
		// the front compresses. At 58 to 60 both return to default at a fifth of the smoothness.
		// At 61 to 63 no branch matches and the last targets stay. At 64 the rear compresses and
		// the front extends.
		if (speed_int < Max_Speed - 2){
			Current_Rear_Spring = Max_Rear_Displace;
			Current_Rear_Smoothness = Rear_Spring_Smoothness;
			
			Current_Front_Spring = Min_Front_Displace;
			Current_Front_Smoothness = Front_Spring_Smoothness;
		}
		else if (speed_int > Max_Speed + 3){
			Current_Rear_Spring = Min_Rear_Displace;
			Current_Rear_Smoothness = Rear_Spring_Smoothness;
			
			Current_Front_Spring = Max_Front_Displace;
			Current_Front_Smoothness = Front_Spring_Smoothness;
		}
		else if (speed_int >= Max_Speed - 2 && speed_int <= Max_Speed){
			Current_Rear_Spring = Default_Rear_Pos;
			Current_Rear_Smoothness = Rear_Spring_Smoothness * 0.2f;
			Current_Front_Spring = Default_Front_Pos;
			Current_Front_Smoothness = Front_Spring_Smoothness * 0.2f;
			
		}
		
		// Wheel suspension Animation
		Vector3 p = Rear_Wheel.transform.localPosition;
		// Each step closes deltaTime times smoothness of the remaining gap, so the wheel eases
		// toward its target.
		p.y = Mathf.Lerp(p.y, Current_Rear_Spring, Time.deltaTime * Current_Rear_Smoothness);
		Rear_Wheel.transform.localPosition = p;
		
		// Wheel suspension Animation
		Vector3 p1 = Front_Wheel.transform.localPosition;
		p1.y = Mathf.Lerp(p1.y, Current_Front_Spring, Time.deltaTime * Current_Front_Smoothness);
		Front_Wheel.transform.localPosition = p1;		
		
		// To display speed in kilometre
		
		speed = (Collider_Front.rpm * Collider_Front.radius * 3.14f * 60)/1000 * 0.91f;
		speed_int = (int)speed;
		
	}
	
	
	
	/// <summary>
	/// Full torque below the cap, otherwise a tenth, so torque 200 gives 20. This also releases the
	/// brake.
	/// </summary>
	void Accelerate_Apply (){
		
		if(speed_int < Max_Speed){
		Collider_Rear.motorTorque = torque;
		}
		else{
		Collider_Rear.motorTorque = torque/10;
		}
		Collider_Rear.brakeTorque = 0;
	}
	/// <summary>
	/// Only motor torque changes here, so any brake torque set earlier stays applied.
	/// </summary>
	void Slow_Down (){
		Collider_Rear.motorTorque = torque/10;
	}
	void Brake_Apply (){
		Collider_Rear.motorTorque = 0;
		Collider_Rear.brakeTorque = brake;
	}
	void Normalize (){
		Collider_Rear.brakeTorque = 0;
		Collider_Rear.motorTorque = torque/10;
	}
	
	/// <summary>
	/// A waypoint counts only when its name equals this racer's next index as a string, so triggers
	/// hit out of order are ignored. The cap becomes T_Speed truncated to an int. Passing the last
	/// index, for example "11" of 12, wraps the index back to 0.
	/// </summary>
	void OnTriggerEnter (Collider C){
		
		if(C.collider.tag == "WayPoint" && !IsCrossed && !IsEliminated){
		if(GS.Racers_Next_Waypoint[Racer_Number].ToString() == C.collider.name){
			
			Max_Speed = (int)C.collider.GetComponent<WayPoint_Config>().T_Speed;
			if(C.collider.name == (GS.Waypoint.Count-1).ToString()){
			GS.Racers_Next_Waypoint[Racer_Number] = 0;
			}
			else{
				GS.Racers_Next_Waypoint[Racer_Number]++;
			}
		}
		}
	}
}
