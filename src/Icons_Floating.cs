/*
 * Makes the object bob along its local z axis, starting after Start_Time seconds. Start records a
 * band of 15 units either side of the starting z, and Update then moves the object up and down
 * between those limits at 15 units per second. For example, an object starting at z = 0 rises to
 * about 15, falls to about -15, and repeats.
 */
using UnityEngine;

public class Icons_Floating : MonoBehaviour 
{
	private float  speed = 15.0f;
	private float  displacement = 15;
	private float Up_Disp,Down_Disp;
	float new_y;
	public float Start_Time;
	bool allow;
	//=============================================
	void Start()
	{
		// Dir 0 means moving up (z increasing) and Dir 1 means moving down.
		Dir = 0;
		allow = false;
		Up_Disp = transform.localPosition.z + displacement;
		Down_Disp = transform.localPosition.z - displacement;
		Invoke("Allow_Now",Start_Time);
	}

	Vector3 pos;

	int Dir;
	void Update() 
	{
		pos = transform.localPosition;

		if(allow)
		{
			if(Dir == 0)
			{
				pos.z += speed*Time.deltaTime;
				// The limit is checked against the position before this frame's step is applied,
				// so the turn can overshoot the band by one frame's movement.
				if(transform.localPosition.z >= Up_Disp)
				{
					Dir = 1;
				}
			}
			else if(Dir == 1)
			{
				pos.z -= speed*Time.deltaTime;
				if(transform.localPosition.z <= Down_Disp)
				{
					Dir = 0;
				}
			}

			transform.localPosition = pos;
		}
	}

	void Allow_Now()
	{
		allow = true;
	}
	//=========================================================
}
