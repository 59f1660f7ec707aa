/*
 * Rotates three rows of background panels half a turn every five seconds, and paints a new texture
 * set on one side before each turn. Start paints BG_1 on side 1 of every track, records the
 * starting X angles and schedules the first Flip_Part_1 one second later. Each flip moves one
 * row's target angle by 180 degrees: part 1 forward, parts 2 and 3 backward. Update eases the
 * shared rotations toward those targets and copies them to every track. Flip_Part_1 reschedules
 * itself and chains to parts 2 and 3 in 0.3 second steps, so the rows turn as a staggered wave.
 */
using UnityEngine;
using System.Collections.Generic;
public class BG_Flip_In_Split : MonoBehaviour {

	public List<Transform> Part_1;
	public List<Transform> Part_2;
	public List<Transform> Part_3;

	public List<GameObject> Side_1_Up;
	public List<GameObject> Side_1_Middle;
	public List<GameObject> Side_1_Down;

	public List<GameObject> Side_2_Up;
	public List<GameObject> Side_2_Middle;
	public List<GameObject> Side_2_Down;

	public List<Texture> BG_1;
	public List<Texture> BG_2;
	public List<Texture> BG_3;
	public List<Texture> BG_4;

	private float Target_Angle_1;
	private float Target_Angle_2;
	private float Target_Angle_3;

	private float speed =  0.35f;

	private Vector3 New_Rotation_1;
	private Vector3 New_Rotation_2;
	private Vector3 New_Rotation_3;

	private int i;

	private int Total_Tracks;

	private int Current_BG = 1;

	private int Current_Side = 1;


	void Start () {
	
		// Part_1 fixes the track count, so Part_2, Part_3, every Side list and every BG list need
		// at least this many entries or the loops throw.
		Total_Tracks = Part_1.Count;

		for( i=0 ; i<Total_Tracks ; i++)
		{
			Side_1_Up[i].renderer.material.mainTexture = BG_1[i];
			Side_1_Middle[i].renderer.material.mainTexture = BG_1[i];
			Side_1_Down[i].renderer.material.mainTexture = BG_1[i];
		}

		// Only the first entry of each part is read; from here on, all tracks of a part share one
		// angle.
		Target_Angle_1 = Part_1[0].localEulerAngles.x;
		Target_Angle_2 = Part_2[0].localEulerAngles.x;
		Target_Angle_3 = Part_3[0].localEulerAngles.x;

		New_Rotation_1 = Part_1[0].localEulerAngles;
		New_Rotation_2 = Part_2[0].localEulerAngles;
		New_Rotation_3 = Part_3[0].localEulerAngles;

		Invoke("Flip_Part_1" , 1.0f);
		
	}	
	void Update () {

		// Lerp by speed * deltaTime closes about 0.35% of the gap per frame at 60 fps, so a
		// 180 degree turn eases in slowly and doesn't fully arrive before the next flip. The
		// angles are eased once a frame, before the loop hands them to every track.
		New_Rotation_1.x = Mathf.Lerp(New_Rotation_1.x, Target_Angle_1, speed * Time.deltaTime);
		New_Rotation_2.x = Mathf.Lerp(New_Rotation_2.x, Target_Angle_2, speed * Time.deltaTime);
		New_Rotation_3.x = Mathf.Lerp(New_Rotation_3.x, Target_Angle_3, speed * Time.deltaTime);

		for( i=0 ; i<Total_Tracks ; i++)
		{
		
			Part_1[i].localEulerAngles = New_Rotation_1;
			
			Part_2[i].localEulerAngles = New_Rotation_2;
			
			Part_3[i].localEulerAngles = New_Rotation_3;

		}
	
	}

	void Flip_Part_1()
	{
	
		// Textures change before the turn starts, on the side Set_BGs did not paint last time.
		Set_BGs();

		// Targets accumulate without wrapping (0, 180, 360 and on), and the eased value is never
		// read back from the transform, so Lerp always moves forward by a full half turn.
		Target_Angle_1 = (Target_Angle_1 + 180.0f);

		Invoke("Flip_Part_2" , 0.3f);

		// Rescheduling here repeats the cycle every five seconds, and parts 2 and 3 follow 0.3 and
		// 0.6 seconds after part 1.
		Invoke("Flip_Part_1" , 5f);

	}

	void Flip_Part_2()
	{

		Target_Angle_2 = (Target_Angle_2 - 180.0f);

		Invoke("Flip_Part_3" , 0.3f);
	
	}

	void Flip_Part_3()
	{
	
		Target_Angle_3 = (Target_Angle_3 - 180.0f);

	}

	/// <summary>
	/// Steps through the four texture sets and alternates which side receives them. Current_BG
	/// starts at 1 and is incremented before the checks, so the first call paints BG_2 on side 2,
	/// then BG_3 on side 1, then BG_4 on side 2, and the next call paints BG_1 on side 1. Four sets
	/// is an even count, so the side alternation stays in step with the set order.
	/// </summary>
	void Set_BGs()
	{
	
		Current_BG += 1;

		if(Current_BG == 1)
		{

			if(Current_Side == 1)
			{
				Current_Side = 2;

				for( i=0 ; i<Total_Tracks ; i++)
				{
				


					Side_2_Up[i].renderer.material.mainTexture = BG_1[i];
					Side_2_Middle[i].renderer.material.mainTexture = BG_1[i];
					Side_2_Down[i].renderer.material.mainTexture = BG_1[i];


				}

			}
			else
			{
				Current_Side = 1;

				for( i=0 ; i<Total_Tracks ; i++)
				{
					Side_1_Up[i].renderer.material.mainTexture = BG_1[i];
					Side_1_Middle[i].renderer.material.mainTexture = BG_1[i];
					Side_1_Down[i].renderer.material.mainTexture = BG_1[i];
				}

		}

		
	}
		else if (Current_BG == 2)
		{

			if(Current_Side == 1)
			{
				Current_Side = 2;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					
					
					Side_2_Up[i].renderer.material.mainTexture = BG_2[i];
					Side_2_Middle[i].renderer.material.mainTexture = BG_2[i];
					Side_2_Down[i].renderer.material.mainTexture = BG_2[i];
				}
				
			}
			else
			{
				Current_Side = 1;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					Side_1_Up[i].renderer.material.mainTexture = BG_2[i];
					Side_1_Middle[i].renderer.material.mainTexture = BG_2[i];
					Side_1_Down[i].renderer.material.mainTexture = BG_2[i];
				}
				
			}

		}
		else if (Current_BG == 3)
		{
			
			if(Current_Side == 1)
			{
				Current_Side = 2;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					
					
					Side_2_Up[i].renderer.material.mainTexture = BG_3[i];
					Side_2_Middle[i].renderer.material.mainTexture = BG_3[i];
					Side_2_Down[i].renderer.material.mainTexture = BG_3[i];
				}
				
			}
			else
			{
				Current_Side = 1;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					Side_1_Up[i].renderer.material.mainTexture = BG_3[i];
					Side_1_Middle[i].renderer.material.mainTexture = BG_3[i];
					Side_1_Down[i].renderer.material.mainTexture = BG_3[i];
				}
				
			}
			
		}
		else if (Current_BG == 4)
		{
			
			if(Current_Side == 1)
			{
				Current_Side = 2;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					
					
					Side_2_Up[i].renderer.material.mainTexture = BG_4[i];
					Side_2_Middle[i].renderer.material.mainTexture = BG_4[i];
					Side_2_Down[i].renderer.material.mainTexture = BG_4[i];
				}
				
			}
			else
			{
				Current_Side = 1;
				
				for( i=0 ; i<Total_Tracks ; i++)
				{
					Side_1_Up[i].renderer.material.mainTexture = BG_4[i];
					Side_1_Middle[i].renderer.material.mainTexture = BG_4[i];
					Side_1_Down[i].renderer.material.mainTexture = BG_4[i];
				}
				
			}

			// Reset to 0, not 1, because the increment at the top runs before the checks.
			Current_BG = 0;
		}

}

}
