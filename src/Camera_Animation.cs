/*
 * Sweeps this object's yaw back and forth between Min_Angle and Max_Angle while sliding its x
 * position, keeping y and z fixed.
 */
using UnityEngine;

public class Camera_Animation : MonoBehaviour
{
	public float speed_rotate;
	public float speed_shift;
	public float Min_Angle;
	public float Max_Angle;
	int rotate_dir;
	float new_speed_rotate;
	float new_speed_shift;
	float Pos_Y;
	float Pos_X;
	float Pos_Z;
	float New_X;

	void Start ()
	{
		rotate_dir=0;
		// Inspector speeds are scaled down, so a speed_rotate of 50 gives 5 degrees per second.
		new_speed_rotate=speed_rotate/10.0f;
		new_speed_shift=speed_shift/15.0f;

		Pos_Y=this.transform.position.y;
		New_X=this.transform.position.x;
		Pos_Z=this.transform.position.z;
	}
	
	void Update ()
	{
		if(rotate_dir==0)
		{
			// localEulerAngles reads from 0 to 360, so the limits must lie in that range; the flip
			// applies from the next frame, allowing one step of overshoot.
			if(this.transform.localEulerAngles.y>=Max_Angle)
			{
				rotate_dir=1;
			}

			New_X-=Time.deltaTime*new_speed_shift;

			this.transform.localEulerAngles+= new Vector3(0,new_speed_rotate*Time.deltaTime,0);

			this.transform.position=new Vector3(New_X,Pos_Y,Pos_Z);
		}

		if(rotate_dir==1)
		{
			if(this.transform.localEulerAngles.y<=Min_Angle)
			{
				rotate_dir=0;
			}

			New_X+=Time.deltaTime*new_speed_shift;
			
			this.transform.localEulerAngles-= new Vector3(0,new_speed_rotate*Time.deltaTime,0);

			this.transform.position=new Vector3(New_X,Pos_Y,Pos_Z);
		}
	}
}
