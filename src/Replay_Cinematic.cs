/*
 * Eases the follow camera's height and distance, and a look target's local offset and angles,
 * toward targets that Replay_Camera_Angle triggers set as the bike passes them. Start seeds each
 * target with the current value, so nothing moves until a trigger changes it. Each FixedUpdate
 * then lerps six channels independently, each at its own rate.
 */
using UnityEngine;

public class Replay_Cinematic : MonoBehaviour {
	
	Replay_Camera_Angle RSC;
	Follow_Rider_Bike CS;
	
	public Transform Look_Obj;
	public GameObject Cam_Parent;

	float Cam_Height, Cam_Height_Smooth;
	float Cam_Distance, Cam_Distance_Smooth;
	float Look_Pos_Z, Look_Pos_Z_Smooth;
	float Look_Pos_Y, Look_Pos_Y_Smooth;
	float Look_Rot_X, Look_Rot_X_Smooth;
	float Look_Rot_Y, Look_Rot_Y_Smooth;
	
	void Start(){
		Cam_Parent = GameObject.Find("Camera_Parent");
		CS = Cam_Parent.GetComponent<Follow_Rider_Bike>();
		Cam_Height = CS.height;
		Cam_Distance = CS.distance;
		Look_Pos_Z = Look_Obj.localPosition.z;
		Look_Pos_Y = Look_Obj.localPosition.y;
		Look_Rot_X = Look_Obj.localEulerAngles.x;
		Look_Rot_Y = Look_Obj.localEulerAngles.y;
	}
	
	/// <summary>
	/// Only channels whose Change flag is set are overwritten. A trigger can therefore adjust just
	/// the height while the other channels keep heading toward earlier targets.
	/// </summary>
	void OnTriggerEnter(Collider C) {
		if(C.collider.tag == "Replay_Camera_Trigger"){
			RSC = C.gameObject.GetComponent<Replay_Camera_Angle>();
			if(RSC.Cam_Height_Change){
				Cam_Height = RSC.Cam_Height;
				Cam_Height_Smooth = RSC.Cam_Height_Smooth;
			}
			
			if(RSC.Cam_Distance_Change){
				Cam_Distance = RSC.Cam_Distance;
				Cam_Distance_Smooth = RSC.Cam_Distance_Smooth;
			}
			
			if(RSC.Pos_Z_Change){
				Look_Pos_Z = RSC.Pos_Z;
				Look_Pos_Z_Smooth = RSC.Pos_Z_Smooth;
			}
			
			if(RSC.Pos_Y_Change){
				Look_Pos_Y = RSC.Pos_Y;
				Look_Pos_Y_Smooth = RSC.Pos_Y_Smooth;
			}
			
			if(RSC.Rot_X_Change){
				Look_Rot_X = RSC.Rot_X;
				Look_Rot_X_Smooth = RSC.Rot_X_Smooth;
			}
			
			if(RSC.Rot_Y_Change){
				Look_Rot_Y = RSC.Rot_Y;
				Look_Rot_Y_Smooth = RSC.Rot_Y_Smooth;
			}
		}
	}
	
	/// <summary>
	/// Smoothing rates start at zero, and Lerp with t of zero leaves a value unchanged. With a
	/// delta of 0.02 and a rate of 5, t is 0.1, so each step closes a tenth of the remaining gap.
	/// </summary>
	void FixedUpdate(){
		
		CS.height = Mathf.Lerp(CS.height, Cam_Height, Time.deltaTime * Cam_Height_Smooth);
		CS.distance = Mathf.Lerp(CS.distance, Cam_Distance, Time.deltaTime * Cam_Distance_Smooth);

		Look_Obj.localPosition = new Vector3(0.0f, Mathf.Lerp(Look_Obj.localPosition.y , Look_Pos_Y, Time.deltaTime * Look_Pos_Y_Smooth), Mathf.Lerp(Look_Obj.localPosition.z , Look_Pos_Z, Time.deltaTime * Look_Pos_Z_Smooth));
		Look_Obj.localEulerAngles = new Vector3(Mathf.Lerp(Look_Obj.localEulerAngles.x , Look_Rot_X, Time.deltaTime * Look_Rot_X_Smooth), Mathf.Lerp(Look_Obj.localEulerAngles.y , Look_Rot_Y, Time.deltaTime * Look_Rot_Y_Smooth), 0.0f);
	}
}
