/*
 * Holds replay camera settings. For distance, height, Z and Y position, and X and Y rotation, each
 * has a flag, a target value and a smoothing value.
 */
using UnityEngine;

public class Replay_Camera_Angle : MonoBehaviour {


	public bool Cam_Distance_Change;
	public float Cam_Distance;
	public float Cam_Distance_Smooth;
	
	public bool Cam_Height_Change;
	public float Cam_Height;
	public float Cam_Height_Smooth;
	
	public bool Pos_Z_Change;
	public float Pos_Z;
	public float Pos_Z_Smooth;

	public bool Pos_Y_Change;
	public float Pos_Y;
	public float Pos_Y_Smooth;
	
	public bool Rot_X_Change;
	public float Rot_X;
	public float Rot_X_Smooth;
	
	public bool Rot_Y_Change;
	public float Rot_Y;
	public float Rot_Y_Smooth;
	
}
