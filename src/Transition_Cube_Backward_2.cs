/*
 * Plays a timed, one-shot transition each time the component is enabled. The Track transforms
 * gather at the middle and slide off to the right. A pivot then turns its attached background
 * groups to a y angle of zero. Five Menu transforms slide in from off screen and spread back to
 * the x positions they had at Awake. OnEnable starts the sequence, and a chain of Invoke calls
 * steps through the phases by switching one animation flag off and the next on, while Update moves
 * whatever the set flags ask for each frame. The input, background fade and background scroll
 * components are off while it runs, and Post_Process hands control back to them and disables this
 * component.
 */
using UnityEngine;

public class Transition_Cube_Backward_2 : MonoBehaviour {

			//	Here we are assining the transforms of gameobject to be controlled

	public Transform Pivot;
	public GameObject Object_Event_Selection;
	public GameObject Object_Track_Selection;
	public GameObject BG_Group_Event_Selection;
	public GameObject BG_Group_Multi_Player;
	public GameObject BG_Event_Selection_1;
	public GameObject BG_Event_Selection_2;

	public Transform Menu_1;
	public Transform Menu_2;
	public Transform Menu_3;
	public Transform Menu_4;
	public Transform Menu_5;

	public Transform Track_1;
	public Transform Track_2;
	public Transform Track_3;
	public Transform Track_4;
	public Transform Track_5;
	public Transform Track_6;
	public Transform Track_7;
	public Transform Track_8;
	public Transform Track_9;
	public Transform Track_10;

	public float Speed_Menus_Together;
	public float Speed_Menus_Hide;
	public float Speed_BG_Cube;
	public float Speed_Menus_Enter;
	public float Speed_Menus_Saperate;

	public GameObject Icon_Info;
	public GameObject Icon_Exit;

	
	/// <summary>
	/// Phase flags read by Update; in one run of the Invoke chain each step clears one flag as it
	/// sets the next, so at most one of these five is on at a time.
	/// </summary>
	private bool Animate_Menus_Together;
	private bool Animate_Menus_Hide;
	private bool Animate_Cube_Transition;
	private bool Animate_Menus_Enter;
	private bool Animate_Menus_Saperate;

	/// <summary>
	/// Scratch vectors shared by the Track and Menu phases; every block reads the live position
	/// into them before changing x, so nothing carries over from one phase or frame to the next.
	/// </summary>
	private Vector3 Pos_Current_1;
	private Vector3 Pos_Current_2;
	private Vector3 Pos_Current_3;
	private Vector3 Pos_Current_4;
	private Vector3 Pos_Current_5;
	private Vector3 Pos_Current_6;
	private Vector3 Pos_Current_7;
	private Vector3 Pos_Current_8;
	private Vector3 Pos_Current_9;
	private Vector3 Pos_Current_10;


	/// <summary>
	/// Each menu's x at Awake, the resting place the separate phase returns it to; Awake runs once,
	/// so later runs still return to these values even though Set_Necessary_Values moves the menus
	/// off screen first.
	/// </summary>
	private float Target_Pos_1;
	private float Target_Pos_2;
	private float Target_Pos_3;
	private float Target_Pos_4;
	private float Target_Pos_5;


	/// <summary>
	/// Pivot y angle that the cube phase turns to.
	/// </summary>
	private float Target_Rotation  = 0;
	private Vector3 Current_Rotation;


	void Awake() {
		// Cached once; Set_Necessary_Values and Post_Process toggle and read these same instances.
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade>();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll>();
		IS = gameObject.GetComponent<Input_Script>();

		Target_Pos_1 =  Menu_1.position.x;
		Target_Pos_2 =  Menu_2.position.x;
		Target_Pos_3 =  Menu_3.position.x;
		Target_Pos_4 =  Menu_4.position.x;
		Target_Pos_5 =  Menu_5.position.x;
		// Setting enabled to false keeps Update idle until something enables the component again.
		enabled = false;
	}
	

	void Update () {

			// Text Animation

		if (Allow_Left) {
			New_Text_Pos_1 = Text_Current.transform.localPosition;
			// Lerp with t = speed × deltaTime eases toward the target: at speed 3 and 60 fps t is
			// 0.05, so each frame closes 5% of the remaining gap and the text never lands exactly
			// on -102; Mathf.Lerp clamps t, so a frame lasting a third of a second or longer snaps
			// it there.
			New_Text_Pos_1.x = Mathf.Lerp (New_Text_Pos_1.x, Pos_Left, Speed_Text_Left * Time.deltaTime);
			Text_Current.transform.localPosition = New_Text_Pos_1;
		}
		
		// Only set to true in Icons_Enter, so the incoming text moves from that phase on.
		if (Allow_Right) {
			New_Text_Pos_2 = Text_Target.transform.localPosition;
			New_Text_Pos_2.x = Mathf.Lerp (New_Text_Pos_2.x, Pos_Right, Speed_Text_Right * Time.deltaTime);
			Text_Target.transform.localPosition = New_Text_Pos_2;
		}

			if(Animate_Menus_Together) {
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

				// All ten tracks converge on the middle marker's x while keeping their own y and
				// z.
				Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_6.x = Mathf.Lerp (Pos_Current_6.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_7.x = Mathf.Lerp (Pos_Current_7.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_8.x = Mathf.Lerp (Pos_Current_8.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_9.x = Mathf.Lerp (Pos_Current_9.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_10.x = Mathf.Lerp (Pos_Current_10.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);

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

			//	Animating the tracks's Position

			if(Animate_Menus_Hide) {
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


				// Same easing toward the right-hand off-screen x, so the tracks slide out from
				// wherever the previous phase left them, whether or not they reached the middle in
				// its 0.5 seconds.
				Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_6.x = Mathf.Lerp (Pos_Current_6.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_7.x = Mathf.Lerp (Pos_Current_7.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_8.x = Mathf.Lerp (Pos_Current_8.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_9.x = Mathf.Lerp (Pos_Current_9.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
				Pos_Current_10.x = Mathf.Lerp (Pos_Current_10.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);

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

		//	Animating the cubes's rotation
			
			if (Animate_Cube_Transition) {
				Current_Rotation = Pivot.eulerAngles;
				// Speed_BG_Cube is degrees a frame at the game's 60 fps, scaled by the frame's time
				// so the turn ends within its window at any frame rate; euler y is read back each
				// frame, so the target of 0 is reached from whichever side Unity reports.
				Current_Rotation.y = Mathf.MoveTowards(Current_Rotation.y,Target_Rotation,Speed_BG_Cube * 60 * Time.deltaTime);
				Pivot.eulerAngles = Current_Rotation;
			}

		//	Animating the tracks's Position

			if(Animate_Menus_Enter) {
				// The menus were placed at the off-screen x by Set_Necessary_Values; here they
				// ease in toward the middle x for 0.4 seconds.
				Pos_Current_1 = Menu_1.position;
				Pos_Current_2 = Menu_2.position;
				Pos_Current_3 = Menu_3.position;
				Pos_Current_4 = Menu_4.position;
				Pos_Current_5 = Menu_5.position;

				Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);

				Menu_1.position = Pos_Current_1;
				Menu_2.position = Pos_Current_2;
				Menu_3.position = Pos_Current_3;
				Menu_4.position = Pos_Current_4;
				Menu_5.position = Pos_Current_5;
			
			}

		//	Animating the tracks's to original position

			if(Animate_Menus_Saperate) {
				Pos_Current_1 = Menu_1.position;
				Pos_Current_2 = Menu_2.position;
				Pos_Current_3 = Menu_3.position;
				Pos_Current_4 = Menu_4.position;
				Pos_Current_5 = Menu_5.position;

				// Each menu eases back to its own Awake x, so the five, bunched near the middle,
				// spread apart over the 0.7 seconds before Post_Process.
				Pos_Current_1.x = Mathf.Lerp (Pos_Current_1.x, Target_Pos_1, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_2.x = Mathf.Lerp (Pos_Current_2.x, Target_Pos_2, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_3.x = Mathf.Lerp (Pos_Current_3.x, Target_Pos_3, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_4.x = Mathf.Lerp (Pos_Current_4.x, Target_Pos_4, Speed_Menus_Enter * Time.deltaTime);
				Pos_Current_5.x = Mathf.Lerp (Pos_Current_5.x, Target_Pos_5, Speed_Menus_Enter * Time.deltaTime);

				Menu_1.position = Pos_Current_1;
				Menu_2.position = Pos_Current_2;
				Menu_3.position = Pos_Current_3;
				Menu_4.position = Pos_Current_4;
				Menu_5.position = Pos_Current_5;
			
			}
	}
	

	/// <summary>
	/// Filled from the input script's markers on every start, so moving those markers changes where
	/// the menus gather and exit.
	/// </summary>
	[HideInInspector] private float Pos_Menus_Off_Screen ;
	[HideInInspector] private float Pos_Menus_Together ;
	
	[HideInInspector] private float Pos_Menus_Enter ;

	[HideInInspector] private float Pos_Menus_Prepare ;

	private Main_Menu_BGs_Fade MBF;
	private Main_Menu_BG_Scroll MBS;
	private Input_Script IS;

	public GameObject Text_Current;
	private Vector3 New_Text_Pos_1;
	private bool Allow_Left;

	public GameObject Text_Target;
	private Vector3 New_Text_Pos_2;
	private bool Allow_Right;

	/// <summary>
	/// Local x targets for the outgoing and incoming text, with their easing speeds.
	/// </summary>
	private float Pos_Left = -102f;
	private float Speed_Text_Left = 3f;
	private float Pos_Right = -50f;
	private float Speed_Text_Right = 3f;

	void OnEnable() {
		// Each enable replays the full sequence from its first phase.
		Start_Cube_Transition_Backward();
	}

				//	This is the method that defines and operates the whole process backward cube


	public 	void Start_Cube_Transition_Backward() {

		// The incoming text waits for its phase again on every start.
		Allow_Right = false;
		Set_Necessary_Values();
		// Phase timings chain from here through Invoke: 0.1 s, then 0.5, 0.5, 0.8, 0.4 and 0.7, so
		// Post_Process runs 3.0 s after the start. The method names are passed as strings, so
		// renaming any of them stops the chain without a compile error.
		Invoke("Menus_Together",0.1f);
	}

		//	This method stores all the values that are nessesary in elements found on the canvas

	private void Set_Necessary_Values () {
		Pos_Menus_Off_Screen = IS.Pos_Obj_Right_Out.position.x;

		Pos_Menus_Together = IS.Pos_Obj_Middle.position.x;
		Pos_Menus_Enter = IS.Pos_Obj_Middle.position.x;

		// Each menu starts at the off-screen x, keeps its own y and takes the z of the track with
		// the same number.
		Menu_1.position = new Vector3(Pos_Menus_Off_Screen,Menu_1.position.y,Track_1.position.z);
		Menu_2.position = new Vector3(Pos_Menus_Off_Screen,Menu_2.position.y,Track_2.position.z);
		Menu_3.position = new Vector3(Pos_Menus_Off_Screen,Menu_3.position.y,Track_3.position.z);
		Menu_4.position = new Vector3(Pos_Menus_Off_Screen,Menu_4.position.y,Track_4.position.z);
		Menu_5.position = new Vector3(Pos_Menus_Off_Screen,Menu_5.position.y,Track_5.position.z);

		// Input, fade and scroll stay off for the whole sequence; Post_Process re-enables all
		// three.
		IS.enabled = false;

		MBF.enabled = false;
		MBS.enabled = false;

		// The new backgrounds take the colour and texture offset the old planes show at this
		// moment. This copy must come before MBF.Plane_1 and Plane_2 are reassigned below, or it
		// would read from the new backgrounds themselves.
		BG_Event_Selection_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Event_Selection_2.renderer.material.color = MBF.Plane_2.renderer.material.color;

		BG_Event_Selection_1.renderer.material.mainTextureOffset = new Vector2 ( MBF.Plane_1.renderer.material.mainTextureOffset.x,MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Event_Selection_2.renderer.material.mainTextureOffset = new Vector2 ( MBF.Plane_2.renderer.material.mainTextureOffset.x,MBF.Plane_2.renderer.material.mainTextureOffset.y);

		// Pointing the scroll and fade scripts at the new backgrounds lets them carry on from the
		// same look when Post_Process turns them back on.
		MBS.BG_1 = BG_Event_Selection_1;
		MBS.BG_2 = BG_Event_Selection_2;

		MBF.Plane_1 = BG_Event_Selection_1;
		MBF.Plane_2 = BG_Event_Selection_2;

		gameObject.GetComponent<Extra_Elements_Fade_Out>().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out> ().enabled = true;
		

		// Parenting both groups to Pivot makes them turn with it during the cube phase;
		// Post_Process unparents them.
		BG_Group_Event_Selection.gameObject.SetActive(true);
		Object_Event_Selection.SetActive(true);
		BG_Group_Event_Selection.transform.parent = Pivot;
		BG_Group_Multi_Player.transform.parent = Pivot;

		// Starts the outgoing text sliding toward its left target.
		Allow_Left = true;

	}
	
	void Menus_Together() {
		Animate_Menus_Together = true;
		Invoke("Menus_Off_Screen", 0.5f);
	}
	
	void Menus_Off_Screen () {
		Animate_Menus_Together = false;
		Animate_Menus_Hide = true;
		Invoke("Box_Transition",0.5f);
	}
	
	void Box_Transition () {	

		// Back and Next are shown as the cube starts to turn, though input itself stays disabled
		// until Post_Process.
		IS.Button_Back.SetActive(true);
		IS.Button_Next.SetActive(true);

		Animate_Menus_Hide = false;
		Animate_Cube_Transition = true;
		Invoke("Icons_Enter",0.8f);
	}
	
	void Icons_Enter () {
		Allow_Right = true;
		// Enabled at the same moment the incoming text starts moving.
		gameObject.GetComponent<Extra_Buttons_Enter>().enabled = true;

		Animate_Cube_Transition = false;
		Animate_Menus_Enter = true;

		Invoke("Icons_Saperate",0.4f);
	}
	
	void Icons_Saperate () {
		Animate_Menus_Enter = false;
		Animate_Menus_Saperate = true;
		Invoke("Post_Process",0.7f);
	}
	
	void Post_Process () {

		Animate_Menus_Saperate = false;
		gameObject.GetComponent<Extra_Elements_Fade_In>().enabled = true;

		gameObject.GetComponent<Input_Script>().enabled = true;
		MBF.enabled = true;
		MBS.enabled = true;

		// Unparenting after the turn leaves both groups where the rotation put them in world
		// space. The multiplayer group is then hidden along with the track selection object, while
		// the event selection group stays active.
		BG_Group_Multi_Player.transform.parent = null;
		BG_Group_Event_Selection.transform.parent = null;


		BG_Group_Multi_Player.gameObject.SetActive(false);
		Object_Track_Selection.SetActive(false);

		// Clears the input script's transition flag, then stops Update; enabling this component
		// again replays the sequence through OnEnable.
		IS.IsTransition = false;
		enabled = false;

	}
}
