/*
 * Controls a player motorbike in Unity. On iPhone and Android it reads tilt and on-screen touch
 * buttons, and elsewhere it reads the arrow keys; it turns that input into rear-wheel motor and
 * brake torque, a front-wheel steering angle and a body lean. Awake registers the bike and its
 * cameras with the Global_Status component on the main camera, and Start then reads UI objects
 * back through that same GS reference. Update handles input, steering and surface detection every
 * frame. FixedUpdate derives speed from front-wheel rpm, then applies the lean, wheel animation,
 * suspension travel and off-road drag. Crashes hand the bike to Ragdoll_Apply, and waypoint
 * triggers advance this racer's entry in GS.Racers_Next_Waypoint.
 */
using UnityEngine;

public class Bike_Control : MonoBehaviour {
	
	public string Rider_Name;
	public int Racer_Number;
	[HideInInspector]
	public bool Mobile_Device;
	
    public Transform Look_Obj;
    public float torque;
    public float brake;
    public Transform Front_Wheel;
    public Transform Rear_Wheel;
	public WheelCollider Collider_Rear;
	public WheelCollider Collider_Front;
	/// <summary>
	/// Steering yaw targets: Default_Angle minus or plus Current_Turn, recomputed at the end of
	/// every Update.
	/// </summary>
	private float max_left;
	private float max_right;
	public float Min_Turn;
	public float Max_Turn;
	public float Max_Lean;
	private Vector3 Bike_Rotation;
	/// <summary>
	/// Body roll target: 0 is upright, Max_Lean leans left and 360 - Max_Lean leans right.
	/// LerpAngle treats 360 - Max_Lean as -Max_Lean.
	/// </summary>
	private float Lean_Target;
	[HideInInspector]
	public float Current_Turn;
	private float Turn_Gage;
	public int Max_Speed;
	public int Max_Rev_Speed;
	/// <summary>
	/// Max_Speed / Turn_Gage, so that speed / Speed_Factor maps 0..Max_Speed onto 0..Turn_Gage. For
	/// example, Min_Turn 10, Max_Turn 40 and Max_Speed 120 give Turn_Gage 30 and Speed_Factor 4.
	/// </summary>
	private float Speed_Factor;
	public Transform Wheel_Mesh_Front;
	public Transform Wheel_Mesh_Rear;
	/// <summary>
	/// Wheel y limits for squat and dive, fixed in Start from the spring settings.
	/// </summary>
	private float Max_Front_Displace;
	private float Max_Rear_Displace;
	private float Min_Front_Displace;
	private float Min_Rear_Displace;
	private float Default_Front_Pos;
	private float Default_Rear_Pos;
	public float Max_Front_Spring;
	public float Front_Spring_Smoothness;
	public float Max_Rear_Spring;
	public float Rear_Spring_Smoothness;
	private float Current_Front_Spring;
	private float Current_Rear_Spring;
	private float Current_Rear_Smoothness;
	private float Current_Front_Smoothness;
	public Transform Bike_Chain;
	/// <summary>
	/// Lean-rate multiplier. It is 1 while upright and creeps toward 1.3 the longer a lean is held.
	/// </summary>
	private float Weight;

	[HideInInspector]
	public bool Left_Status;
	[HideInInspector]
	public bool Right_Status;
	[HideInInspector]
	public bool Accel_Status;
	[HideInInspector]
	public bool Brake_Status;
	[HideInInspector]
	public GameObject Plane_Accel;
	[HideInInspector]
	public GameObject Plane_Brake_1;
	[HideInInspector]
	public GameObject Plane_Brake_2;
	[HideInInspector]
	public GameObject Plane_Left;
	[HideInInspector]
	public GameObject Plane_Right;
	public Texture Tex_Accel_Up;
	public Texture Tex_Accel_Down;
	public Texture Tex_Brake_Up;
	public Texture Tex_Brake_Down;
	public Texture Tex_Arrow_Up;
	public Texture Tex_Arrow_Down;
	[HideInInspector]
	public int Rear_Off_Road;
	private int Front_Off_Road;
	WheelHit Front_Hit;
	WheelHit Rear_Hit;
	public GameObject Wheel_Dirt_Mesh;
	/// <summary>
	/// Working copy of the dirt mesh colour. Its alpha fades in off-road and out on the road.
	/// </summary>
	Color WDM;
	[HideInInspector]
	public float Default_Drag;
	
	// Bike Speed
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public int speed_int;
	
	// Raycast
	RaycastHit H1;
	RaycastHit H2;
	Ray R1;
	Ray R2;
	[HideInInspector]
	public GameObject Cam_UI;
	[HideInInspector]
	public float T;
	
	// Camera
	public GameObject Cam_Main;
	public GameObject Cam_Head;
	public GameObject Cam_Back;
	public GameObject Cam_Front;
	/// <summary>
	/// 0 means the main camera is shown and 1 means the head camera; UI_Camera toggles it.
	/// </summary>
	int Current_Cam;
	[HideInInspector]
	public GameObject Pause_Menu;
	[HideInInspector]
	public int Input_Type;
	
	[HideInInspector]
	public bool IsPaused;
	
	[HideInInspector]
	public int Max_Gears = 6;
	
	/// <summary>
	/// -1 is left, 0 is straight and 1 is right. It picks the steering target in Update.
	/// </summary>
	[HideInInspector]
	public int IsTurning;
	/// <summary>
	/// Local yaw of the front wheel when pointing straight; steering swings around it.
	/// </summary>
	float Default_Angle = 90;

	[HideInInspector]
	public float r;
	
	private Global_Status GS;
	
	void Awake() {
		
		Rider_Name = PlayerPrefs.GetString("Player_Name", "Player_Guest");
		
		// Pins the centre of mass to the rigidbody origin instead of the one Unity derives from
		// the colliders.
		this.rigidbody.centerOfMass = new Vector3(0, 0, 0);
		
		// The ragdoll is configured but left disabled, so it stays dormant until Apply_Ragdoll
		// turns it on.
		if (this.gameObject.GetComponent<Ragdoll_Apply>()) {
			this.gameObject.GetComponent<Ragdoll_Apply>().Set_Values();
			this.gameObject.GetComponent<Ragdoll_Apply>().enabled = false;
		}
		
		// The main camera must carry Global_Status. Storing this bike there lets other scripts
		// reach it through GS.BScript.
		GS = Camera.main.GetComponent<Global_Status>();
		GS.BScript = this;
		
		GS.Camera_Back = Cam_Back;
		GS.Camera_Head = Cam_Head;
		GS.Camera_Front = Cam_Front;
		
		Pause_Menu = GS.Pause_Menu;
		
	}

	// Use this for initialization
	void Start () {
		
		// Depends on GS, which Awake assigns, so this must run after Awake.
		Cam_UI = GS.Cam_UI;
		
		// Which Device?
		if ( (Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android) ) {
			Mobile_Device = true;
		}
		else {
			Mobile_Device = false;
		}
		
		Cam_Main = Camera.main.gameObject;
		Current_Cam = 0;
		Cam_Main.camera.enabled = true;
		
		// The dirt overlay starts fully transparent; WDM keeps that colour so Update can lerp only
		// its alpha.
		WDM = Wheel_Dirt_Mesh.renderer.material.color;
		WDM.a = 0f;
		Wheel_Dirt_Mesh.renderer.material.color = WDM;

		// Saved so FixedUpdate can restore the normal drag after the bike leaves the off-road
		// surface.
		Default_Drag = this.rigidbody.drag;
		
		Weight = 1;
		
		// Current_Turn is still 0 here, so both limits equal Default_Angle until the first Update
		// recomputes them.
		max_left = Default_Angle - Current_Turn;
		max_right = Default_Angle + Current_Turn;
		Turn_Gage = Max_Turn - Min_Turn;
		Speed_Factor = Max_Speed / Turn_Gage;
		
		// Wheels rise by 0.01 times their spring value. The front sinks by 0.007 and the rear by
		// 0.013 times theirs. For example, Max_Rear_Spring 10 with a rear y of 0.5 gives limits
		// 0.6 and 0.37.
		Max_Front_Displace = (Front_Wheel.localPosition.y) + (Max_Front_Spring * 0.01f);
		Min_Front_Displace = (Front_Wheel.localPosition.y) - (Max_Front_Spring * 0.007f);
		Max_Rear_Displace = (Rear_Wheel.localPosition.y) + (Max_Rear_Spring * 0.01f);
		Min_Rear_Displace = (Rear_Wheel.localPosition.y) - (Max_Rear_Spring * 0.013f);
		
		// Rest heights are captured before any FixedUpdate moves the wheels.
		Default_Front_Pos = Front_Wheel.localPosition.y;
		Default_Rear_Pos = Rear_Wheel.localPosition.y;
		
		Input_Type = Cam_UI.GetComponent<Pause_Script>().Input_Type;
		
		Plane_Accel = GS.Plane_Accel;
		Plane_Brake_1 = GS.Plane_Brake_1;
		Plane_Brake_2 = GS.Plane_Brake_2;
		Plane_Left = GS.Plane_Left;
		Plane_Right = GS.Plane_Right;
		
	}
	
	private void Apply_Ragdoll() {
		
		// Turns every AI bike's BoxCollider into a trigger so it no longer pushes against the
		// falling rider. This needs AI_Bikes to hold at least Max_AI entries.
		int i = 0;
		while (i < GS.Max_AI) {
			GS.AI_Bikes[i].GetComponent<BoxCollider>().isTrigger = true;
			
			i++;
		}
		
		// Disabling this component stops all input and physics handling. Zeroing motor torque
		// stops the rear collider from driving on its own.
		this.gameObject.GetComponent<Bike_Control>().enabled = false;
		Collider_Rear.motorTorque = 0;
		
		this.gameObject.GetComponent<Ragdoll_Apply>().enabled = true;
		this.gameObject.GetComponent<Ragdoll_Apply>().Ragdoll();
		
	}
	
	void OnCollisionEnter(Collision C) {
	
		// Touching another bike's wheel colliders or an AI bike crashes the rider at any speed.
		if (C.collider.name == "Wheel_Collider_Front" || C.collider.name == "Wheel_Collider_Rear" || C.collider.tag == "Bike_AI") {
			
			Apply_Ragdoll();
			
		}
		else if (C.collider.tag == "Obstacles") {
			// Obstacles only crash the rider above a tenth of Max_Speed, using integer division:
			// 120 and 125 both give 12. The enabled check matters because Unity still sends
			// collision messages to disabled behaviours after Apply_Ragdoll.
			if (this.enabled == true && speed_int > (Max_Speed/10) ) {
			
				Apply_Ragdoll();
				
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
		// ESC For Pause Menu
		if (Input.GetKeyUp(KeyCode.Escape) && GS.Race_Status == "Racing") {
			
			// External Mini Camera
			GS.Mini_Map_Cam.camera.enabled = false;
			
			// Mute
			this.audio.mute = true;
			
			// A timeScale of 0 halts FixedUpdate, and Update lerps stall with deltaTime at 0. The
			// same pause sequence is repeated for the UI_Pause touch button below.
			Pause_Menu.SetActive(true);
			Time.timeScale = 0;

			IsPaused = true;
			
			Cam_UI.GetComponent<Pause_Script>().enabled = true;
			
			// AI bikes are muted only when GS.Sound_Status is true.
			int i = 0;
			while (i < GS.Max_AI) {
				if (GS.Sound_Status == true) {
					GS.AI_Bikes[i].audio.mute = true;
				}
				
				
				i++;
			}
			
		}
		
		
		
		// Touch Controls:
		if (Mobile_Device == true) {
			
			// Tilt below ±0.15 is a dead zone that straightens the bike.
			if (Input_Type == 0 && IsPaused == false) {
				
				float X = Input.acceleration.x;
				
				if (X > 0.15f) {
					
					IsTurning = 1;
					Lean_Right();
					
					if (speed_int > 0) {
						// Stronger tilt adds turn on top of the speed term. With Turn_Gage 30,
						// Speed_Factor 4, Min_Turn 10, speed 60 and X 0.5, the result is 30 - 15 +
						// 5.5 = 20.5.
						Current_Turn = Turn_Gage - (speed / Speed_Factor) + (Min_Turn * X * 1.1f);
						
						Right_Status = true;
						Left_Status = false;
					}
					else {
						// At a standstill or in reverse the wheel may swing up to three times
						// Max_Turn.
						Current_Turn = Max_Turn*3;
					}
				}
				
				else if (X < -0.15f) {
					
					IsTurning = -1;
					Lean_Left();
					
					if (speed_int > 0) {
						Right_Status = false;
						Left_Status = true;
						
						// -X makes the tilt term positive for left turns, with 1.08 in place of
						// the 1.1 used for right.
						Current_Turn = Turn_Gage - (speed / Speed_Factor) + (Min_Turn * (-X * 1.08f) );
					}
					else {
						Current_Turn = Max_Turn*3;
					}
				}
				
				
				else {
					Right_Status = false;
					Left_Status = false;
					
					IsTurning = 0;
					Lean_Stable();
				}
			}
			
			
			// With no touches both pedals are released, and in button mode the steering too, so
			// letting go of the screen always stops drive, braking and turning.
			if (Input.touchCount == 0) {
				
					Brake_Release();
					Accelerate_Release();
					if (Input_Type == 1)
						IsTurning = 0;
				
			}
			else {
				
				// UI buttons are found by casting each touch through the UI camera and comparing
				// the hit collider's name. Holding a button re-applies it every frame.
				if (Input.touchCount == 1) {
					
					R1 = Cam_UI.camera.ScreenPointToRay(Input.GetTouch(0).position);

					if (Physics.Raycast(R1, out H1)) {
						if (H1.collider.name == "UI_Accel") {
							Accelerate_Apply();
						}
						else if (H1.collider.name == "UI_Brake") {
							Brake_Apply();
						}
						else if (H1.collider.name == "UI_Reverse") {
							// Reverse is only engaged while stopped or already rolling backwards.
							if (speed_int <= 0) {
								Go_Reverse();
							}
						}
						else if (H1.collider.name == "UI_Left") {
							IsTurning = -1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Left();
						}
						else if (H1.collider.name == "UI_Right") {
							IsTurning = 1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Right();
						}
						
						// On lift-off, the button under the finger decides the release action.
						// Camera and pause respond only here, so one tap toggles them once.
						if (Input.GetTouch(0).phase == TouchPhase.Ended) {
							if (H1.collider.name == "UI_Accel") {
								Accelerate_Release();
							}
							else if (H1.collider.name == "UI_Brake") {
								Brake_Release();
							}
							else if (H1.collider.name == "UI_Camera") {
								
								if (Current_Cam == 0) {
									Current_Cam = 1;
										
									Cam_Main.camera.enabled = false;
									Cam_Head.SetActive(true);
									
								}
								else {
									Current_Cam = 0;
									
									Cam_Main.camera.enabled = true;
									Cam_Head.SetActive(false);
								}
							}
							else if (H1.collider.name == "UI_Pause") {
								
								// External Mini Camera
								GS.Mini_Map_Cam.camera.enabled = false;
								
								// Mute
								this.audio.mute = true;
								
								Pause_Menu.SetActive(true);
								Time.timeScale = 0;

								IsPaused = true;
								
								Cam_UI.GetComponent<Pause_Script>().enabled = true;
								
								int i = 0;
								while (i < GS.Max_AI) {
									if (GS.Sound_Status == true) {
										GS.AI_Bikes[i].audio.mute = true;
									}
									
									
									i++;
								}
								
								
							}
							else if (H1.collider.name == "UI_Left" || H1.collider.name == "UI_Right") {
								IsTurning = 0;
								Lean_Stable();
							}
							else if (H1.collider.name == "UI_Reverse") {
								// Lifting off UI_Reverse cuts the reverse drive.
								Collider_Rear.motorTorque = 0;
							}
						}
					}
				}
				
				// Exactly the first two touches are read, each with the same button mapping as the
				// single-touch case; any further touches are ignored.
				if (Input.touchCount > 1) {
					
					R1 = Cam_UI.camera.ScreenPointToRay(Input.GetTouch(0).position);
					R2 = Cam_UI.camera.ScreenPointToRay(Input.GetTouch(1).position);
					
					if (Physics.Raycast(R1, out H1)) {
						if (H1.collider.name == "UI_Accel") {
							Accelerate_Apply();
						}
						else if (H1.collider.name == "UI_Brake") {
							Brake_Apply();
						}
						else if (H1.collider.name == "UI_Left") {
							IsTurning = -1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Left();
						}
						else if (H1.collider.name == "UI_Right") {
							IsTurning = 1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Right();
						}
						
						if (Input.GetTouch(0).phase == TouchPhase.Ended) {
							if (H1.collider.name == "UI_Accel") {
								Accelerate_Release();
							}
							else if (H1.collider.name == "UI_Brake") {
								Brake_Release();
							}
							else if (H1.collider.name == "UI_Camera") {
								
								if (Current_Cam == 0) {
									Current_Cam = 1;
										
									Cam_Main.camera.enabled = false;
									Cam_Head.SetActive(true);
									
								}
								else {
									Current_Cam = 0;
									
									Cam_Main.camera.enabled = true;
									Cam_Head.SetActive(false);
								}
							}
							else if (H1.collider.name == "UI_Pause") {
								
								// External Mini Camera
								GS.Mini_Map_Cam.camera.enabled = false;
								
								// Mute
								this.audio.mute = true;
								
								Pause_Menu.SetActive(true);
								Time.timeScale = 0;

								IsPaused = true;
								
								Cam_UI.GetComponent<Pause_Script>().enabled = true;
								
								int i = 0;
								while (i < GS.Max_AI) {
									if (GS.Sound_Status == true) {
										GS.AI_Bikes[i].audio.mute = true;
									}
									
									
									i++;
								}
								
								
							}
							else if (H1.collider.name == "UI_Left" || H1.collider.name == "UI_Right") {
								IsTurning = 0;
								Lean_Stable();
							}
							else if (H1.collider.name == "UI_Reverse") {
								Collider_Rear.motorTorque = 0;
							}
						}
					}
					

					// The second touch is handled independently, so accelerating and steering can
					// be held at the same time.
					if (Physics.Raycast(R2, out H2)) {
						if (H2.collider.name == "UI_Accel") {
							Accelerate_Apply();
						}
						else if (H2.collider.name == "UI_Brake") {
							Brake_Apply();
						}
						else if (H2.collider.name == "UI_Left") {
							IsTurning = -1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Left();
						}
						else if (H2.collider.name == "UI_Right") {
							IsTurning = 1;
							if (speed_int > 0) {
								Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
							}
							else {
								Current_Turn = Max_Turn*3;
							}
							Lean_Right();
						}

						if (Input.GetTouch(1).phase == TouchPhase.Ended) {
							if (H2.collider.name == "UI_Accel") {
								Accelerate_Release();
							}
							else if (H2.collider.name == "UI_Brake") {
								Brake_Release();
							}
							else if (H2.collider.name == "UI_Camera") {
								
								if (Current_Cam == 0) {
									Current_Cam = 1;
										
									Cam_Main.camera.enabled = false;
									Cam_Head.SetActive(true);
									
								}
								else {
									Current_Cam = 0;
									
									Cam_Main.camera.enabled = true;
									Cam_Head.SetActive(false);
								}
							}
							else if (H2.collider.name == "UI_Pause") {
								
								// External Mini Camera
								GS.Mini_Map_Cam.camera.enabled = false;
								
								// Mute
								this.audio.mute = true;
								
								Pause_Menu.SetActive(true);
								Time.timeScale = 0;

								IsPaused = true;
								
								Cam_UI.GetComponent<Pause_Script>().enabled = true;
								
								int i = 0;
								while (i < GS.Max_AI) {
									if (GS.Sound_Status == true) {
										GS.AI_Bikes[i].audio.mute = true;
									}
									
									
									i++;
								}
								
								
							}
							else if (H2.collider.name == "UI_Left" || H2.collider.name == "UI_Right") {
								IsTurning = 0;
								Lean_Stable();
							}
							else if (H2.collider.name == "UI_Reverse") {
								Collider_Rear.motorTorque = 0;
							}
						}
					}
					
				}
				
				
			}
			
			// In button mode, the bike straightens every frame no steering button is held.
			if (Input_Type == 1 && IsTurning == 0) {
				Lean_Stable();
			}
			
			// At speed_int of 4 or less, including reverse, mobile steering and lean are cleared
			// each frame, so the wheel returns to centre below.
			if (speed_int <= 4) {
				Lean_Stable();
				IsTurning = 0;
			}

		}
		
		
		
		// Keyboard Controls:
		else {
			
			// Held keys act every frame; key-up events perform the releases further down.
			if (Input.GetKey(KeyCode.UpArrow)) {	//Accelerate
				
				Accelerate_Apply();

			}
		
			if (Input.GetKey(KeyCode.DownArrow)) {	//Brake
				
				Brake_Apply();
				
			}
			
			
	
			if (Input.GetKey(KeyCode.LeftArrow)) {	//Left
				
				IsTurning = -1;
				
				Lean_Left();
	
			}
			
			if (Input.GetKey(KeyCode.RightArrow)) {	//Right

				IsTurning = 1;
				
				Lean_Right();
				
			}
			
			
			if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow)) {	//Stable
				IsTurning = 0;
				
				Lean_Stable();
			}
			
			
			if (Input.GetKeyUp(KeyCode.UpArrow)) {	//Stable Acceleration

				Accelerate_Release();
				
			}
			
			if (Input.GetKeyUp(KeyCode.DownArrow)) {	//Stable Brakes
				Brake_Release();
			}
			
			
			
			// Keyboard steering limit: the earlier example gives 30 - 15 + 10 = 25 at speed 60,
			// and a flat Max_Turn when stopped or reversing.
			if (speed_int > 0) {
				Current_Turn = Turn_Gage - (speed / Speed_Factor) + Min_Turn;
			}
			else {
				Current_Turn = Max_Turn;
			}
			
			
			
			// A light front brake holds the bike at rest. anyKeyDown is true only in the frame a
			// key goes down, so this brake comes back the next frame while speed_int is still 0.
			if (Input.anyKeyDown == false && speed_int == 0) {
				Collider_Front.brakeTorque = 20;
			}
			else {
				Collider_Front.brakeTorque = 0;
			}
			
		}
		
		
		// Limits follow the Current_Turn just chosen by whichever input path ran.
		max_left = Default_Angle - Current_Turn;
		max_right = Default_Angle + Current_Turn;
		
		// LerpAngle handles the 0/360 wrap. Recentering uses rate 3, twice the turning rate of
		// 1.5.
		Vector3 Front_Wheel_Angle = Front_Wheel.localEulerAngles;
		if (IsTurning == -1) {
				Front_Wheel_Angle.y = Mathf.LerpAngle(Front_Wheel_Angle.y, max_left, Time.deltaTime * 1.5f);
		}
		else if (IsTurning == 1) {
				Front_Wheel_Angle.y = Mathf.LerpAngle(Front_Wheel_Angle.y, max_right, Time.deltaTime * 1.5f);
		}
		else {
				Front_Wheel_Angle.y = Mathf.LerpAngle(Front_Wheel_Angle.y, Default_Angle, Time.deltaTime * 3);
		}
		
		Front_Wheel.localEulerAngles = Front_Wheel_Angle;
	
		
		// Off-road flags change only while the wheel is grounded; a missed hit keeps the last
		// value.
		if (Collider_Front.GetGroundHit(out Front_Hit)) {
			if (Front_Hit.collider.tag == "Road_Main") {
				Front_Off_Road = 0;
			}
			else {
				Front_Off_Road = 1;
			}
		}
		if (Collider_Rear.GetGroundHit(out Rear_Hit)) {
			if (Rear_Hit.collider.tag == "Road_Main") {
				// On the road the dirt fades out at rate 1.2; off the road it builds up more
				// slowly, at 0.5.
				WDM = new Color(WDM.r, WDM.g, WDM.b, Mathf.Lerp(WDM.a, 0f, Time.deltaTime * 1.2f));
				Rear_Off_Road = 0;
			}
			else {
				WDM = new Color(WDM.r, WDM.g, WDM.b, Mathf.Lerp(WDM.a, 1f, Time.deltaTime * 0.5f));
				
				Rear_Off_Road = 1;
			}

			Wheel_Dirt_Mesh.renderer.material.color = WDM;
		}
		
		
		Vector3 Look_Obj_Angle = Look_Obj.localEulerAngles;
		
		// Look_Obj swings to face backwards (180) when reversing and forward otherwise, with pitch
		// and roll pinned to 0.
		if (speed_int < 0) {
			
			Look_Obj_Angle.x = 0f;
			Look_Obj_Angle.y = Mathf.Lerp(Look_Obj_Angle.y, 180f, Time.deltaTime);
			Look_Obj_Angle.z = 0f;
			
		}
		else {
			
			Look_Obj_Angle.x = 0f;
			Look_Obj_Angle.y = Mathf.Lerp(Look_Obj_Angle.y, 0f, Time.deltaTime * 2f);
			Look_Obj_Angle.z = 0f;
			
		}
		
		Look_Obj.localEulerAngles = Look_Obj_Angle;
		

	}
	
	void FixedUpdate() {
		
		// Aims the chain at the rear wheel mesh, then clears the roll that LookAt introduces.
		Bike_Chain.LookAt(Wheel_Mesh_Rear);
		Vector3 Bike_Chain_Angle = Bike_Chain.localEulerAngles;
		Bike_Chain_Angle.z = 0;
		Bike_Chain.localEulerAngles = Bike_Chain_Angle;

		Bike_Rotation = this.transform.eulerAngles;
			
		// Lean is written straight into the transform's z angle, overriding physics roll.
		// Returning upright uses a fixed rate of 4, while leaning in speeds up with Weight.
		if (Lean_Target == 0) {
			Bike_Rotation.z = Mathf.LerpAngle(Bike_Rotation.z, Lean_Target, Time.deltaTime * 4);
			Weight = 1;
		}
		else {
			Weight = Mathf.Lerp(Weight, 1.3f, Time.deltaTime * 0.5f);
			Bike_Rotation.z = Mathf.LerpAngle(Bike_Rotation.z, Lean_Target, Time.deltaTime * Weight * 1.2f);
		}
		
		this.transform.eulerAngles = Bike_Rotation;
		
		// rpm × radius × 3.14 × 60 × 0.001. For example, rpm 500 and radius 0.3 give 28.26, and
		// the int cast truncates that to 28. Casting truncates toward zero, so -0.9 becomes 0.
		speed = Collider_Front.rpm * Collider_Front.radius * 3.14f * 60f * 0.001f;
		speed_int = (int)speed;
		
		// rpm / 6 degrees per step, so rpm 360 spins both meshes 60 degrees. The rear mesh also
		// follows front-wheel rpm.
		r = Collider_Front.rpm / 360 * 60;
		Wheel_Mesh_Front.Rotate(r,0,0);
		Wheel_Mesh_Rear.Rotate(r,0,0);
		
		
		
		// Under drive the rear wheel moves up to its max y and the front down to its min. Braking
		// while moving forward does the opposite.
		if (Collider_Rear.motorTorque > 0) {
			Current_Rear_Spring = Max_Rear_Displace;
			Current_Rear_Smoothness = Rear_Spring_Smoothness;
			
			Current_Front_Spring = Min_Front_Displace;
			Current_Front_Smoothness = Front_Spring_Smoothness;
		}
		else if (Collider_Rear.brakeTorque > 0 && speed_int > 0) {
			Current_Rear_Spring = Min_Rear_Displace;
			Current_Rear_Smoothness = Rear_Spring_Smoothness;
			
			Current_Front_Spring = Max_Front_Displace;
			Current_Front_Smoothness = Front_Spring_Smoothness;
		}
		else {
			Current_Rear_Spring = Default_Rear_Pos;
			Current_Front_Spring = Default_Front_Pos;
			
			// While settling back to rest, the wheels move at 1.1 times the smoothing when the
			// rear sits below rest and half of it when above.
			if (Rear_Wheel.localPosition.y < Default_Rear_Pos) {
				Current_Rear_Smoothness = Rear_Spring_Smoothness * 1.1f;
				
				Current_Front_Smoothness = Front_Spring_Smoothness * 1.1f;
			}
			else {
				Current_Rear_Smoothness = Rear_Spring_Smoothness / 2f;
				
				Current_Front_Smoothness = Front_Spring_Smoothness / 2f;
			}
		}
		
		
		
		Vector3 pos_Rear_Wheel = Rear_Wheel.transform.localPosition;
		// Moves the wheel transforms themselves; Front_Wheel is also the transform that steering
		// rotates.
		pos_Rear_Wheel.y = Mathf.Lerp(pos_Rear_Wheel.y, Current_Rear_Spring, Time.deltaTime * Current_Rear_Smoothness);
		Rear_Wheel.transform.localPosition = pos_Rear_Wheel;
		
		
		Vector3 pos_Front_Wheel = Front_Wheel.transform.localPosition;
		pos_Front_Wheel.y = Mathf.Lerp(pos_Front_Wheel.y, Current_Front_Spring, Time.deltaTime * Current_Front_Smoothness);
		Front_Wheel.transform.localPosition = pos_Front_Wheel;
		
		
		
		// Either wheel off the road sets drag to 0.8 and raises the shared GS.Is_OffRoad flag.
		if (Rear_Off_Road == 1 ||Front_Off_Road == 1) {
			this.rigidbody.drag = 0.8f;
			GS.Is_OffRoad = true;
		}
		else {
			this.rigidbody.drag = Default_Drag;
			GS.Is_OffRoad = false;
		}
	}
	

	
	// Custom Actions
	void Accelerate_Apply() {
		Accel_Status = true;
		Brake_Status = false;
		
		Plane_Accel.renderer.material.mainTexture = Tex_Accel_Down;
		
		// At or above Max_Speed only 10% of the torque remains, which holds speed near the cap.
		// The rear brake is always cleared.
		if (speed_int < Max_Speed) {
			Collider_Rear.motorTorque = torque;
		}
		else {
			Collider_Rear.motorTorque = torque*0.1f;
		}
		Collider_Rear.brakeTorque = 0;
	}
	
	/// <summary>
	/// Moving forward, this brakes the rear wheel. On keyboard at speed_int 0 or below, it drives
	/// backwards at half torque until reaching -Max_Rev_Speed: with 20, -19 still drives and -20
	/// cuts the motor. On mobile at speed_int 0 or below it changes no torque.
	/// </summary>
	public void Brake_Apply() {
		Accel_Status = false;
		Brake_Status = true;
		
		Plane_Brake_1.renderer.material.mainTexture = Tex_Brake_Down;
		Plane_Brake_2.renderer.material.mainTexture = Tex_Brake_Down;
		
		
		if (speed_int > 0) {
			Collider_Rear.motorTorque = 0;
			Collider_Rear.brakeTorque = brake;
		}
		else if (Mobile_Device == false) {
			
			if (speed_int > -Max_Rev_Speed || speed_int == 0) {
				Collider_Rear.motorTorque = -(torque * 0.5f);
			}
			else {
				Collider_Rear.motorTorque = 0;
			}
		}
	}
	
	/// <summary>
	/// Uses the same reverse rule as the keyboard branch of Brake_Apply and clears both pedal
	/// flags.
	/// </summary>
	void Go_Reverse() {
			
		Accel_Status = false;
		Brake_Status = false;
		
		
		if (speed_int > -Max_Rev_Speed || speed_int == 0) {
			Collider_Rear.motorTorque = -(torque * 0.5f);
		}
		else {
			Collider_Rear.motorTorque = 0;
		}
			
	}
	
	/// <summary>
	/// Arrow textures always update, but Lean_Target changes only above speed 10; slower, it keeps
	/// its previous value.
	/// </summary>
	void Lean_Left() {
		Left_Status = true;
		Right_Status = false;
		
		Plane_Left.renderer.material.mainTexture = Tex_Arrow_Down;
		Plane_Right.renderer.material.mainTexture = Tex_Arrow_Up;
		
		if (speed_int > 10) {
			Lean_Target = Max_Lean;
		}
	}
	
	void Lean_Right() {
		Right_Status = true;
		Left_Status = false;
		
		Plane_Left.renderer.material.mainTexture = Tex_Arrow_Up;
		Plane_Right.renderer.material.mainTexture = Tex_Arrow_Down;
		
		if (speed_int > 10) {
			// For example, Max_Lean 30 gives 330, which LerpAngle treats as -30.
			Lean_Target = 360 - Max_Lean;
		}
	}
	
	void Lean_Stable() {
		Left_Status = false;
		Right_Status = false;
		
		Lean_Target = 0;
		
		Plane_Left.renderer.material.mainTexture = Tex_Arrow_Up;
		Plane_Right.renderer.material.mainTexture = Tex_Arrow_Up;
	}
	
	/// <summary>
	/// Zeroes all motor torque, including reverse drive, but leaves the brake untouched.
	/// </summary>
	void Accelerate_Release() {
		Accel_Status = false;
		
		Plane_Accel.renderer.material.mainTexture = Tex_Accel_Up;
		
		Collider_Rear.motorTorque = 0;
	}
	
	void Brake_Release() {
		Brake_Status = false;
		
		Plane_Brake_1.renderer.material.mainTexture = Tex_Brake_Up;
		Plane_Brake_2.renderer.material.mainTexture = Tex_Brake_Up;
		
		Collider_Rear.brakeTorque = 0;
	}



	/// <summary>
	/// Waypoint colliders are named by their index. Only this racer's expected next waypoint
	/// advances the count, so skipped or re-entered waypoints change nothing. Reaching index Count
	/// - 1 wraps to 0: with 10 waypoints, entering "9" resets the index to 0. End_Trigger is
	/// activated for any flagged waypoint, whatever the order.
	/// </summary>
	void OnTriggerEnter(Collider C) {
		
		if (C.collider.tag == "WayPoint") {
			
			if (C.GetComponent<WayPoint_Config>().End_Trigger == true) {
				GS.End_Trigger.SetActive(true);
			}
			
			int WP_Index = GS.Racers_Next_Waypoint[Racer_Number];
			
			
			if (WP_Index.ToString() == C.collider.name) {
				if (C.collider.name == ((GS.Waypoint.Count - 1) ).ToString()) {
					GS.Racers_Next_Waypoint[Racer_Number] = 0;
				}
				else {
					GS.Racers_Next_Waypoint[Racer_Number] += 1;
				}
			}
		}
	}
}
