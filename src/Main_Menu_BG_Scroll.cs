/*
 * Scrolls the texture of whichever main-menu background is active, pausing while Input_Script
 * reports a transition. Main_Menu_BGs_Fade flips the active flags and calls Set_BG_1 or Set_BG_2
 * at each cross-fade. Each call reverses the scroll direction and resets that background's offset
 * to a preset.
 */
using UnityEngine;

public class Main_Menu_BG_Scroll : MonoBehaviour 
{
	public int BG_1_Dir,BG_2_Dir;
	public float Left_Offset_X,Left_Offset_Y,Right_Offset_X,Right_Offset_Y;
	public GameObject BG_1,BG_2;
	public float Speed_X,Speed_Y;
	float x,y;

	[HideInInspector]
	public bool BG_1_Active ,BG_2_Active;
	/// <summary>
	/// The inspector speeds as they were at Start; the setters flip between these and their
	/// negatives.
	/// </summary>
	float Old_x,Old_y;

	Input_Script IS;
	//==============================================

	void Awake()
	{
		IS = gameObject.GetComponent<Input_Script>();
	}

	void Start()
	{
		Old_x = Speed_X;
		Old_y = Speed_Y;
		BG_1_Dir = 0;
		BG_2_Dir = 0;

		BG_1_Active = true;
		BG_2_Active = false;
	}

	void Update () 
	{
		if(!IS.IsTransition)
		{
			// One offset accumulator is shared by both backgrounds and is never reset.
			x+=Speed_X*Time.deltaTime;
			y+=Speed_Y*Time.deltaTime;

			if(BG_1_Active == true)
			{
				BG_1.renderer.material.mainTextureOffset = new Vector2(x,y);
			}
			else
			{
				BG_2.renderer.material.mainTextureOffset = new Vector2(x,y);
			}
		}
	}

	public void Set_BG_1()
	{
		// Alternates between calls: the first call switches to reversed speed at the left preset
		// offset, and the next returns to the original speed at the right preset.
		if(BG_1_Dir == 1)
		{
			BG_1_Dir = 0;
			Speed_X = Old_x;
			Speed_Y  = Old_y;
			BG_1.renderer.material.mainTextureOffset = new Vector2(Right_Offset_X,Right_Offset_Y);
		}
		else
		{
			BG_1_Dir = 1;
			Speed_X = -Old_x;
			Speed_Y = -Old_y;

			BG_1.renderer.material.mainTextureOffset = new Vector2(Left_Offset_X,Left_Offset_Y);
		}
	}

	public void Set_BG_2()
	{
		if(BG_2_Dir == 1)
		{
			BG_2_Dir = 0;
			Speed_X = Old_x;
			Speed_Y  = Old_y;
			BG_2.renderer.material.mainTextureOffset = new Vector2(Right_Offset_X,Right_Offset_Y);
		}
		else
		{
			BG_2_Dir = 1;
			Speed_X = -Old_x;
			Speed_Y = -Old_y;

			BG_2.renderer.material.mainTextureOffset = new Vector2(Left_Offset_X,Left_Offset_Y);
		}
	}
}
