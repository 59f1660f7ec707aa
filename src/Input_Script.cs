/*
 * Handles clicks on the 3D main menu. Each left click casts a ray from the camera tagged
 * Camera_UI, and the name of the collider it hits picks the action. Current_Menu records which
 * screen is showing; Button_Previous, Button_Next and Escape use it to choose the transition back
 * or forward, and Single_Player leads on to Track_Selection_2. The transitions are separate
 * components on this object. Awake disables them and clicks enable them, or the loading screen
 * opens for a chosen mode. Most handled clicks also remove the ad banner, set IsTransition and
 * spawn Sound_Heavy at the main camera.
 */
using UnityEngine;

public class Input_Script : MonoBehaviour 
{
	RaycastHit H;
	Ray R;
	public GameObject Obj_Settings,Obj_Main_Menu,Obj_Event_Selection,Obj_Track_Selection,Obj_Profile,Obj_Info,BG_Group_Main_Menu,BG_Group_Single_Player,BG_Group_Multiplayer,BG_Group_Profile,BG_Group_Tutorials,Plane_Single_Player,Plane_Multi_Player,Plane_Profile,Plane_Settings,Plane_Tutorials,Border_Glow,Loading_Object,Button_Back,Button_Next,Tips;
	public Transform Pos_Obj_Left_Out,Pos_Obj_Left,Pos_Obj_Middle,Pos_Obj_Right,Pos_Obj_Right_Out;
	GameObject Cam_UI;
	[HideInInspector]
	public bool IsTransition;
	[HideInInspector]
	public int Selected_Track,Selected_Event;
	/// <summary>
	/// Holds Main_Menu, Single_Player, Multi_Player, Settings, Profile, Tutorials or
	/// Track_Selection_2; the back and next branches compare against these exact strings.
	/// </summary>
	string Current_Menu;
	public GameObject Sound_Heavy,Sound_Light,Info_Next,Obj_IAP,Extra_Tracks;
	void Awake()
	{
		Cam_UI = GameObject.FindWithTag ("Camera_UI");
		// Every component named here must be on this GameObject; all start disabled so none runs
		// until a click turns it on.
		gameObject.GetComponent<Transition_Flip_Forward>().enabled = false;
		gameObject.GetComponent<Transition_Flip_Backward>().enabled = false;
		gameObject.GetComponent<Transition_Cube_Forward>().enabled = false;
		gameObject.GetComponent<Transition_Cube_Backward>().enabled = false;
		gameObject.GetComponent<Transition_Settings>().enabled = false;
		gameObject.GetComponent<Transition_Switch_Forward>().enabled = false;
		gameObject.GetComponent<Transition_Switch_Backward>().enabled = false;
		gameObject.GetComponent<Transition_Cube_Forward_2>().enabled = false;
		gameObject.GetComponent<Transition_Cube_Backward_2>().enabled = false;
		gameObject.GetComponent<Settings_Input>().enabled = false;
		gameObject.GetComponent<Extra_Elements_Fade_Out>().enabled = false;
		gameObject.GetComponent<Extra_Elements_Fade_In>().enabled = false;
		Current_Menu = "Main_Menu";
		Loading_Object.SetActive (false);
		Border_Glow.SetActive (false);
		Info_Next.SetActive (false);
		// Starts polling for an interstitial ad as the menu opens.
		Show_Iterstial ();
	}
	void Start () 
	{
		// The settings panel is parked at y = 100 until Transition_Settings pulls it down;
		// Obj_Info is parked at the same height below.
		Obj_Settings.transform.position = new Vector3 (0, 100, Obj_Settings.transform.position.z);
		Obj_Main_Menu.SetActive (true);
		Obj_Event_Selection.SetActive (false);
		Obj_Settings.SetActive (false);
		Obj_Track_Selection.SetActive (false);
		Obj_Profile.SetActive (false);
		Obj_Info.SetActive (false);
		BG_Group_Main_Menu.SetActive (true);
		BG_Group_Single_Player.SetActive (false);
		BG_Group_Multiplayer.SetActive (false);
		BG_Group_Profile.SetActive (false);
		BG_Group_Tutorials.SetActive (false);
		// The slot markers copy the plane positions at start, and the two outer slots sit 40 units
		// beyond the side ones; for example, a left slot at x = -12 puts Left_Out at x = -52.
		Pos_Obj_Left.position = Plane_Single_Player.transform.position;
		Pos_Obj_Middle.position = Plane_Settings.transform.position;
		Pos_Obj_Right.position = Plane_Tutorials.transform.position;
		Pos_Obj_Left_Out.position = new Vector3(Pos_Obj_Left.position.x - 40,Pos_Obj_Left.position.y,Pos_Obj_Left.position.z);
		Pos_Obj_Right_Out.position = new Vector3(Pos_Obj_Right.position.x + 40,Pos_Obj_Right.position.y,Pos_Obj_Right.position.z);
		Obj_Info.transform.position = new Vector3 (0, 100, 83.6f);
		Button_Back.SetActive (false);
		Button_Next.SetActive (false);
	}
	void Show_Iterstial()
	{
		if (AdMobAndroid.isInterstitalReady ()) 
		{
			AdMobAndroid.displayInterstital ();
		} 
		else 
		{
			// Invoke by name checks again every 0.3 s until an interstitial is ready, then shows
			// it once.
			Invoke("Show_Iterstial",0.3f);
		}	
	}
	void Update () 
	{
		// Only the frame the button goes down is handled, so holding the button does not repeat an
		// action.
		if (Input.GetKeyDown (KeyCode.Mouse0)) 
		{
			R = Cam_UI.camera.ScreenPointToRay (Input.mousePosition);
			// Clicks that hit no collider do nothing; because branches match collider names,
			// renaming a menu object disconnects its button.
			if (Physics.Raycast (R, out H)) 
			{
				if (H.collider.name == "BG_Single_Player")
				{
					Current_Menu = "Single_Player";
					gameObject.GetComponent<Transition_Flip_Forward>().enabled = true;
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				} 
				else if (H.collider.name == "BG_Multi_Player")
				{
					Current_Menu = "Multi_Player";
					gameObject.GetComponent<Transition_Cube_Forward>().enabled = true;
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
					print ("Multiplayer_Selected");
				} 
				else if (H.collider.name == "BG_Settings") 
				{
					Current_Menu = "Settings";
					// Settings opens through a method call rather than by enabling a transition
					// component.
					gameObject.GetComponent<Transition_Settings> ().Settings_Pull_Down ();
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				}
				else if (H.collider.name == "BG_Profile")
				{
					Current_Menu = "Profile";
					gameObject.GetComponent<Transition_Switch_Forward>().enabled = true;
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				}
				else if (H.collider.name == "BG_Tutorials") 
				{
					// Tutorials skips the menu transitions: it saves a fixed event, bike and track
					// to PlayerPrefs and shows loading screen mode 4.
					Current_Menu = "Tutorials";
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Tips.SetActive(false);
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
					PlayerPrefs.SetInt ("Selected_Event",6);
					PlayerPrefs.SetInt ("Selected_Bike",0);	
					PlayerPrefs.SetInt ("Selected_Track",1);
					PlayerPrefs.Save ();	
					Loading_Object.SetActive (true);
					Loading_Object.GetComponent<Loading_Screen> ().Show_Loading_Screen (4);
				} 
				else if (H.collider.name == "Button_Previous" || Input.GetKeyDown (KeyCode.Escape))
				{
					Border_Glow.SetActive (false);
					// The glow border is hidden and taken off its parent whenever the menu moves
					// back.
					Border_Glow.transform.parent = null;
					if(Current_Menu == "Single_Player")
					{						
						gameObject.GetComponent<Transition_Flip_Backward>().enabled = true;
						Obj_Event_Selection.GetComponent<Event_Selection> ().Disable_Details ();
					} 
					else if (Current_Menu == "Multi_Player")
					{
						gameObject.GetComponent<Transition_Cube_Backward>().enabled = true;
						Obj_Track_Selection.GetComponent<Track_Selection> ().Disable_Details ();
					}
					else if (Current_Menu == "Settings")
					{
						gameObject.GetComponent<Transition_Settings> ().Settings_Send_Up ();
					}
					else if (Current_Menu == "Track_Selection_2")
					{
						Current_Menu = "Single_Player";
						gameObject.GetComponent<Transition_Cube_Backward_2>().enabled = true;
						Obj_Track_Selection.GetComponent<Track_Selection> ().Disable_Details ();
					}
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Info_Next.SetActive(false);
					Button_Next.GetComponent<BoxCollider>().enabled = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				} 
				else if (H.collider.name == "Button_Next")
				{
					Border_Glow.SetActive (false);
					Border_Glow.transform.parent = null;
					if(Current_Menu == "Single_Player")
					{
						// Next from Single_Player moves to the second track step; Next from
						// Multi_Player or Track_Selection_2 closes both detail panels and shows
						// loading screen mode 3.
						Current_Menu = "Track_Selection_2";
						gameObject.GetComponent<Transition_Cube_Forward_2>().enabled = true;
						Obj_Event_Selection.GetComponent<Event_Selection>().Disable_Details ();
					} 
					else if (Current_Menu == "Multi_Player")
					{
						Tips.SetActive(false);
						Obj_Track_Selection.GetComponent<Track_Selection>().Disable_Details ();
						Obj_Event_Selection.GetComponent<Event_Selection>().Disable_Details ();
						Loading_Object.SetActive (true);
						Loading_Object.GetComponent<Loading_Screen> ().Show_Loading_Screen (3);
					} 
					else if (Current_Menu == "Track_Selection_2")
					{
						Tips.SetActive(false);
						Obj_Track_Selection.GetComponent<Track_Selection>().Disable_Details ();
						Obj_Event_Selection.GetComponent<Event_Selection>().Disable_Details ();
						Loading_Object.SetActive (true);
						Loading_Object.GetComponent<Loading_Screen> ().Show_Loading_Screen (3);
					}
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				}
				else if(H.collider.name == "Button_Info")
				{
					// Info opens through Transition_Info without changing Current_Menu.
					gameObject.GetComponent<Transition_Info>().enabled = true;
					AdMobAndroid.destroyBanner ();
					IsTransition = true;
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				}
				else if(H.collider.name == "Button_Exit")
				{	
					// Unlike the other buttons, Exit neither removes the banner nor sets
					// IsTransition.
					gameObject.GetComponent<Exit_Script>().enabled = true;
					gameObject.GetComponent<Exit_Script>().Enable_Exit_Menu();
					Instantiate(Sound_Heavy,Camera.main.transform.position,Quaternion.identity);
				}
				
			}
		}
	}
}
