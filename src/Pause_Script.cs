/*
 * Drives the in-race pause menu: Awake restores the saved sound, music and control choices into
 * Global_Status and the menu buttons, and Start applies the control layout to the bike, hides the
 * menu and disables this script. While the script is enabled again, Update closes the menu on
 * Escape, highlights a button on press and acts on release, finding buttons by raycasts from the
 * UI camera matched on collider name. Resuming restores time scale, the bike's pause flag, audio
 * mutes and the mini-map camera, then disables the script again. Each toggle writes straight back
 * to PlayerPrefs.
 */
using UnityEngine;

public class Pause_Script : MonoBehaviour {
	
	//Private accessed objects
	
	private Bike_Control BScript; //to control the bike scripts
	private Ray R; //for touch
	private RaycastHit H; //for touch
	private GameObject UI_Cam; //ui camera
	private GameObject Pause_Menu; //pause menu object

	/// <summary>
	/// 1 means on and 0 off. It is loaded from PlayerPrefs with a default of 1, and the toggles
	/// keep it equal to the stored value.
	/// </summary>
	private int Sound_Status;
	/// <summary>
	/// Same encoding as Sound_Status, for the background music.
	/// </summary>
	private int Music_Status;
	
	
	//Public accessed objects

	public int Input_Type;
	
	private Global_Status  Global_Script;

	public GameObject Brake_1;
	public GameObject Brake_2;

	public GameObject Button_Resume; //resume
	public GameObject Button_Retry; //Retry level 
	public GameObject Button_Main_Menu; // Go to main menu

	public GameObject Button_Sound; // Sound button
	public GameObject Button_Music; //Music button
	public GameObject Button_Touch; //Touch Controls
	public GameObject Button_Tilt; // Tilt Controls

	//Textures
	public Texture Tex_Resume_Normal;
	public Texture Tex_Resume_Highlight;
	
	public Texture Tex_Retry_Normal;
	public Texture Tex_Retry_Highlight;
	
	public Texture Tex_Main_Menu_Normal;
	public Texture Tex_Main_Menu_Highlight;

	public Texture Tex_Music_ON;
	public Texture Tex_Music_OFF;

	public Texture Tex_Sound_ON;
	public Texture Tex_Sound_OFF;

	public Texture Tex_Tilt_ON;
	public Texture Tex_Tilt_OFF;

	public Texture Tex_Touch_ON;
	public Texture Tex_Touch_OFF;

	public GameObject Arrow_Left;
	public GameObject Arrow_Right;

	private GameObject Loading_Object;

	private GameObject Audio_Beep_Normal;
	private GameObject Audio_Beep_Heavy;

	private int i;
	
	/// <summary>
	/// Copied from Global_Script one second after Start; until then it is 0, and the AI mute loops
	/// on resume do nothing.
	/// </summary>
	private int Max_AI;

	//Functions

			

	void Awake()
	{
		
		// The beep methods use these objects' AudioSource directly, so the scene needs objects
		// with exactly these names.
		Audio_Beep_Normal=GameObject.Find("FX_Normal");
		Audio_Beep_Heavy=GameObject.Find("FX_Heavy");

		Pause_Menu=GameObject.Find("Pause_Menu"); //Finding the Pause menu 
		UI_Cam=GameObject.FindWithTag("Camera_UI"); //accessing Camera UI
		// Global_Status is taken from the main camera, and every later use of shared race state in
		// this script goes through this reference.
		Global_Script = Camera.main.GetComponent<Global_Status> (); //accessing the Global_Status script
		Input_Type=PlayerPrefs.GetInt("Input_Type",0); //selecting Input Type

		Sound_Status=PlayerPrefs.GetInt("Sound_Status",1); //The Sound Status
		Music_Status=PlayerPrefs.GetInt("Music_Status",1); //The Music Status

		// Only 0 counts as off here, so a never-saved preference, which defaults to 1, starts with
		// sound on and the ON texture shown.
		if(Sound_Status==0)
		{
			Global_Script.Sound_Status=false;
			Button_Sound.renderer.material.mainTexture=Tex_Sound_OFF;
		}
		else
		{
			Global_Script.Sound_Status=true;
			Button_Sound.renderer.material.mainTexture=Tex_Sound_ON;
		}

		if(Music_Status==0)
		{
			Global_Script.Music_Status=false;
			Button_Music.renderer.material.mainTexture=Tex_Music_OFF;
		}
		else
		{
			Global_Script.Music_Status=true;
			Button_Music.renderer.material.mainTexture=Tex_Music_ON;
		}
	}
	
	void Start () 
	{
		
		Loading_Object = Global_Script.Loading_Object;
		// Player_Bike must already be set on Global_Status when Start runs. BScript stays bound to
		// that bike even if Player_Bike is replaced later.
		BScript = Global_Script.Player_Bike.GetComponent<Bike_Control>(); //Bike Control Script
		

		//Auto updates 
		if(Input_Type==0) //tilt
		{
			// Tilt (0) hides the steering arrows and shows Brake_1. Any other value takes the
			// touch layout.
			BScript.Input_Type=0; // input type as tilt
			Arrow_Left.SetActive(false);
			Arrow_Right.SetActive(false);
			Brake_1.SetActive(true);
			Brake_2.SetActive(false);
			Button_Touch.renderer.material.mainTexture=Tex_Touch_OFF;
			Button_Tilt.renderer.material.mainTexture=Tex_Tilt_ON;

				
		}
		else
		{
			// For example, a stored 1 lands here, showing both arrows and Brake_2.
			BScript.Input_Type=1;
			Arrow_Left.SetActive(true); //active
			Arrow_Right.SetActive(true); // active
			Brake_1.SetActive(false);
			Brake_2.SetActive(true);
			Button_Touch.renderer.material.mainTexture=Tex_Touch_ON;
			Button_Tilt.renderer.material.mainTexture=Tex_Tilt_OFF;
			
		}
		

		
		// Overwrites the value set in the branch with the raw saved one. For the 0 and 1 this
		// script stores, the two agree.
		BScript.Input_Type=Input_Type;
		Global_Script.Input_Type=Input_Type;

		//Default Settings
		Pause_Menu.SetActive(false);
		// With the script disabled, Update and all menu input stay off until the script is enabled
		// again to pause.
		gameObject.GetComponent<Pause_Script>().enabled= false;


		// Max_AI stays 0 until this delayed call copies it, one second after Start.
		Invoke ("Calculate_AI", 1);
	
	}

	void Calculate_AI()
	{

		Max_AI = Global_Script.Max_AI;

	}


	
	void Update () {

		// Escape acts as Resume, but it sets only the player's bike audio and leaves AI bike audio
		// as it is.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
		
					Global_Script.Mini_Map_Cam.GetComponent<Camera>().enabled=true;
		
					if(Sound_Status==1)
						Global_Script.Player_Bike.audio.mute=false;
					else
						Global_Script.Player_Bike.audio.mute=true;
				
					Play_Heavy_Beep();

					Button_Resume.renderer.material.mainTexture=Tex_Resume_Normal;
					Time.timeScale=1;// forcing to 1
					BScript.IsPaused=false; //setting the value
					Pause_Menu.SetActive(false);
										
					gameObject.GetComponent<Pause_Script>().enabled=false;
		
		}

		// A press only swaps in a highlight texture. The action happens on release, and that path
		// also restores the normal texture.
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{	
			Ray R = UI_Cam.camera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(R,out H))
			{
				
				if(H.collider.name=="Button_Resume") // Resume
				{
				
					Button_Resume.renderer.material.mainTexture=Tex_Resume_Highlight;
					
				}
				
				
				else if(H.collider.name=="Button_Rtry") //Retry
				{
				
					// The retry collider is matched by the name Button_Rtry, while Button_Retry is
					// only the object whose texture changes.
					Button_Retry.renderer.material.mainTexture=Tex_Retry_Highlight;
					
				}
				
				else if(H.collider.name=="Button_Main_Menu") // Main menu
				{
				
					Button_Main_Menu.renderer.material.mainTexture=Tex_Main_Menu_Highlight;
					
				}

		}
		
		}
		
		if(Input.GetKeyUp(KeyCode.Mouse0)) //Input processing button
		{
			
			
			
			
	
			Ray R = UI_Cam.camera.ScreenPointToRay(Input.mousePosition);
			
			// Press and release are handled separately, so the action depends only on the collider
			// under the release point.
			if(Physics.Raycast(R,out H))
			{
				
				if(H.collider.name=="Button_Resume") // Resume
				{
					
						Global_Script.Mini_Map_Cam.camera.enabled=true;

					if(Sound_Status==1)
					{
						Global_Script.Player_Bike.audio.mute=false;
						// Only the first Max_AI entries of AI_Bikes are touched.
						for(i=0;i<Max_AI;i++)
						{
							Global_Script.AI_Bikes[i].audio.mute=false;
						}
					}
					else
					{
						Global_Script.Player_Bike.audio.mute=true;
						
						for(i=0;i<Max_AI;i++)
						{
							Global_Script.AI_Bikes[i].audio.mute=true;
						}
					}
					
					Play_Heavy_Beep();

					Button_Resume.renderer.material.mainTexture=Tex_Resume_Normal;
					Time.timeScale=1;// forcing to 1
					BScript.IsPaused=false; //setting the value
					Pause_Menu.SetActive(false);
					
					gameObject.GetComponent<Pause_Script>().enabled=false;
					// Clears the pause flag again on the current Player_Bike, which may no longer
					// be the bike BScript was taken from at Start.
					Global_Script.Player_Bike.GetComponent<Bike_Control>().IsPaused=false;
					AdMobAndroid.destroyBanner();
					

				}
				
				
				else if(H.collider.name=="Button_Rtry") //Retry
				{
					UI_Cam.camera.aspect = Global_Script.camera.aspect ; // ui cam aspect same as player cam aspect

					Play_Heavy_Beep();
					// Time.timeScale is global and survives a scene load, so it is reset before
					// loading; otherwise the reloaded level would start frozen and the spinner,
					// which turns on Time.time, would not move.
					Time.timeScale=1; //time is 1
				
					// The loading object is activated before Show_Loading_Screen, because a
					// coroutine cannot be started on an inactive object.
					Loading_Object.SetActive(true);
				
					Button_Retry.renderer.material.mainTexture=Tex_Retry_Normal;
					// Application.loadedLevel is the current scene's build index, so Retry reloads
					// this race from the start.
					Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(Application.loadedLevel); 
					
				}
				
				else if(H.collider.name=="Button_Main_Menu") // Main menu
				{
				
					UI_Cam.camera.aspect = Global_Script.camera.aspect ; // ui cam aspect same as player cam aspect

					Play_Heavy_Beep();
					Time.timeScale=1;

					Button_Main_Menu.renderer.material.mainTexture=Tex_Main_Menu_Normal;
					Loading_Object.SetActive(true);
					// Loads build index 1, with the same timeScale reset and the same
					// activate-then-load order as Retry.
					Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(1); 
					
				}

				else if(H.collider.name=="Button_Sound") // Sound Button
				{
					
					// The beep plays before the toggle, so turning sound on is silent and turning
					// it off still beeps.
					Play_Normal_Beep();

						// The new state is saved at once. Bike audio mutes follow it only when the
						// race is resumed with the Resume button or Escape.
						if(Sound_Status==0)
						{
							Sound_Status=1;
							Global_Script.Sound_Status=true;
							Button_Sound.renderer.material.mainTexture=Tex_Sound_ON;
							PlayerPrefs.SetInt("Sound_Status",1);
							PlayerPrefs.Save();
						}
						else
						{
							Sound_Status=0;
							Global_Script.Sound_Status=false;
							Button_Sound.renderer.material.mainTexture=Tex_Sound_OFF;
							PlayerPrefs.SetInt("Sound_Status",0);
							PlayerPrefs.Save();
						}
				}
				
				else if(H.collider.name=="Button_Music") //music button
				{
					Play_Normal_Beep();
					
					if(Music_Status==0)
					{
						// Music reacts immediately by playing or stopping the AudioSource on the
						// Global_Status object.
						Global_Script.audio.Play();
						Music_Status=1;
						Global_Script.Music_Status=true;
						Button_Music.renderer.material.mainTexture=Tex_Music_ON;
						PlayerPrefs.SetInt("Music_Status",1);
						PlayerPrefs.Save();
					}
					else
					{
						Global_Script.audio.Stop();
						Music_Status=0;
						Global_Script.Music_Status=false;
						Button_Music.renderer.material.mainTexture=Tex_Music_OFF;
						PlayerPrefs.SetInt("Music_Status",0);
						PlayerPrefs.Save();
					}
				}


				else if(H.collider.name=="Button_Controls_BG") //BG button
				{	
					
					Play_Normal_Beep();
					
					// Switching to touch disables Camera_Tilt on the bike and saves input type 1
					// to every holder: this script, the bike, Global_Status and PlayerPrefs.
					if(Input_Type == 0) //tilt
					{
						Global_Script.Player_Bike.GetComponent<Camera_Tilt>().enabled=false;
						Input_Type=1; //touch selected
						Arrow_Left.SetActive(true); //active
						Arrow_Right.SetActive(true); // active
						Brake_1.SetActive(false);
						Brake_2.SetActive(true);
						Button_Touch.renderer.material.mainTexture=Tex_Touch_ON;
						Button_Tilt.renderer.material.mainTexture=Tex_Tilt_OFF;
						Global_Script.Player_Bike.GetComponent<Bike_Control>().Input_Type=1;
						Global_Script.Input_Type=1;
						PlayerPrefs.SetInt("Input_Type",1);
						PlayerPrefs.Save();
						
						// Levels the Global_Status object by zeroing its local rotation and local
						// X position, keeping Y and Z.
						Global_Script.transform.localEulerAngles=new Vector3(0,0,0);
						Global_Script.transform.localPosition=new Vector3(0,Global_Script.transform.localPosition.y,Global_Script.transform.localPosition.z);

					}
					else //touch selected
					{
						
						// Switching back to tilt re-enables Camera_Tilt, and no position or
						// rotation is reset on this path.
						Input_Type=0; // Tilt selected
						
						Arrow_Left.SetActive(false);
						Arrow_Right.SetActive(false);
						Brake_1.SetActive(true);
						Brake_2.SetActive(false);

						Button_Touch.renderer.material.mainTexture=Tex_Touch_OFF;
						Button_Tilt.renderer.material.mainTexture=Tex_Tilt_ON;
						Global_Script.Player_Bike.GetComponent<Camera_Tilt>().enabled=true;
						Global_Script.Player_Bike.GetComponent<Bike_Control>().Input_Type=0;
						Global_Script.Input_Type=0;
						PlayerPrefs.SetInt("Input_Type",0);
						PlayerPrefs.Save();
					
					}
					
				}
				
			}
			
		
		
	}// input manager 
	

	} //Update



	void Play_Normal_Beep()
	{

		// Stays silent unless Sound_Status is exactly 1. A clip that is already playing is stopped
		// and restarted, so quick taps each beep from the start.
		if(Sound_Status==1)
		{	
			if(Audio_Beep_Normal.audio.isPlaying)
			{
				Audio_Beep_Normal.audio.Stop();
				Audio_Beep_Normal.audio.Play();
			}
			else
				Audio_Beep_Normal.audio.Play();
		}
	}


	/// <summary>
	/// Same restart rule as Play_Normal_Beep, for the sound used on resume, retry and main menu.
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
				Audio_Beep_Heavy.audio.Play();

		}
	}



} //Main Class
