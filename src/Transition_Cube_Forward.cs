/*
 * Runs a timed forward transition from the main menu to the track selection screen. Each start
 * sets up the scene and then runs a chain of Invoke calls, where each step ends one animation
 * phase and starts the next by switching a bool that Update checks every frame. The menu items
 * gather, slide off to the left, a background cube turns on Pivot, and then the track items slide
 * in to the middle before spreading back to the x positions recorded in Awake. While the chain
 * runs, the input, fade and scroll components are switched off, and fade and scroll are handed
 * over to the multiplayer background planes. Post_Process turns them back on and disables this
 * component.
 */
using UnityEngine;

public class Transition_Cube_Forward : MonoBehaviour {

	public Transform Pivot;

	public GameObject Object_Main_Menu;
	public GameObject Object_Track_Selection;

	public GameObject BG_Group_Main_Menu;
	public GameObject BG_Group_Multi_Player;
	public GameObject BG_Multiplayer_1;
	public GameObject BG_Multiplayer_2;

	public Transform	Menu_1;
	public Transform 	Menu_2;
	public Transform 	Menu_3;
	public Transform 	Menu_4;
	public Transform 	Menu_5;

	public Transform 	Track_1;
	public Transform 	Track_2;
	public Transform 	Track_3;
	public Transform 	Track_4;
	public Transform 	Track_5;
	public Transform 	Track_6;
	public Transform 	Track_7;
	public Transform 	Track_8;
	public Transform 	Track_9;
	public Transform 	Track_10;

	public float	Speed_Menus_Together;
	public float	Speed_Menus_Hide;

	public float 	Speed_BG_Cube;

	public float 	Speed_Menus_Enter;
	public float 	Speed_Menus_Saperate;

	private bool	Animate_Menus_Together;
	private bool	Animate_Menus_Hide;
	private bool	Animate_Cube_Transition;
	private bool	Animate_Menus_Enter;
	private bool	Animate_Menus_Saperate;

	private Vector3 	Pos_Current_1;
	private Vector3 	Pos_Current_2;
	private Vector3 	Pos_Current_3;
	private Vector3 	Pos_Current_4;
	private Vector3 	Pos_Current_5;
	private Vector3 	Pos_Current_6;
	private Vector3 	Pos_Current_7;
	private Vector3 	Pos_Current_8;
	private Vector3 	Pos_Current_9;
	private Vector3 	Pos_Current_10;

	private Vector3 	Current_Rotation;
	/// <summary>
	/// The y angle in degrees that Pivot turns to. Pivot.eulerAngles reports y in the range 0 to
	/// 360, so a pivot that starts at 0 turns by +90.
	/// </summary>
	private float 		Target_Rotation = 90.0f;

	private float 		Pos_Menus_Off_Screen;
	private float		Pos_Menus_Together;
	private float		Pos_Menus_Enter;
	private float 		Pos_Menus_Prepare;

	/// <summary>
	/// The x positions the track items return to in the spread phase. They are read once, in Awake.
	/// </summary>
	private float 		Target_Track_Pos_1;
	private float 		Target_Track_Pos_2;
	private float 		Target_Track_Pos_3;
	private float 		Target_Track_Pos_4;
	private float 		Target_Track_Pos_5;
	private float 		Target_Track_Pos_6;
	private float 		Target_Track_Pos_7;
	private float 		Target_Track_Pos_8;
	private float 		Target_Track_Pos_9;
	private float 		Target_Track_Pos_10;

	private Main_Menu_BGs_Fade	MBF;
	private Main_Menu_BG_Scroll	MBS;

	private Input_Script		IS;

	public	GameObject Text_Target;


	void Awake () {

		MBF		= gameObject.GetComponent<Main_Menu_BGs_Fade>();
		MBS 	= gameObject.GetComponent<Main_Menu_BG_Scroll>();

		IS 		= gameObject.GetComponent<Input_Script>();
		

		// These are read here, before Set_Necessary_Values moves the tracks off-screen. Read after
		// that, the spread phase would end at the off-screen x.
		Target_Track_Pos_1 = Track_1.position.x;
		Target_Track_Pos_2 = Track_2.position.x;
		Target_Track_Pos_3 = Track_3.position.x;
		Target_Track_Pos_4 = Track_4.position.x;
		Target_Track_Pos_5 = Track_5.position.x;
		Target_Track_Pos_6 = Track_6.position.x;
		Target_Track_Pos_7 = Track_7.position.x;
		Target_Track_Pos_8 = Track_8.position.x;
		Target_Track_Pos_9 = Track_9.position.x;
		Target_Track_Pos_10 = Track_10.position.x;

		// The component stays off until something enables it. Enabling it runs OnEnable, which
		// starts the transition and lets Update animate.
		enabled = false;
	}

	/// <summary>
	/// The local x that Text_Target eases toward, and the rate of that easing.
	/// </summary>
	private float Pos_Right		= -50.0f;
	private float Speed_Text_Right = 3.0f;
	private Vector3 New_Text_Pos_2;
	private bool Allow_Right;
	void Update () {

		// Allow_Right is cleared only when the next transition starts, so the text keeps easing
		// toward x = -50 in local space for as long as Update runs.
		if(Allow_Right)
		{
			New_Text_Pos_2 = Text_Target.transform.localPosition;
			// Lerp with speed times deltaTime closes a fixed share of the remaining gap each
			// frame. At speed 3 and a frame of 1/60 s that share is 0.05, so text at x = 0 moves
			// to -2.5 on the first frame, and the steps get smaller as it nears -50.
			New_Text_Pos_2.x = Mathf.Lerp (New_Text_Pos_2.x, Pos_Right, Speed_Text_Right * Time.deltaTime);
			Text_Target.transform.localPosition = New_Text_Pos_2;
		}

		if(Animate_Menus_Together)
		{
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			// All five menu items ease toward the same middle x, so they stack on top of each
			// other. If speed times deltaTime reaches 1, Lerp clamps and they snap to the target
			// in a single frame.
			Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);

			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
		}

		if(Animate_Menus_Hide)
		{
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			// The hide phase uses the Speed_Menus_Together rate and eases toward the left
			// off-screen x that was read from IS.
			Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);

			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
		}

		if(Animate_Cube_Transition)
		{
			// The y angle steps toward 90 by Speed_BG_Cube degrees a frame at the game's 60 fps,
			// scaled by the frame's time. At 2 that is 0.75 s from 0 at any frame rate, and the
			// turn stops short if the 0.8 s phase ends first.
			Current_Rotation = Pivot.eulerAngles;

			Current_Rotation.y = Mathf.MoveTowards(Current_Rotation.y, Target_Rotation, Speed_BG_Cube * 60 * Time.deltaTime);

			Pivot.eulerAngles = Current_Rotation;
		}

		if(Animate_Menus_Enter)
		{
			Pos_Current_1 = Track_1.position;
			Pos_Current_2 = Track_2.position;
			Pos_Current_3 = Track_3.position;
			Pos_Current_4 = Track_4.position;
			Pos_Current_5 = Track_5.position;
			Pos_Current_6 = Track_6.position;
			Pos_Current_7 = Track_7.position;
			Pos_Current_8 = Track_8.position;
			Pos_Current_9 = Track_9.position;
			Pos_Current_10 = Track_10.position;

			// The tracks start at the left off-screen x set in Set_Necessary_Values, and all of
			// them converge on the middle x.
			Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_6.x = Mathf.Lerp (Pos_Current_6.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_7.x = Mathf.Lerp (Pos_Current_7.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_8.x = Mathf.Lerp (Pos_Current_8.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_9.x = Mathf.Lerp (Pos_Current_9.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_10.x = Mathf.Lerp (Pos_Current_10.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);

			Track_1.position = Pos_Current_1;
			Track_2.position = Pos_Current_2;
			Track_3.position = Pos_Current_3;
			Track_4.position = Pos_Current_4;
			Track_5.position = Pos_Current_5;
			Track_6.position = Pos_Current_6;
			Track_7.position = Pos_Current_7;
			Track_8.position = Pos_Current_8;
			Track_9.position = Pos_Current_9;
			Track_10.position = Pos_Current_10;
		}

		if(Animate_Menus_Saperate)
		{
			Pos_Current_1 = Track_1.position;
			Pos_Current_2 = Track_2.position;
			Pos_Current_3 = Track_3.position;
			Pos_Current_4 = Track_4.position;
			Pos_Current_5 = Track_5.position;
			Pos_Current_6 = Track_6.position;
			Pos_Current_7 = Track_7.position;
			Pos_Current_8 = Track_8.position;
			Pos_Current_9 = Track_9.position;
			Pos_Current_10 = Track_10.position;

			// Each track eases from the middle back to its own x from Awake. Because Lerp only
			// closes part of the gap each frame, a track can end the 0.7 s phase slightly short of
			// its target.
			Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Target_Track_Pos_1, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Target_Track_Pos_2, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Target_Track_Pos_3, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Target_Track_Pos_4, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Target_Track_Pos_5, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_6.x = Mathf.Lerp (Pos_Current_6.x, Target_Track_Pos_6, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_7.x = Mathf.Lerp (Pos_Current_7.x, Target_Track_Pos_7, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_8.x = Mathf.Lerp (Pos_Current_8.x, Target_Track_Pos_8, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_9.x = Mathf.Lerp (Pos_Current_9.x, Target_Track_Pos_9, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_10.x = Mathf.Lerp (Pos_Current_10.x, Target_Track_Pos_10, Speed_Menus_Enter * Time.deltaTime);

			Track_1.position = Pos_Current_1;
			Track_2.position = Pos_Current_2;
			Track_3.position = Pos_Current_3;
			Track_4.position = Pos_Current_4;
			Track_5.position = Pos_Current_5;
			Track_6.position = Pos_Current_6;
			Track_7.position = Pos_Current_7;
			Track_8.position = Pos_Current_8;
			Track_9.position = Pos_Current_9;
			Track_10.position = Pos_Current_10;
		}
	}

	/// <summary>
	/// Every enable restarts the whole sequence from the start.
	/// </summary>
	void OnEnable () {

		Start_Cube_Transition_Forward();	
	}

	public void Start_Cube_Transition_Forward () {

		// The incoming text waits for its phase again on every start.
		Allow_Right = false;
		Set_Necessary_Values();
		// Starting from this call, the phases begin at 0.1 s (together), 0.6 s (hide), 1.1 s
		// (cube), 1.9 s (enter) and 2.4 s (spread), and Post_Process runs at 3.1 s.
		Invoke("Menus_Together", 0.1f);
	}

	private void Set_Necessary_Values() {

		// The targets come from IS marker transforms and are read on every start, so they follow
		// those markers if they have moved.
		Pos_Menus_Off_Screen 			= IS.Pos_Obj_Left_Out.position.x;
		Pos_Menus_Together				= IS.Pos_Obj_Middle.position.x;
		Pos_Menus_Enter					= IS.Pos_Obj_Middle.position.x;

		// y and z are kept, so the enter phase moves the tracks only horizontally.
		Track_1.position = new Vector3(Pos_Menus_Off_Screen, Track_1.position.y, Track_1.position.z);
		Track_2.position = new Vector3(Pos_Menus_Off_Screen, Track_2.position.y, Track_2.position.z);
		Track_3.position = new Vector3(Pos_Menus_Off_Screen, Track_3.position.y, Track_3.position.z);
		Track_4.position = new Vector3(Pos_Menus_Off_Screen, Track_4.position.y, Track_4.position.z);
		Track_5.position = new Vector3(Pos_Menus_Off_Screen, Track_5.position.y, Track_5.position.z);
		Track_6.position = new Vector3(Pos_Menus_Off_Screen, Track_6.position.y, Track_6.position.z);
		Track_7.position = new Vector3(Pos_Menus_Off_Screen, Track_7.position.y, Track_7.position.z);
		Track_8.position = new Vector3(Pos_Menus_Off_Screen, Track_8.position.y, Track_8.position.z);
		Track_9.position = new Vector3(Pos_Menus_Off_Screen, Track_9.position.y, Track_9.position.z);
		Track_10.position = new Vector3(Pos_Menus_Off_Screen, Track_10.position.y, Track_10.position.z);


		// Fade, scroll and input stay off for the whole transition. They are turned back on only
		// in Post_Process.
		IS.enabled 		= false;
		MBF.enabled 	= false;
		MBS.enabled 	= false;

		// The multiplayer planes take on the current color and texture offset, so the change of
		// planes is not visible. These lines must come before the reassignment below, because they
		// read the old MBF.Plane_1 and MBF.Plane_2.
		BG_Multiplayer_1.renderer.material.color 	 = MBF.Plane_1.renderer.material.color;
		BG_Multiplayer_2.renderer.material.color 	 = MBF.Plane_2.renderer.material.color;

		BG_Multiplayer_1.renderer.material.mainTextureOffset 	= new Vector2(MBF.Plane_1.renderer.material.mainTextureOffset.x, MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Multiplayer_2.renderer.material.mainTextureOffset 	= new Vector2(MBF.Plane_2.renderer.material.mainTextureOffset.x, MBF.Plane_2.renderer.material.mainTextureOffset.y);
		
		// Fade and scroll are pointed at the multiplayer planes, so once they are re-enabled they
		// keep animating from where the old planes left off.
		MBS.BG_1 	= BG_Multiplayer_1;
		MBS.BG_2 	= BG_Multiplayer_2;

		MBF.Plane_1 	= BG_Multiplayer_1;
		MBF.Plane_2 	= BG_Multiplayer_2;

		gameObject.GetComponent<Extra_Buttons_Out>().enabled 	= true;
		gameObject.GetComponent<Extra_Elements_Fade_Out>().enabled 	= true;
		gameObject.GetComponent<Extra_Buttons_Out>().enabled 	= true;


		BG_Group_Multi_Player.gameObject.SetActive(true);

		Object_Track_Selection.SetActive(true);
		// Both background groups are parented to Pivot so that turning Pivot carries them with it
		// as one cube.
		BG_Group_Main_Menu.transform.parent = Pivot;
		BG_Group_Multi_Player.transform.parent = Pivot;
	}

	private void Menus_Together () {

		Animate_Menus_Together = true;
		Invoke ("Menus_Off_Screen", 0.5f);
	}

	private void Menus_Off_Screen () {

		Animate_Menus_Together 	= false;
		Animate_Menus_Hide 		= true;
		Invoke("Box_Transition", 0.5f);
	}

	private void Box_Transition () {

		// The back and next buttons appear as the cube starts turning.
		IS.Button_Back.SetActive(true);
		IS.Button_Next.SetActive(true);

		Animate_Menus_Hide 		= false;
		Animate_Cube_Transition = 	true;
		Invoke("Icons_Enter", 0.8f);
	}

	private void Icons_Enter () {

		// Starting the text slide here holds it until the track items begin to enter.
		Allow_Right = true;
		gameObject.GetComponent<Extra_Buttons_Enter>().enabled 	= true;

		Animate_Cube_Transition = false;
		Animate_Menus_Enter     = true;
		Invoke ("Icons_Saperate", 0.5f);
	}

	private void Icons_Saperate () {

		Animate_Menus_Enter 	= false;
		Animate_Menus_Saperate 	= true;
		Invoke("Post_Process", 0.7f);
	}

	private void Post_Process () {

		Animate_Menus_Saperate = false;

		// Turns back on the components that Set_Necessary_Values switched off, and enables the
		// fade-in of the extra elements.
		gameObject.GetComponent<Extra_Elements_Fade_In>().enabled 	= true;
		gameObject.GetComponent<Input_Script>().enabled 			= true;
		MBF.enabled 												= true;
		MBS.enabled 												= true;

		BG_Group_Main_Menu.gameObject.SetActive(false);
		Object_Main_Menu.SetActive(false);
		// Setting parent to null moves both groups to the scene root while keeping their world
		// positions, so the turned cube stays where it is.
		BG_Group_Main_Menu.transform.parent = null;
		BG_Group_Multi_Player.transform.parent = null;

		// Clears the input component's transition flag now that the sequence is finished.
		IS.IsTransition = false;
		
		// Disabling the component stops Update, so none of the animation branches run until the
		// next enable.
		enabled = false;
	}
}
