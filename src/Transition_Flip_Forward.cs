/*
 * Plays the mirror of the backward flip, taking the main menu to the event-selection screen in the
 * same eight Invoke-chained phases. At start the event items are parked at the right off-screen
 * marker and the main-menu items' resting x values are recorded as targets. The live background
 * look is copied onto the event-selection planes and the fade and scroll components are rerouted
 * to them. Update eases whatever Animate_ flag the current phase set, and the background groups
 * swing toward 180 degrees. Post_Process restores input and the background components, hides the
 * main-menu objects and disables this component.
 */
using UnityEngine;

//	name is Flip Forward, because it is played while going towards single player menu 
// Hence this makes a flipping animation from main menu to single player menu 
public class Transition_Flip_Forward : MonoBehaviour {


	/// <summary>
	/// Both are read from Input_Script in Awake; the event-selection object is activated at start
	/// and the main-menu one is deactivated in Post_Process.
	/// </summary>
	private GameObject Object_Event_Selection;
	private GameObject Object_Main_Menu;

	/// <summary>
	/// These groups are moved and rotated together with identical values during the background
	/// phases.
	/// </summary>
	private Transform BG_Group_Main_Menu;
	private Transform BG_Group_Event_Selection;

	/// <summary>
	/// These incoming planes take the outgoing planes' colour and texture offset before the fade
	/// and scroll components switch to them.
	/// </summary>
	public GameObject BG_Event_Selection_1;
	public GameObject BG_Event_Selection_2;
	
	/// <summary>
	/// Menu_1 to Menu_5 are the outgoing items that gather and leave to the left; Event_1 to
	/// Event_5 enter from the right.
	/// </summary>
	public Transform Menu_1;
	public Transform Menu_2;
	public Transform Menu_3;
	public Transform Menu_4;
	public Transform Menu_5;
	public Transform Event_1;
	public Transform Event_2;
	public Transform Event_3;
	public Transform Event_4;
	public Transform Event_5;
	
	/// <summary>
	/// The Lerp phases use these as a per-second fraction of the remaining gap; the two MoveTowards
	/// phases use them as z units per second.
	/// </summary>
	public float Speed_Menus_Together;
	public float Speed_Menus_Hide;
	public float Speed_BG_Go_Back;
	public float Speed_BG_Flip;
	public float Speed_BG_Come_Front;
	public float Speed_Menus_Enter;
	public float Speed_Menus_Saperate;
	
	
	
	
	//	Boolean Calls
	private bool Animate_Menus_Together;
	/// <summary>
	/// Animate_Menus_Together and the flags below are each set by one phase method and cleared by
	/// the next, so one easing block runs per phase. Post_Process clears the last flag.
	/// </summary>
	private bool Animate_Menus_Hide;
	private bool Animate_BG_Go_Back;
	private bool Animate_BG_Flip;
	private bool Animate_BG_Come_Front;
	private bool Animate_Menus_Enter;
	private bool Animate_Menus_Saperate;
	
	
	/// <summary>
	/// These are scratch vectors shared by every menu block in Update; only x is changed before
	/// each position is written back.
	/// </summary>
	private Vector3 Pos_Current_1;
	private Vector3 Pos_Current_2;
	private Vector3 Pos_Current_3;
	private Vector3 Pos_Current_4;
	private Vector3 Pos_Current_5;
	
	/// <summary>
	/// These hold the resting x of Menu_1 to Menu_5, read at start, so each event item finishes at
	/// the x of its matching menu item.
	/// </summary>
	private float Pos_Target_1;
	private float Pos_Target_2;
	private float Pos_Target_3;
	private float Pos_Target_4;
	private float Pos_Target_5;
	
	/// <summary>
	/// These are refreshed from Input_Script's marker transforms on every start.
	/// </summary>
	private float Pos_Menus_Off_Screen;
	private float Pos_Menus_Together;
	private float Pos_Menus_Enter;
	private float Pos_Menus_Prepare;

	private float Pos_BG_Front;
	private float Pos_BG_Back;
	
	/// <summary>
	/// The flip eases y toward 180 degrees; the backward transition eases it toward 0.
	/// </summary>
	private float Target_Rotation = 180f;

	private Vector3 Current_BG_Rotation;
	private Vector3 Current_BG_Position;
	
	/// <summary>
	/// These sibling components are switched off for the transition and back on in Post_Process.
	/// </summary>
	private Main_Menu_BGs_Fade MBF;
	private Main_Menu_BG_Scroll MBS;
	private Input_Script IS;
	
	
	public GameObject Text_Target;
	/// <summary>
	/// This is the local x the target text slides toward.
	/// </summary>
	private float Pos_Right = -50f;
	private float Speed_Text_Right = 3f;
	private Vector3 New_Text_Pos_2;
	private bool Allow_Right;
	
	// Use this for initialization
	void Awake () 
	{
		// Input_Script must be on the same GameObject, because every group and object below is
		// read through it.
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade> ();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll> ();
		IS = gameObject.GetComponent<Input_Script> ();
		
		Object_Event_Selection = IS.Obj_Event_Selection;
		Object_Main_Menu = IS.Obj_Main_Menu;

		BG_Group_Main_Menu = IS.BG_Group_Main_Menu.transform;
		BG_Group_Event_Selection = IS.BG_Group_Single_Player.transform;

		// With the group starting at z 0, Pos_BG_Back is 20. Both values are fixed for the
		// component's lifetime.
		Pos_BG_Front = BG_Group_Main_Menu.position.z;
		Pos_BG_Back = Pos_BG_Front + 20;

		
	}

// Slide in text animation
	void Update()
	{
		// The target text eases toward local x -50. Allow_Right is set in Target_Menus_Enter and
		// cleared when the next transition starts.
		if (Allow_Right) 
		{
			New_Text_Pos_2 = Text_Target.transform.localPosition;
			New_Text_Pos_2.x = Mathf.Lerp(New_Text_Pos_2.x,Pos_Right, Speed_Text_Right * Time.deltaTime);
			Text_Target.transform.localPosition = New_Text_Pos_2;
		}
	
		
		// Phase 1 eases the outgoing menu items' x toward the middle marker.
		if (Animate_Menus_Together) 
		{
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			// With speed 5 and deltaTime 0.02, t is 0.1, so an item at x 10 heading to 0 goes to
			// 9, then 8.1. It closes in but never lands exactly.
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
		}
		
		// Phase 2 moves the same items on toward the left off-screen marker, using
		// Speed_Menus_Together as the rate.
		if(Animate_Menus_Hide)
		{
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
		}
		
		// Phase 3 moves at a constant speed and stops exactly at Pos_BG_Back. It reaches it within
		// the 0.3 s window only if the speed is at least about 66.7.
		if (Animate_BG_Go_Back) 
		{
			Current_BG_Position = BG_Group_Main_Menu.position;
			Current_BG_Position.z = Mathf.MoveTowards(Current_BG_Position.z,Pos_BG_Back, Speed_BG_Go_Back * Time.deltaTime);
			BG_Group_Main_Menu.position = Current_BG_Position;
			// The event-selection group copies the main-menu group's position, so the two stay
			// aligned.
			BG_Group_Event_Selection.position = Current_BG_Position;
			
		}
		
		// Phase 4 takes y from 0 toward 180 with fraction 0.1, giving 18, then 34.2. The rotation
		// reached when the 0.7 s window ends is kept.
		if (Animate_BG_Flip) 
		{
			Current_BG_Rotation = BG_Group_Main_Menu.eulerAngles;
			Current_BG_Rotation.y = Mathf.Lerp(Current_BG_Rotation.y,Target_Rotation, Speed_BG_Flip  * Time.deltaTime);
			BG_Group_Main_Menu.eulerAngles = Current_BG_Rotation;
			BG_Group_Event_Selection.eulerAngles = Current_BG_Rotation;
		}
		
		// Phase 5 makes a constant-speed return to the z captured in Awake.
		if (Animate_BG_Come_Front) 
		{
			Current_BG_Position = BG_Group_Main_Menu.position;
			Current_BG_Position.z = Mathf.MoveTowards(Current_BG_Position.z,Pos_BG_Front, Speed_BG_Come_Front * Time.deltaTime);
			BG_Group_Main_Menu.position = Current_BG_Position;
			BG_Group_Event_Selection.position = Current_BG_Position;
		}
		
		// Phase 6 eases the event items, parked at the right marker, toward the middle marker.
		if (Animate_Menus_Enter) 
		{
			Pos_Current_1 = Event_1.position;
			Pos_Current_2 = Event_2.position;
			Pos_Current_3 = Event_3.position;
			Pos_Current_4 = Event_4.position;
			Pos_Current_5 = Event_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			
			Event_1.position = Pos_Current_1;
			Event_2.position = Pos_Current_2;
			Event_3.position = Pos_Current_3;
			Event_4.position = Pos_Current_4;
			Event_5.position = Pos_Current_5;
			
		}
		
		// Phase 7 spreads each event item toward its recorded Pos_Target x.
		if (Animate_Menus_Saperate) 
		{
			Pos_Current_1 = Event_1.position;
			Pos_Current_2 = Event_2.position;
			Pos_Current_3 = Event_3.position;
			Pos_Current_4 = Event_4.position;
			Pos_Current_5 = Event_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Target_1, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Target_2, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Target_3, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Target_4, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Target_5, Speed_Menus_Saperate * Time.deltaTime);
			
			Event_1.position = Pos_Current_1;
			Event_2.position = Pos_Current_2;
			Event_3.position = Pos_Current_3;
			Event_4.position = Pos_Current_4;
			Event_5.position = Pos_Current_5;
		}
	}
	
	/// <summary>
	/// Each enable replays the whole sequence; Post_Process disables the component so the next
	/// enable can start it again.
	/// </summary>
	void OnEnable()
	{
		Start_Flip_Forward_Transition ();
		
	}
	
//	Function that starts Flip forward animation
	private void Start_Flip_Forward_Transition()
	{	
		// The incoming text waits for its phase again on every start.
		Allow_Right = false;
		Set_Necessary_Values ();
		// Invoke finds each phase by its name string, so a renamed method breaks the chain. The
		// delays total 0.1+0.5+0.5+0.3+0.7+0.3+0.5+0.6 = 3.5 s to Post_Process.
		Invoke("Current_Menus_Together", 0.1f);
	}

//	These are necessary values , required from singleton or Main menu transition
	void Set_Necessary_Values()
	{
		// Outgoing items leave to the left marker here; the backward transition uses the right
		// one.
		Pos_Menus_Off_Screen = IS.Pos_Obj_Left_Out.position.x;
		Pos_Menus_Together = IS.Pos_Obj_Middle.position.x;
		Pos_Menus_Enter = IS.Pos_Obj_Middle.position.x;
		// The full position is copied, so all five event items start stacked on one point and only
		// their x is animated afterwards.
		Event_1.position = IS.Pos_Obj_Right_Out.position;
		Event_2.position = IS.Pos_Obj_Right_Out.position;
		Event_3.position = IS.Pos_Obj_Right_Out.position;
		Event_4.position = IS.Pos_Obj_Right_Out.position;
		Event_5.position = IS.Pos_Obj_Right_Out.position;
		
		// These are read before the menu items move, because movement begins only after the 0.1 s
		// delay.
		Pos_Target_1 = Menu_1.position.x;
		Pos_Target_2 = Menu_2.position.x;
		Pos_Target_3 = Menu_3.position.x;
		Pos_Target_4 = Menu_4.position.x;
		Pos_Target_5 = Menu_5.position.x;
		
		// Input_Script stays disabled until Post_Process re-enables it.
		IS.enabled = false;
		
		MBF.enabled = false;
		MBS.enabled = false;
		
		// The colour and offset must be copied before MBF.Plane_1 and Plane_2 are reassigned
		// below, or the copy would read from the planes being written.
		BG_Event_Selection_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Event_Selection_2.renderer.material.color = MBF.Plane_2.renderer.material.color;
		
		BG_Event_Selection_1.renderer.material.mainTextureOffset =
			new Vector2(MBF.Plane_1.renderer.material.mainTextureOffset.x,MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Event_Selection_2.renderer.material.mainTextureOffset =
			new Vector2( MBF.Plane_2.renderer.material.mainTextureOffset.x,MBF.Plane_2.renderer.material.mainTextureOffset.y);
		
		// From here on the scroll and fade components drive the event-selection planes.
		MBS.BG_1 = BG_Event_Selection_1;
		MBS.BG_2 = BG_Event_Selection_2;
		
		MBF.Plane_1 = BG_Event_Selection_1;
		MBF.Plane_2 = BG_Event_Selection_2;
		
		
		gameObject.GetComponent<Extra_Elements_Fade_Out> ().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out> ().enabled = true;
		
		// The incoming group is shown now so it takes part in the flip; the outgoing one is hidden
		// only in Post_Process.
		BG_Group_Event_Selection.gameObject.SetActive (true);
		Object_Event_Selection.SetActive (true);

		
	}
	
//	Step 1 :- Current Menus come together for flip animation
	void Current_Menus_Together()
	{
		Animate_Menus_Together = true;
		Invoke("Current_Menus_Hide", 0.5f);
	}
	
//	Step 2 :- Menus go towards left to hide 
	void Current_Menus_Hide()
	{
		
		Animate_Menus_Together = false;
		Animate_Menus_Hide = true;
		
		Invoke("Flip_Step_1", 0.5f);
	}
	
//	Step 3 :- Background is moved back
	void Flip_Step_1()
	{
		Animate_Menus_Hide = false;
		Animate_BG_Go_Back = true;
		Invoke("Flip_Step_2", 0.3f);
	}

//	Step 4 :- Background is flipped
	void Flip_Step_2()
	{
		Animate_BG_Go_Back = false;
		Animate_BG_Flip = true;
		
		Invoke("Flip_Step_3", 0.7f);
	}

//	Step 5 :- Icons are turned on and background is moved front
	void Flip_Step_3()
	{
		IS.Button_Back.SetActive(true);
		IS.Button_Next.SetActive(true);
		
		Animate_BG_Flip = false;
		Animate_BG_Come_Front = true;
		
		Invoke("Target_Menus_Enter", 0.3f);
	}
	
//	Step 6 :- Target Menus are prepared and they move towards frontt
	void Target_Menus_Enter()
	{
		// The text slide starts with the incoming items, not at the start of the transition.
		Allow_Right = true;
		gameObject.GetComponent<Extra_Buttons_Enter> ().enabled = true;
		
		Animate_BG_Come_Front = false;
		Animate_Menus_Enter = true;
		
		Invoke("Target_Menus_Saperate", 0.5f);
		
	}
	
//	Step 7 :- Target Menus are saperated into thier respective positions
	void Target_Menus_Saperate()
	{
		Animate_Menus_Enter = false;
		Animate_Menus_Saperate = true;
		
		// The final phase is shorter here than the backward transition's 0.8 s.
		Invoke("Post_Process", 0.6f);
	}
	
	
//	Step 8 :- Post processing is handled here
	void Post_Process()
	{
		// The event items stay wherever the ease has brought them by now.
		Animate_Menus_Saperate = false;
		
		gameObject.GetComponent<Extra_Elements_Fade_In> ().enabled = true;
		gameObject.GetComponent<Input_Script> ().enabled = true;
		
		MBF.enabled = true;
		MBS.enabled = true;
		
		// The outgoing group and object are hidden only once the incoming screen has settled.
		BG_Group_Main_Menu.gameObject.SetActive (false);
		Object_Main_Menu.SetActive (false);
		// IsTransition is cleared after input and the background components are back on.
		IS.IsTransition = false;
		// Disabling stops Update until the next enable restarts the sequence.
		this.enabled = false;
	}
}
