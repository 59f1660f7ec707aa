/*
 * On each physics step, picks a rider clip from the bike's integer speed and turning state,
 * crossfades to it and stores its name in Current_Anim, which the replay managers record.
 */
using UnityEngine;

public class Rider_Animation : MonoBehaviour {

	public string Current_Anim;
	public Transform Rider;

	public Animations animations;
	
		
	[System.Serializable]
	public class Animations {
		public AnimationClip Stand;
		public AnimationClip Ride;
		public AnimationClip Right;
		public AnimationClip Left;
		public AnimationClip Back;
	}
	
	Bike_Control bikeScript;
	Bike_Control_AI bikeScriptAI;
	
	int steer;
	int speed;
	[HideInInspector]
	public bool IsRagdoll;
	
	void Start () {
			
		IsRagdoll = false;
		
		// A player Bike_Control is used when present; without one, the AI controller is used.
		if(transform.GetComponent<Bike_Control>()){
			bikeScript = transform.GetComponent<Bike_Control>();
		}else{
			bikeScriptAI = transform.GetComponent<Bike_Control_AI>();
		}
	}
	
	void FixedUpdate () {
		if(!IsRagdoll){
			if(bikeScript){
				steer = bikeScript.IsTurning;
				speed = bikeScript.speed_int;
			}else{
				steer = bikeScriptAI.IsTurning;
				speed = bikeScriptAI.speed_int;
			}
			
			// Above 10, a turn plays Right or Left. From 3 to 10 while turning, no branch fires
			// and the previous clip keeps playing. Any speed above 2 going straight plays Ride,
			// below 0 plays Back, and 0 to 2 plays Stand.
			if(speed > 2){
				if(speed > 10){
					if(steer == 1){
						Rider.animation.CrossFade(animations.Right.name, 0.6f);
						Current_Anim = animations.Right.name;
					}else if(steer == -1){
						Rider.animation.CrossFade(animations.Left.name, 0.6f);
						Current_Anim = animations.Left.name;
					}
				}
				if(steer == 0){
					Rider.animation.CrossFade(animations.Ride.name, 0.6f);
					Current_Anim = animations.Ride.name;
				}
			}else{
				if(speed < 0){
					Rider.animation.CrossFade(animations.Back.name, 0.5f);
					Current_Anim = animations.Back.name;
				}else{
					Rider.animation.CrossFade(animations.Stand.name, 0.5f);
					Current_Anim = animations.Stand.name;
				}
			}
		}else{
			Rider.animation.CrossFade("Skid" , 0.6f);
			Current_Anim = "Skid";
		}
	}
}
