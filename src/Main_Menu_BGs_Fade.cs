/*
 * Cross-fades two background planes by easing each plane's colour toward a target every frame.
 * Five seconds after Start, Fade_Now begins repeating every Wait_Time seconds. Each call swaps
 * which plane is opaque, loads the next texture onto the plane fading in, and updates
 * Main_Menu_BG_Scroll so it scrolls only the incoming plane. Both texture lists must be non-empty,
 * because Start indexes them directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main_Menu_BGs_Fade : MonoBehaviour 
{
	public GameObject Plane_1,Plane_2;
	public List<Texture> Textures_1,Textures_2;
	public float Fade_Speed;
	public float Wait_Time;
	public Color Color_Opec,Color_Trans;
	/// <summary>
	/// Count_1 and Count_2 index Textures_1 and Textures_2. Current_Dir picks which counter
	/// Fade_Now advances next.
	/// </summary>
	int Count_1,Count_2,Current_Dir;
	//========================================

	void Start()
	{
		Count_1 = 0;
		Count_2 = 0;
		Current_Dir = 0;
		Target_Color_1 = Color_Opec;
		Target_Color_2 = Color_Trans;
		Plane_1.renderer.material.color = Color_Opec;
		Plane_2.renderer.material.color = Color_Trans;
		Plane_1.renderer.material.mainTexture = Textures_1[Count_1];
		Plane_2.renderer.material.mainTexture = Textures_2[Count_2];
		Invoke("Start_Fade",5);
	}

	Color Target_Color_1,Target_Color_2,Current_Color_1,Current_Color_2;
	void Update()
	{
		Current_Color_1 = Plane_1.renderer.material.color;
		// Lerping by deltaTime*Fade_Speed closes a fraction of the gap each frame, so the colour
		// eases in rather than reaching the target at a fixed time.
		Current_Color_1 = Color.Lerp(Current_Color_1,Target_Color_1,Time.deltaTime*Fade_Speed);
		Plane_1.renderer.material.color = Current_Color_1;

		Current_Color_2 = Plane_2.renderer.material.color;
		Current_Color_2 = Color.Lerp(Current_Color_2,Target_Color_2,Time.deltaTime*Fade_Speed);
		Plane_2.renderer.material.color = Current_Color_2;
	}

	public void Fade_Now()
	{
		// The counters advance alternately and wrap. With three textures, Count_2 steps 1, 2, 0.
		if(Current_Dir == 0)
		{
			Count_2++;
			if(Count_2 == Textures_2.Count){Count_2 = 0;}
			Current_Dir = 1;
		}
		else
		{
			Count_1++;
			if(Count_1 == Textures_1.Count){Count_1 = 0;}
			Current_Dir = 0;
		}



		// Plane 2 transparent means plane 2 fades in. It gets its new texture while still
		// invisible, and plane 1's scroll is reset because plane 1 is fading out.
		if(Target_Color_2 == Color_Trans)
		{
			Target_Color_2 = Color_Opec;
			Target_Color_1 = Color_Trans;

			Plane_2.renderer.material.mainTexture = Textures_2[Count_2];

			gameObject.GetComponent<Main_Menu_BG_Scroll>().Set_BG_1();
			gameObject.GetComponent<Main_Menu_BG_Scroll>().BG_2_Active = true;
			gameObject.GetComponent<Main_Menu_BG_Scroll>().BG_1_Active = false;
		}
		else
		{
			Target_Color_2 = Color_Trans;
			Target_Color_1 = Color_Opec;

			Plane_1.renderer.material.mainTexture = Textures_1[Count_1];


			gameObject.GetComponent<Main_Menu_BG_Scroll>().Set_BG_2();
			gameObject.GetComponent<Main_Menu_BG_Scroll>().BG_1_Active = true;
			gameObject.GetComponent<Main_Menu_BG_Scroll>().BG_2_Active = false;
		}
	}
	//========================================
	void Start_Fade()
	{
		InvokeRepeating("Fade_Now",0.1f,Wait_Time);
	}
}
