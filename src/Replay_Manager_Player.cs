/*
 * Records the player's bike and rider on each sample and replays them, taking over the camera
 * during playback. References come from Global_Status.Player_Bike. Assign_Values refetches them
 * whenever Update finds one destroyed, so recording continues after the player bike object is
 * replaced. Show_Replay refreshes the references, stops sampling, switches off Follow_Rider_Bike
 * and Camera_Tilt, and reparents this object under the bike's Look_Obj. It then plays frames until
 * Total_Frames and calls Global_Status.Stop_Replay.
 */
using UnityEngine;
using System.Collections.Generic;

public class Replay_Manager_Player : MonoBehaviour {
	public List<float> Bike_Pos_X;
	List<float> Bike_Pos_Y;
	List<float> Bike_Pos_Z;
	
	List<float> Bike_Rot_X;
	List<float> Bike_Rot_Y;
	List<float> Bike_Rot_Z;
	
	List<float> Rider_Pos_X;
	List<float> Rider_Pos_Y;
	List<float> Rider_Pos_Z;
	
	List<float> Rider_Rot_X;
	List<float> Rider_Rot_Y;
	List<float> Rider_Rot_Z;
	
	Transform Rider;

	List<string> Anim_Player;
	
	List<float> FWheel_Y;
	List<float> RWheel_Y;
	List<float> Speed;
	
	[HideInInspector]
	public Bike_Control BC;
	[HideInInspector]
	public float FrameRate;
	
	Rider_Animation RA;

	Transform Front_Wheel;
	Transform Rear_Wheel;
	Transform Bike_Chain;
	Transform Wheel_Front_Parent;
	Transform Wheel_Rear_Parent;
		
	float Duration;
	[HideInInspector]
	public int FrameCount;
	
	float r;
	
	
	float Wheel_Z_Offset;
	
	GameObject Replay_Triggers;
	
	[HideInInspector]
	public float smoothness;
	
	Global_Status Global_Script;
	[HideInInspector]
	public int Total_Frames;
	
	[HideInInspector]
	public GameObject Player_Bike;
	
	
	Vector3 Rider_Pos, Rider_Rot;
	
	void Start(){
		
		Bike_Pos_X = new List<float>();
		Bike_Pos_Y = new List<float>();
		Bike_Pos_Z = new List<float>();
		
		Bike_Rot_X = new List<float>();
		Bike_Rot_Y = new List<float>();
		Bike_Rot_Z = new List<float>();
		
		Rider_Pos_X = new List<float>();
		Rider_Pos_Y = new List<float>();
		Rider_Pos_Z = new List<float>();
		
		Rider_Rot_X = new List<float>();
		Rider_Rot_Y = new List<float>();
		Rider_Rot_Z = new List<float>();
		
		Anim_Player = new List<string>();

		FWheel_Y = new List<float>();
		RWheel_Y = new List<float>();
		Speed = new List<float>();
		
		Global_Script = Camera.main.GetComponent<Global_Status>();
		
		Player_Bike = Global_Script.Player_Bike;
		BC = Player_Bike.GetComponent<Bike_Control>();
		
		RA = Player_Bike.GetComponent<Rider_Animation>();
		
		Front_Wheel = BC.Wheel_Mesh_Front;
			
		Rear_Wheel = BC.Wheel_Mesh_Rear;
			
		Bike_Chain = BC.Bike_Chain;
			
		Wheel_Front_Parent = BC.Front_Wheel;
		Wheel_Rear_Parent = BC.Rear_Wheel;
		
		if(Global_Script.Player_Bike.GetComponent<Replay_Cinematic>()){
			Global_Script.Player_Bike.GetComponent<Replay_Cinematic>().enabled = false;
		}
		
		Rider = RA.Rider.transform;
		// The rider's starting local pose is kept so Assign_Values can restore it on whichever
		// rider is current.
		Rider_Pos = Rider.localPosition;
		Rider_Rot = Rider.localEulerAngles;
		Wheel_Z_Offset = Wheel_Front_Parent.localPosition.z;
		
		FrameRate = Global_Script.Replay_FrameRate;
		Duration = 1.0f / FrameRate;
		Total_Frames = 0;
	}
	
	/// <summary>
	/// Rebinds every cached reference to the object Global_Status.Player_Bike names now, and puts
	/// the rider back at the local pose captured in Start.
	/// </summary>
	public void Assign_Values(){
		Player_Bike = Global_Script.Player_Bike;
		BC = Global_Script.Player_Bike.GetComponent<Bike_Control>();
		
		RA = Player_Bike.GetComponent<Rider_Animation>();
		
		Front_Wheel = BC.Wheel_Mesh_Front;
			
		Rear_Wheel = BC.Wheel_Mesh_Rear;
			
		Bike_Chain = BC.Bike_Chain;
			
		Wheel_Front_Parent = BC.Front_Wheel;
		Wheel_Rear_Parent = BC.Rear_Wheel;
		
		Rider = Player_Bike.GetComponent<Rider_Animation>().Rider;
		Rider.localPosition = Rider_Pos;
		Rider.localEulerAngles = Rider_Rot;
	}
			
			
	public void Store_Replay(){
		InvokeRepeating("Record_Replay" , 0.1f , Duration);
	}
	
	/// <summary>
	/// Puts this object under the bike's Look_Obj, 6.5 units back on local Z. It then makes
	/// Look_Obj a child of the bike root, so the view moves with the replayed bike.
	/// </summary>
	void Set_Cam_Parent(){
		transform.parent = Player_Bike.GetComponent<Bike_Control>().Look_Obj;
		Vector3 pos = transform.localPosition;
		pos.z = -6.5f;
		transform.localPosition = pos;
		
		Player_Bike.GetComponent<Bike_Control>().Look_Obj.parent = Player_Bike.transform;
	}
	
	/// <summary>
	/// Assign_Values runs first so the camera changes and playback act on the current bike rather
	/// than one cached earlier.
	/// </summary>
	public void Show_Replay(){
		Assign_Values();
		
		CancelInvoke("Record_Replay");
		InvokeRepeating("View_Replay" , 0.1f , Duration);
		
		Global_Script.Player_Bike.GetComponent<Bike_Control>().Look_Obj.gameObject.GetComponent<Look_Obj_Rotation>().Start_Smooth_Rotate();
		
		Global_Script.Camera_Parent.GetComponent<Follow_Rider_Bike>().enabled = false;
		
		Global_Script.Player_Bike.GetComponent<Camera_Tilt>().enabled = false;
		
		Set_Cam_Parent();
		Initiate();
		FrameCount = 0;
	}
	
	void Update(){
		// A destroyed Unity object compares as false, so losing any reference triggers a rebind.
		if(gameObject.tag != "Bike_AI"){
			if(!Wheel_Front_Parent || !Wheel_Rear_Parent || !Front_Wheel || !Rear_Wheel || !Rider || !Player_Bike){
				Assign_Values();
			}
		}
	}
	
	void Initiate(){
		Player_Bike.transform.position = new Vector3(Bike_Pos_X[0], Bike_Pos_Y[0], Bike_Pos_Z[0]);
		Player_Bike.transform.eulerAngles = new Vector3(Bike_Rot_X[0], Bike_Rot_Y[0], Bike_Rot_Z[0]);
	}
	
	void Record_Replay(){
		// BC is refetched when lost, before its fields are sampled.
		if(gameObject.tag != "Bike_AI" && !BC){
			BC = Global_Script.Player_Bike.GetComponent<Bike_Control>();
		}
		Speed.Add(BC.r);
		
		Anim_Player.Add(RA.Current_Anim);
		
		FWheel_Y.Add(BC.Front_Wheel.localPosition.y);
		RWheel_Y.Add(BC.Rear_Wheel.localPosition.y);
		
		Bike_Pos_X.Add(Player_Bike.transform.position.x);
		Bike_Pos_Y.Add(Player_Bike.transform.position.y);
		Bike_Pos_Z.Add(Player_Bike.transform.position.z);
		
		Bike_Rot_X.Add(Player_Bike.transform.eulerAngles.x);
		Bike_Rot_Y.Add(Player_Bike.transform.eulerAngles.y);
		Bike_Rot_Z.Add(Player_Bike.transform.eulerAngles.z);
		
		// The rider pose is stored in world space, unlike the bike-relative wheel heights.
		Rider_Pos_X.Add(Rider.transform.position.x);
		Rider_Pos_Y.Add(Rider.transform.position.y);
		Rider_Pos_Z.Add(Rider.transform.position.z);
		
		Rider_Rot_X.Add(Rider.transform.eulerAngles.x);
		Rider_Rot_Y.Add(Rider.transform.eulerAngles.y);
		Rider_Rot_Z.Add(Rider.transform.eulerAngles.z);
		
		Total_Frames++;
	}
	
		
		
		
	void View_Replay(){
		if(!Wheel_Front_Parent || !Wheel_Rear_Parent || !Front_Wheel || !Rear_Wheel || !Rider || !Player_Bike){
			Set_Cam_Parent();
		}
		
		
		// Playback ends after the last recorded frame. Stop_Replay is reached only while
		// Global_Script still exists.
		if(FrameCount >= Total_Frames){
			CancelInvoke("View_Replay");
			if(Global_Script){
				Global_Script.Stop_Replay();
			}
			return;
		}

		
		Player_Bike.transform.eulerAngles = new Vector3(Bike_Rot_X[FrameCount], Bike_Rot_Y[FrameCount], Bike_Rot_Z[FrameCount]);
		Player_Bike.transform.position = new Vector3(Bike_Pos_X[FrameCount], Bike_Pos_Y[FrameCount], Bike_Pos_Z[FrameCount]);
		
		// The rider is placed after the bike has moved, and in world space, so it lands exactly
		// where it was recorded.
		Rider.transform.eulerAngles = new Vector3(Rider_Rot_X[FrameCount], Rider_Rot_Y[FrameCount], Rider_Rot_Z[FrameCount]);
		Rider.transform.position = new Vector3(Rider_Pos_X[FrameCount], Rider_Pos_Y[FrameCount], Rider_Pos_Z[FrameCount]);
		
		// Frames recorded while Current_Anim held no clip name skip the crossfade and keep the
		// clip that is playing.
		if(Anim_Player[FrameCount] != string.Empty){
			Rider.animation.CrossFade(Anim_Player[FrameCount] , 0.5f);
		}
		
		Wheel_Front_Parent.localPosition = new Vector3(0.0f , FWheel_Y[FrameCount] , Wheel_Z_Offset);
		Wheel_Rear_Parent.localPosition = new Vector3(0.0f , RWheel_Y[FrameCount] , -Wheel_Z_Offset);
		// Each recorded value is applied as degrees of X rotation per frame, which gives spin
		// without storing wheel angles.
		Rear_Wheel.Rotate(Speed[FrameCount],0.0f,0.0f);
		Front_Wheel.Rotate(Speed[FrameCount],0.0f,0.0f);
		
		Bike_Chain.LookAt(Rear_Wheel.transform);
		
		FrameCount++;
	}
	
}
