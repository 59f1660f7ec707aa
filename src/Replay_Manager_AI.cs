/*
 * Records an AI bike's pose, wheel heights, wheel spin and rider clip at a fixed rate, then plays
 * them back on the same bike. Store_Replay starts sampling into parallel lists that share one
 * index per frame. Show_Replay stops sampling, snaps the bike to the first frame and steps through
 * the frames at the same rate. Once Total_Frames is reached, it hands control back through
 * Global_Status.Stop_Replay.
 */
using UnityEngine;
using System.Collections.Generic;

public class Replay_Manager_AI : MonoBehaviour {
	
	List<float> Bike_Pos_X;
	List<float> Bike_Pos_Y;
	List<float> Bike_Pos_Z;
	
	List<float> Bike_Rot_X;
	List<float> Bike_Rot_Y;
	List<float> Bike_Rot_Z;
	
	Transform Rider;

	List<string> Anim_AI;
	
	List<float> FWheel_Y;
	List<float> RWheel_Y;
	List<float> Speed;
	
	Bike_Control_AI BC_AI;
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
	
	void Start(){
		
		Bike_Pos_X = new List<float>();
		Bike_Pos_Y = new List<float>();
		Bike_Pos_Z = new List<float>();
		
		Bike_Rot_X = new List<float>();
		Bike_Rot_Y = new List<float>();
		Bike_Rot_Z = new List<float>();
		
		Anim_AI = new List<string>();

		FWheel_Y = new List<float>();
		RWheel_Y = new List<float>();
		Speed = new List<float>();
		
		Global_Script = Camera.main.GetComponent<Global_Status>();
		
		BC_AI = gameObject.GetComponent<Bike_Control_AI>();
		
		RA = gameObject.GetComponent<Rider_Animation>();
		
		Front_Wheel = BC_AI.Wheel_Mesh_Front;
			
		Rear_Wheel = BC_AI.Wheel_Mesh_Rear;
			
		Bike_Chain = BC_AI.Bike_Chain;
			
		Wheel_Front_Parent = BC_AI.Front_Wheel;
		Wheel_Rear_Parent = BC_AI.Rear_Wheel;
		
		if(Global_Script.Player_Bike.GetComponent<Replay_Cinematic>()){
			Global_Script.Player_Bike.GetComponent<Replay_Cinematic>().enabled = false;
		}
		
		Rider = RA.Rider.transform;
		Wheel_Z_Offset = Wheel_Front_Parent.localPosition.z;
		
		FrameRate = Global_Script.Replay_FrameRate;
		// Sample interval in seconds: a FrameRate of 30 gives about 0.033. Recording and playback
		// both use it, so the replay runs at the recorded speed.
		Duration = 1.0f / FrameRate;
		Total_Frames = 0;
	}
			
			
	public void Store_Replay(){
		InvokeRepeating("Record_Replay" , 0.1f , Duration);
	}
	
	/// <summary>
	/// FrameCount is reset after InvokeRepeating is scheduled, which works because the first
	/// View_Replay call waits 0.1 seconds. Initiate reads index 0, so at least one frame must be
	/// recorded before this is called.
	/// </summary>
	public void Show_Replay(){
		CancelInvoke("Record_Replay");
		InvokeRepeating("View_Replay" , 0.1f , Duration);
		Initiate();
		FrameCount = 0;
	}
	
	
	void Initiate(){
		transform.position = new Vector3(Bike_Pos_X[0], Bike_Pos_Y[0], Bike_Pos_Z[0]);
		transform.eulerAngles = new Vector3(Bike_Rot_X[0], Bike_Rot_Y[0], Bike_Rot_Z[0]);
	}
	
	/// <summary>
	/// Every list gets exactly one entry per call, keeping all of them aligned with Total_Frames.
	/// </summary>
	void Record_Replay(){
		Speed.Add(BC_AI.r);
		
		Anim_AI.Add(RA.Current_Anim);
		
		FWheel_Y.Add(BC_AI.Front_Wheel.localPosition.y);
		RWheel_Y.Add(BC_AI.Rear_Wheel.localPosition.y);
		
		Bike_Pos_X.Add(transform.position.x);
		Bike_Pos_Y.Add(transform.position.y);
		Bike_Pos_Z.Add(transform.position.z);
		
		Bike_Rot_X.Add(transform.eulerAngles.x);
		Bike_Rot_Y.Add(transform.eulerAngles.y);
		Bike_Rot_Z.Add(transform.eulerAngles.z);
		
		Total_Frames++;
	}
	
		
		
		
	/// <summary>
	/// Rotation is set before position each frame. Wheel parents get the recorded suspension
	/// height, and the rear one sits at the negated front Z offset.
	/// </summary>
	void View_Replay(){
		if(FrameCount >= Total_Frames){
			CancelInvoke("View_Replay");
			if(Global_Script){
				Global_Script.Stop_Replay();
			}
			return;
		}

		
		transform.eulerAngles = new Vector3(Bike_Rot_X[FrameCount], Bike_Rot_Y[FrameCount], Bike_Rot_Z[FrameCount]);
		transform.position = new Vector3(Bike_Pos_X[FrameCount], Bike_Pos_Y[FrameCount], Bike_Pos_Z[FrameCount]);
		
		Rider.animation.CrossFade(Anim_AI[FrameCount] , 0.5f);
		
		Wheel_Front_Parent.localPosition = new Vector3(0.0f , FWheel_Y[FrameCount] , Wheel_Z_Offset);
		Wheel_Rear_Parent.localPosition = new Vector3(0.0f , RWheel_Y[FrameCount] , -Wheel_Z_Offset);
		// The recorded value is applied as degrees about X on every frame, reproducing the spin
		// without storing wheel angles.
		Rear_Wheel.Rotate(Speed[FrameCount],0.0f,0.0f);
		Front_Wheel.Rotate(Speed[FrameCount],0.0f,0.0f);
		
		Bike_Chain.LookAt(Rear_Wheel.transform);
		
		FrameCount++;
	}
	
}
