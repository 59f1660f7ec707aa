/*
 * Animates the preview pictures for the track under selection and locks Next for tracks other than
 * 3, 4 and 6. Track_Detector sets Selected_Track and calls Animate_Pictures. The three planes jump
 * to Color_Start, fade toward Color_End, then get the new track's images and fade back, with
 * planes 2 and 3 staggered. Each texture list needs an entry at every index Selected_Track can
 * take.
 */
using UnityEngine;
using System.Collections.Generic;

public class Track_Details_Show : MonoBehaviour 
{
	public GameObject Plane_1,Plane_2,Plane_3,Plane_Track_Name;
	public float Color_Speed;

	public List<Texture> Tex_Image_1,Tex_Image_2,Tex_Image_3,Tex_Track_Name;
	[HideInInspector]
	public int Selected_Track;
	public Color Color_Start,Color_End;

	public Color Color_Target_1,Color_Target_2,Color_Target_3;

	public GameObject Lock,Next_Button;
	//======================================
	void Update()
	{
		Plane_1.renderer.material.color = Color.Lerp(Plane_1.renderer.material.color,Color_Target_1,Time.deltaTime*Color_Speed);
		Plane_2.renderer.material.color = Color.Lerp(Plane_2.renderer.material.color,Color_Target_2,Time.deltaTime*Color_Speed);
		Plane_3.renderer.material.color = Color.Lerp(Plane_3.renderer.material.color,Color_Target_3,Time.deltaTime*Color_Speed);

		// Re-applied every frame: only tracks 3, 4 and 6 hide the lock and let Next's collider
		// take hits.
		if(Selected_Track == 3 || Selected_Track == 4  || Selected_Track == 6)
		{
			Lock.SetActive(false);
			Next_Button.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			Lock.SetActive(true);
			Next_Button.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void Animate_Pictures()
	{
		// Set_Default runs straight away. At 0.01 s the planes start fading to Color_End. At 0.5 s
		// they swap images and fade back to Color_Start.
		Set_Default();
		Invoke("Set_Target_Start",0.01f);
		Invoke("Set_Target_End",0.5f);
	}

	void Set_Default()
	{
		Plane_1.renderer.material.color = Color_Start;
		Plane_2.renderer.material.color = Color_Start;
		Plane_3.renderer.material.color = Color_Start;
		Plane_Track_Name.renderer.material.mainTexture = Tex_Track_Name[Selected_Track];
	}

	void Set_Target_Start()
	{
		Color_Target_1 = Color_End;
		Color_Target_2 = Color_End;
		Color_Target_3 = Color_End;
	}

	void Set_Target_End()
	{
		Color_Target_1 = Color_Start;
		Plane_1.renderer.material.mainTexture = Tex_Image_1[Selected_Track];


		Plane_2.renderer.material.mainTexture = Tex_Image_2[Selected_Track];
		Plane_3.renderer.material.mainTexture = Tex_Image_3[Selected_Track];
		// Plane 1 returns at 0.5 s, plane 2 at 0.7 s and plane 3 at 0.9 s after Animate_Pictures.
		Invoke("Set_2",0.2f);
		Invoke("Set_3",0.4f);
	}
	void Set_2()
	{
		Color_Target_2 = Color_Start;
	}

	void Set_3()
	{
		Color_Target_3 = Color_Start;
	}
	//======================================
}
