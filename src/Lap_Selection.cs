/*
 * Drives the lap-count slider on the race-start overlay and writes the chosen count into
 * Global_Status every frame. Awake divides the strip into equal slots, one per lap. Start fades
 * the background in after half a second, and the details panel appears after Detail_Wait_Time.
 * Dragging on the strip moves the button and picks the lap whose slot it lies in. A press and
 * release on the background, once the details are showing, fades the overlay out and hands over to
 * Race_Start_Signal.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lap_Selection : MonoBehaviour 
{
	public GameObject Details_Set;
	public float Max_Laps=4,Max_Point_X = 6,Min_Point_X;			// 6 relative to lap strip == 4 Max Laps
	public GameObject Lap_Text,Text_Max_Lap;
	public Transform Touch_Pointer,Lap_Button;

	public Texture Button_Normal,Button_Hover;

	public GameObject BG_Plane;
	public Color Start_Color,End_Color;
	public float Fade_Speed;
	bool Allow_To_Exit;
	public int Selected_Lap;
	/// <summary>
	/// Width of one lap's slot on the strip in local x.
	/// </summary>
	float Unit_Distance;

	public float Detail_Wait_Time;

	Global_Status GS;
	/// <summary>
	/// Fade_Dir 0 fades toward End_Color, 1 fades back toward Start_Color, and any other value
	/// leaves the colour alone.
	/// </summary>
	int Fade_Dir,i;
	List <float> Lap_UI_Pos;
	Ray R;
	RaycastHit H;
	GameObject Cam_UI;
	string Obj_Name;
	//==============================================================
	void Awake()
	{
		// 2 keeps the background still until Fade_In runs.
		Fade_Dir = 2;
		Details_Set.SetActive(false);
		Allow_To_Exit = false;
		BG_Plane.renderer.material.color = Start_Color;
		GS = Camera.main.GetComponent<Global_Status>();
		Text_Max_Lap.GetComponent <TextMesh>().text = Max_Laps.ToString();
		Cam_UI = GameObject.FindWithTag("Camera_UI");
		// With Max_Point_X 6 and Max_Laps 4, each slot is 1.5 wide, so Lap_UI_Pos becomes [0, 1.5,
		// 3, 4.5, 6].
		Unit_Distance = Max_Point_X/Max_Laps;
		Lap_UI_Pos = new List<float>();

		Lap_UI_Pos.Add(0);

		for(i=1;i<=Max_Laps;i++)
		{
			Lap_UI_Pos.Add(Unit_Distance*i);
		}

		Selected_Lap = 1;
	}

	void Start()
	{
		Invoke("Fade_In",0.5f);
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			// Remembers what the press started on, so the exit test on release can require the
			// same object at both ends.
			Obj_Name = string.Empty;
			R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(R,out H))
				Obj_Name = H.collider.name;
		}

		if(Input.GetKey(KeyCode.Mouse0))
			{
				R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(R,out H))
				{
					if(H.collider.name == "BG_Lap_Strip")
					{
						Lap_Button.renderer.material.mainTexture = Button_Hover;
						Touch_Pointer.position = H.point;
						// Inside the strip, the button follows the pointer. Past the right end, it
						// is pinned to Max_Point_X. Left of zero, it is pinned to Min_Point_X only
						// when the pointer is also below Min_Point_X.
						if(Touch_Pointer.localPosition.x<=Max_Point_X && Touch_Pointer.localPosition.x>=0 )
						{
							Lap_Button.localPosition = new Vector3(Touch_Pointer.localPosition.x,Lap_Button.localPosition.y,Lap_Button.localPosition.z);
						}
						else if(Touch_Pointer.localPosition.x > Max_Point_X)
						{
							Lap_Button.localPosition = new Vector3(Max_Point_X,Lap_Button.localPosition.y,Lap_Button.localPosition.z);
						}
						else if(Touch_Pointer.localPosition.x < Min_Point_X)
						{
							Lap_Button.localPosition = new Vector3(Min_Point_X,Lap_Button.localPosition.y,Lap_Button.localPosition.z);
						}

						// Lap i is chosen when the button x lies in (Lap_UI_Pos[i-1],
						// Lap_UI_Pos[i]]. For example, x = 2 with 1.5-wide slots gives lap 2. At
						// exactly x = 0 no slot matches, so the previous choice stays.
						for(i=1;i<=Max_Laps;i++)
						{
							if(Lap_Button.localPosition.x > Lap_UI_Pos[i-1])
							{
								if(Lap_Button.localPosition.x <=Lap_UI_Pos[i])
								{
									Selected_Lap = i;
								}
							}
						}
					}
					else
					{
						Lap_Button.renderer.material.mainTexture = Button_Normal;
					}

				}
			}

		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			Lap_Button.renderer.material.mainTexture = Button_Normal;

			R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(R,out H))
			{
				// Allow_To_Exit becomes true only once Show_Detail has run, so the overlay cannot
				// be dismissed before the details are visible.
				if(H.collider.name == "Lap_Selection_BG" && Obj_Name == "Lap_Selection_BG" && Allow_To_Exit == true)
				{
					AdMobAndroid.destroyBanner();
					Details_Set.SetActive(false);
					Fade_Dir = 1;
					// The 1.2 s delay lets the reverse fade play before the object is disabled.
					Invoke("Fade_Out",1.2f);
				}
			}
		}

		// Written every frame, so Global_Status always holds the current slider value.
		GS.Max_Laps = Selected_Lap;
		Lap_Text.GetComponent<TextMesh>().text = "Laps : " + Selected_Lap.ToString();

		if(Fade_Dir == 0)
		{
			BG_Plane.renderer.material.color = Color.Lerp(BG_Plane.renderer.material.color,End_Color,Time.deltaTime*Fade_Speed);
		}
		else if(Fade_Dir == 1)
		{
			BG_Plane.renderer.material.color = Color.Lerp(BG_Plane.renderer.material.color,Start_Color,Time.deltaTime*Fade_Speed*1.3f);
		}
	}

	void Show_Detail()
	{
		Details_Set.SetActive(true);
		Allow_To_Exit = true;
	}

	void Fade_In()
	{
		Fade_Dir = 0;
		Invoke("Show_Detail",Detail_Wait_Time);
	}

	void Fade_Out()
	{
		// Tells Race_Start_Signal to start its countdown, then hides this overlay.
		Cam_UI.GetComponent<Race_Start_Signal>().Set_Counter();
		gameObject.SetActive(false);
	}
	//==============================================================
}
