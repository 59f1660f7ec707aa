/*
 * Drives a bike selection screen in which taps on a UI camera step a bike number from 1 to 10 and
 * start a swap sequence. The sequence opens two doors, lowers the platform, swaps the visible bike
 * model and TV texture, raises and settles the platform, then closes the doors. It runs as a
 * per-frame state machine in Update, gated by Allow and stepped through dir and Door_Dir, with
 * Lift_Up and Close_Doors fired by delayed Invoke calls. While idle, the platform spins on its own
 * or follows horizontal drags. Lock and button visibility are recomputed every frame from unlock
 * and purchase state polled on timers, and back or race taps hand off to a loading screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bike_Selection : MonoBehaviour
{
	public GameObject UI_Cam;
	/// <summary>
	/// One-based bike number from 1 to 10; Bikes, Bike_Tex and the Selected_Bike key all use the
	/// zero-based index Current_Bike-1.
	/// </summary>
	public int Current_Bike;

	public Transform Bike_Position;
	public float Animate_Speed;
	public float Pos_Idle;
	public float Pos_Down;
	public float Pos_Up;

	public GameObject Base_Roter;
	public Transform Platform;

	public float Door_Speed;
	public Transform Door_1;
	public Transform Door_2;

	public float Rotate_Speed;
	RaycastHit H;
	int IsReset;
	/// <summary>
	/// 0 while idle and accepting a new choice, 1 while a swap runs; arrow taps change Current_Bike
	/// only at 0, and drag rotation and the back button are off at 1.
	/// </summary>
	int Allow;
	/// <summary>
	/// Platform phase of a swap: "no action", "down", "up" or "stable"; it becomes "down" only once
	/// the doors have finished opening.
	/// </summary>
	string dir;
	float rotor_x;
	float rotor_z;
	GameObject New_Bike;
	/// <summary>
	/// 1 lets the door movement in Update run toward Door_Dir; it is cleared when a door movement
	/// finishes.
	/// </summary>
	int Animate_Doors;
	string Door_Dir;
	float Door_1_X;
	float Door_1_Y;
	float Door_1_Z;
	float Door_2_X;
	float Door_2_Y;
	float Door_2_Z;
	float Rotate_Angle;
	public Light UI_Light;
	public GameObject TV;
	public Texture[] Bike_Tex;

	int i;

	public List<GameObject> Bikes = new List<GameObject>();

	/// <summary>
	/// Smoothed pointer x that trails Target_Pos; their gap, stored in Manual_Speed, drives manual
	/// rotation.
	/// </summary>
	float Current_Pos;
	float Target_Pos;
	float Manual_Speed;
	float New_Y;

	Bike_Configurations BConfig;
	/// <summary>
	/// Collider name under the pointer at press; a release acts only if it hits a collider with the
	/// same name.
	/// </summary>
	string Obj_Name;
	public GameObject Button_Race;
	public GameObject Button_Back;
	public GameObject Lock;
	public GameObject Loading_Object;

	GameObject Audio_Beep_Normal;
	GameObject Audio_Beep_Heavy;

	int Sound_Status;

	/// <summary>
	/// Polls the AdMob plugin and reschedules itself every 0.3 seconds until an interstitial is
	/// ready, then displays it and stops rescheduling.
	/// </summary>
	void Show_Iterstial()
	{
		if(AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
		}
		else
		{
			Invoke("Show_Iterstial",0.3f);
		}
	}

	void Awake()
	{
		// Cached once; the beep methods check this copy, so later changes to the stored setting
		// are not seen by them.
		Sound_Status=PlayerPrefs.GetInt("Sound_Status",1);
		
		Audio_Beep_Normal=GameObject.Find("FX_Normal");
		Audio_Beep_Heavy=GameObject.Find("FX_Heavy");

		Show_Iterstial();
	}

	bool full_unlocked;

	public GameObject Obj_IAP;

	void Check_Purchase()
	{
		full_unlocked=Obj_IAP.GetComponent<Purchase_Input>().Is_Paid();
	}

	int Unlocked_Bike;

	/// <summary>
	/// Updates Unlocked_Bike, a zero-based index, only while both unlock keys are set; otherwise it
	/// keeps its last value, which starts at 0.
	/// </summary>
	void Get_Unlocked_Bike()
	{
		if(PlayerPrefs.HasKey("IsTemporaryUnlock") && PlayerPrefs.GetInt("Unlocked_Element",0)==1)
		{
			Unlocked_Bike=PlayerPrefs.GetInt("Unlocked_Bike",0);
		}
	}

	void Start ()
	{
		// Polled every 0.2 seconds, so an unlock granted while this screen is open takes effect
		// here.
		InvokeRepeating("Get_Unlocked_Bike",0.1f,0.2f);

		Time.timeScale=1.0f;

		Loading_Object=GameObject.FindWithTag("Loading_Screen");
		// Found by tag before it is hidden, because FindWithTag cannot find inactive objects and
		// later taps need this reference to show it again.
		Loading_Object.SetActive(false);

		QualitySettings.SetQualityLevel(2,false);

		Allow=0;

		Current_Bike=1;

		// Stores the zero-based index, so bike 1 is saved as 0.
		PlayerPrefs.SetInt("Selected_Bike",Current_Bike-1);
		PlayerPrefs.Save();

		Door_Dir="open";

		dir="no action";
		rotor_x=Platform.transform.localPosition.x;
		rotor_z=Platform.transform.localPosition.z;

		Bikes[(Current_Bike-1)].SetActive(true);
		Bikes[Current_Bike].SetActive(false);

		TV.renderer.material.mainTexture=Bike_Tex[Current_Bike-1];

		Animate_Doors=0;
		Door_1_Z=Door_1.localPosition.z;
		Door_1_Y=Door_1.localPosition.y;
		Door_2_Z=Door_2.localPosition.z;
		Door_2_Y=Door_2.localPosition.y;

		// 4.4 and -3.1 are the closed door x positions; the open positions used in Update are one
		// unit further out, 5.4 and -4.1.
		Door_1_X=4.4f;
		Door_2_X=-3.1f;

		Door_1.localPosition=new Vector3(4.4f,Door_1_Y,Door_1_Z);
		Door_2.localPosition=new Vector3(-3.1f,Door_2_Y,Door_2_Z);

		Rotate_Angle=180;

		BConfig=gameObject.GetComponent<Bike_Configurations>();
		BConfig.Selected_Bike=(Current_Bike-1);
		BConfig.Set_Config_UI();

		// Purchase state is polled every 0.5 seconds after a one-second delay; until the first
		// poll, full_unlocked stays false.
		InvokeRepeating("Check_Purchase",1.0f,0.5f);

		if(PlayerPrefs.GetInt("Sound_Status",1)==1)
		{
			Audio_Beep_Heavy.audio.volume=1;
			Audio_Beep_Normal.audio.volume=1;
		}
		else
		{
			Audio_Beep_Heavy.audio.volume=0;
			Audio_Beep_Normal.audio.volume=0;
		}
	}
	
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Play_Heavy_Beep();
			Loading_Object.SetActive(true);
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(1);
		}

		// Bikes 1 and 2 are always playable; any other bike needs the full purchase or must equal
		// Unlocked_Bike+1, so a stored Unlocked_Bike of 4 opens bike 5.
		if(Current_Bike==1 || Current_Bike==2 || full_unlocked || (Current_Bike==(Unlocked_Bike+1)))
		{
			Lock.SetActive(false);
			if(Allow==0)
			{
				Button_Back.SetActive(true);
				Button_Race.SetActive(true);
			}
			else
			{
				Button_Back.SetActive(false);
				Button_Race.SetActive(true);
			}
		}
		else
		{
			Lock.SetActive(true);
			Button_Race.SetActive(false);
			if(Allow==0)
			{
				Button_Back.SetActive(true);
			}
			else
			{
				Button_Back.SetActive(false);
			}
		}

		// Clearing Obj_Name first means a press that hits nothing cannot pair with a release on a
		// button.
		if(Input.GetMouseButtonDown(0))
		{
			Obj_Name=string.Empty;
			Ray ray=UI_Cam.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out H))
			{
				Obj_Name=H.collider.name;

				// Target_Pos is set to the same x later in this frame by the held-button block, so
				// a new drag starts with almost no gap.
				Current_Pos=Input.mousePosition.x;
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			Ray ray=UI_Cam.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out H))
			{
				if((H.collider.name=="Button_Right") && (Obj_Name=="Button_Right"))
				{
					Play_Normal_Beep();
					Animate_Doors=1;
					Door_Dir="open";

					if(Allow==0)
					{
						// Forward wraps 10 to 1; the left button wraps 1 to 10.
						if(Current_Bike<=9)
						{
							Current_Bike++;
						}
						else
						{
							Current_Bike=1;
						}
					}
					// Set even when Allow was already 1, so taps during a swap only re-trigger
					// door opening with the same bike.
					Allow=1;

					// Written on every arrow tap, including taps ignored mid-swap, which rewrite
					// the unchanged value.
					PlayerPrefs.SetInt("Selected_Bike",Current_Bike-1);
					PlayerPrefs.Save();
				}
				else if((H.collider.name=="Button_Left") && (Obj_Name=="Button_Left"))
				{
					Play_Normal_Beep();
					Animate_Doors=1;
					Door_Dir="open";

					if(Allow==0)
					{
						if(Current_Bike>1)
						{
							Current_Bike--;
						}
						else
						{
							Current_Bike=10;
						}
					}
					Allow=1;

					PlayerPrefs.SetInt("Selected_Bike",Current_Bike-1);
					PlayerPrefs.Save();
				}
				else if((H.collider.name=="Button_Back") && (Obj_Name=="Button_Back"))
				{
					Play_Heavy_Beep();
					Loading_Object.SetActive(true);
					Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(1);
				}
				else if((H.collider.name=="Button_Start_Race") && (Obj_Name=="Button_Start_Race"))
				{
					UI_Cam.camera.aspect=Camera.main.camera.aspect;
					Load_Track();
				}
				else if((H.collider.name=="Lock_Collider") && (Obj_Name=="Lock_Collider"))
				{
					Obj_IAP.SetActive(true);
				}
			}
		}

		// Target_Pos follows the pointer only while the ray hits a collider, so dragging off every
		// collider freezes it.
		if(Input.GetMouseButton(0))
		{
			Ray ray=UI_Cam.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out H))
			{
				Target_Pos=Input.mousePosition.x;
			}
		}
		
		if(Allow==1)
		{
			if(dir=="down")
			{
				if(Platform.localPosition.y>Pos_Down)
				{
					Platform.localPosition=new Vector3(rotor_x,Platform.localPosition.y-Animate_Speed*Time.deltaTime,rotor_z);
				}
				else
				{
					// At the bottom, the door animation is re-armed, the selected bike alone is
					// made active, the TV and config panel are updated, and Lift_Up is scheduled.
					// These steps repeat each frame until Lift_Up switches dir to "up".
					Animate_Doors=1;

					for(i=0; i<Bikes.Count; i++)
					{
						Bikes[i].SetActive(false);
					}

					Bikes[(Current_Bike-1)].SetActive(true);

					TV.renderer.material.mainTexture=Bike_Tex[Current_Bike-1];

					Invoke("Lift_Up", 0.6f);

					// Snapping the smoothed pointer to its target makes Manual_Speed recompute as
					// zero once idle, so the platform returns to auto-spin.
					Current_Pos=Target_Pos;

					BConfig.Selected_Bike=(Current_Bike-1);
					
					BConfig.Set_Config_UI();
				}
			}
			else if(dir=="up")
			{
				if(Platform.localPosition.y<Pos_Up)
				{
					Platform.localPosition=new Vector3(rotor_x,Platform.localPosition.y+Animate_Speed*Time.deltaTime,rotor_z);
				}
				else
				{
					dir="stable";
				}
			}
			else if(dir=="stable")
			{
				if(Platform.localPosition.y>Pos_Idle)
				{
					// Settles from Pos_Up down to Pos_Idle at a fixed 0.6 units per second, then
					// snaps exactly onto Pos_Idle.
					Platform.localPosition=new Vector3(rotor_x,Platform.localPosition.y-0.6f*Time.deltaTime,rotor_z);
				}
				else
				{
					Platform.localPosition=new Vector3(rotor_x,Pos_Idle,rotor_z);

					// Door_Dir becomes "close" at once; the delayed Close_Doors call only repeats
					// that value.
					Invoke("Close_Doors",0.6f);
					Door_Dir="close";
				}
			}

			if(Animate_Doors==1)
			{
				if(Door_Dir=="close")
				{
					// Closing moves door 1 from 5.4 down toward 4.4 and door 2 the mirror way;
					// when door 1 reaches 4.4, both snap shut and the sequence returns to idle
					// with Allow at 0.
					if(Door_1.localPosition.x>4.4f)
					{
						Door_1_X-=Door_Speed*Time.deltaTime;

						Door_1.localPosition=new Vector3(Door_1_X,Door_1_Y,Door_1_Z);

						Door_2_X+=Door_Speed*Time.deltaTime;

						Door_2.localPosition=new Vector3(Door_2_X,Door_2_Y,Door_2_Z);

						if(Door_1.localPosition.x<=4.4f)
						{
							Door_1_X=4.4f;

							Door_1.localPosition=new Vector3(Door_1_X,Door_1_Y,Door_1_Z);

							Door_2_X=-3.1f;

							Door_2.localPosition=new Vector3(Door_2_X,Door_2_Y,Door_2_Z);

							dir="no action";
							Animate_Doors=0;
							Allow=0;
							// Stale Close_Doors calls from the idle frames would abort the next swap.
							CancelInvoke("Close_Doors");
						}
					}
				}

				if(Door_Dir=="open")
				{
					// Opening moves the doors apart at Door_Speed units per second until door 1
					// reaches 5.4, then snaps them open and starts the platform down; with a
					// Door_Speed of 2, this takes about half a second.
					if(Door_1.localPosition.x<5.4f)
					{
						Door_1_X+=Door_Speed*Time.deltaTime;
						
						Door_1.localPosition=new Vector3(Door_1_X,Door_1_Y,Door_1_Z);
						
						Door_2_X-=Door_Speed*Time.deltaTime;
						
						Door_2.localPosition=new Vector3(Door_2_X,Door_2_Y,Door_2_Z);

						if(Door_1.localPosition.x>=5.4f)
						{
							Door_1_X=5.4f;
							
							Door_1.localPosition=new Vector3(Door_1_X,Door_1_Y,Door_1_Z);
							
							Door_2_X=-4.1f;
							
							Door_2.localPosition=new Vector3(Door_2_X,Door_2_Y,Door_2_Z);

							dir="down";
							Animate_Doors=0;
						}
					}
				}
			}
		}
		
		if(Allow==0)
		{
			// Gaps under one pixel count as no drag, so the platform auto-spins at Rotate_Speed
			// degrees per second.
			if(Manual_Speed<1.0f && Manual_Speed>-1.0f)
			{
				Rotate_Angle=Platform.localEulerAngles.y;
				
				Rotate_Angle+=Rotate_Speed*Time.deltaTime;
				
				Platform.localEulerAngles=new Vector3(0,Rotate_Angle,0);
			}
			else
			{
				New_Y=Platform.localEulerAngles.y;
				
				// A drag turns the platform by the gap divided by 20 degrees per frame, against
				// the drag sign; a 100-pixel gap turns it back 5 degrees.
				New_Y-=Manual_Speed/20;
				
				Platform.localEulerAngles=new Vector3(0,New_Y,0);
			}
			
			// Current_Pos closes about deltaTime*2 of the remaining gap each frame, so after
			// release the gap decays below one pixel and auto-spin resumes. Manual_Speed is
			// computed after the rotation, so each frame turns by the previous frame's gap.
			Current_Pos=Mathf.Lerp(Current_Pos,Target_Pos,Time.deltaTime*2);
			Manual_Speed=Target_Pos-Current_Pos;
		}
	}
	
	public void Lift_Up()
	{
		dir="up";
	}
	
	public void Close_Doors()
	{
		Door_Dir="close";
	}

	/// <summary>
	/// Maps Selected_Track values 1 to 15 to a Show_Loading_Screen argument; any other value,
	/// including 0 for a missing key, activates the loading object without calling it.
	/// </summary>
	void Load_Track()
	{
		Play_Heavy_Beep();

		Loading_Object.SetActive(true);

		if(PlayerPrefs.GetInt("Selected_Track")==1)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(4);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==2)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(6);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==3)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(5);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==4)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(8);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==5)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(11);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==6)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(12);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==7)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(10);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==8)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(9);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==9)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(7);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==10)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(13);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==11)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(14);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==12)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(15);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==13)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(16);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==14)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(17);
		}
		else if(PlayerPrefs.GetInt("Selected_Track")==15)
		{
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(18);
		}
	}

	/// <summary>
	/// Restarts the clip from its start if it is already playing, so rapid taps each get a beep;
	/// stays silent unless Sound_Status is 1.
	/// </summary>
	void Play_Normal_Beep()
	{
		if(Sound_Status==1)
		{
			if(Audio_Beep_Normal.audio.isPlaying)
			{
				Audio_Beep_Normal.audio.Stop();
				Audio_Beep_Normal.audio.Play();
			}
			else
			{
				Audio_Beep_Normal.audio.Play();
			}
		}
	}

	/// <summary>
	/// Same pattern for the heavy clip, which is used for back, escape and race taps.
	/// </summary>
	void Play_Heavy_Beep()
	{
		if(Sound_Status==1)
		{
			if(Audio_Beep_Heavy.audio.isPlaying)
			{
				Audio_Beep_Heavy.audio.Stop();
				Audio_Beep_Heavy.audio.Play();
			}
			else
			{
				Audio_Beep_Heavy.audio.Play();
			}
		}
	}
}
