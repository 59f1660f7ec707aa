/*
 * Plays a timed return from the event-selection screen to the main menu in eight phases. OnEnable
 * calls Set_Necessary_Values, which parks the main-menu items at the left off-screen marker and
 * copies the live background look onto the main-menu planes. It then points the fade and scroll
 * components at those planes. A chain of Invoke calls then switches one Animate_ flag on at a
 * time, and Update eases whatever the current flag names. The groups and layout markers all come
 * from the Input_Script on the same GameObject. Post_Process turns input back on, hides the
 * event-selection objects and disables this component again.
 */
using UnityEngine;

		// name is flip backwards because its played, while going back to main menu
		// so this makes a flipping backign animation from campaign menu to main menu
public class Transition_Flip_Backward : MonoBehaviour {
	
	
	/// <summary>
	/// Both are read from Input_Script in Awake; the main-menu object is activated at start and the
	/// event-selection one is deactivated in Post_Process.
	/// </summary>
	private GameObject Object_Event_Selection;
	private GameObject Object_Main_Menu;
	
	/// <summary>
	/// During the background phases both groups are given the same position and rotation every
	/// frame, so they move as one unit.
	/// </summary>
	private Transform BG_Group_Main_Menu;
	private Transform BG_Group_Event_Selection;
	
	/// <summary>
	/// These are the incoming background planes. They take the outgoing planes' colour and texture
	/// offset before the fade and scroll components are pointed at them.
	/// </summary>
	public GameObject BG_Main_Menu_1;
	public GameObject BG_Main_Menu_2;
	
	/// <summary>
	/// Menu_1 to Menu_5 are the incoming main-menu items that enter from the left; Event_1 to
	/// Event_5 are the outgoing items that gather and leave to the right.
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
	/// Each speed is multiplied by Time.deltaTime. In the Lerp phases it is a per-second fraction
	/// of the remaining gap; in the two MoveTowards phases it is z units per second.
	/// </summary>
	public float Speed_Menus_Together;
	public float Speed_Menus_Hide;
	public float Speed_BG_Go_Back;
	public float Speed_BG_Flip;
	public float Speed_BG_Come_Front;
	public float Speed_Menus_Enter;
	public float Speed_Menus_Saperate;

	public GameObject Icon_Info;
	public GameObject Icon_Exit;
	

//	Boolean Calls
	private bool Animate_Menus_Together;
	/// <summary>
	/// Animate_Menus_Together and the flags below are each switched on by one phase method and off
	/// by the next, so one easing block runs per phase. Post_Process clears the last flag.
	/// </summary>
	private bool Animate_Menus_Hide;
	private bool Animate_BG_Go_Back;
	private bool Animate_BG_Flip;
	private bool Animate_BG_Come_Front;
	private bool Animate_Menus_Enter;
	private bool Animate_Menus_Saperate;

	
	/// <summary>
	/// These are scratch copies shared by every menu block in Update: a position is read, only its
	/// x is changed, and the whole vector is written back.
	/// </summary>
	private Vector3 Pos_Current_1;
	private Vector3 Pos_Current_2;
	private Vector3 Pos_Current_3;
	private Vector3 Pos_Current_4;
	private Vector3 Pos_Current_5;
	
	/// <summary>
	/// These hold the resting x of Event_1 to Event_5, captured at start; in the last phase the
	/// main-menu items spread out to these values.
	/// </summary>
	private float Pos_Target_1;
	private float Pos_Target_2;
	private float Pos_Target_3;
	private float Pos_Target_4;
	private float Pos_Target_5;
	
	/// <summary>
	/// These x values are read from Input_Script's marker transforms each time the transition
	/// starts.
	/// </summary>
	private float Pos_Menus_Off_Screen;
	private float Pos_Menus_Together;
	private float Pos_Menus_Enter;
	private float Pos_Menus_Prepare;

	/// <summary>
	/// Pos_BG_Back is always 20 units further along z than the front position captured in Awake.
	/// </summary>
	private float Pos_BG_Front;
	private float Pos_BG_Back;

	/// <summary>
	/// Nothing in this class assigns this field, so it stays 0 and the flip eases the groups' y
	/// rotation toward 0 degrees.
	/// </summary>
	private float Target_Rotation;

	private Vector3 Current_BG_Rotation;
	private Vector3 Current_BG_Position;
	
	/// <summary>
	/// These are sibling components on the same GameObject; they are disabled while the transition
	/// runs and re-enabled in Post_Process.
	/// </summary>
	private Main_Menu_BGs_Fade MBF;
	private Main_Menu_BG_Scroll MBS;
	private Input_Script IS;

	public GameObject Text_Current;
	/// <summary>
	/// This is the local x the current text slides toward.
	/// </summary>
	private float Pos_Left = -102f;
	private float Speed_Text_Left = 3f;
	private Vector3 New_Text_Pos_1;
	/// <summary>
	/// Set_Necessary_Values sets this flag, so the text slide runs alongside every phase.
	/// </summary>
	private bool Allow_Left;


	/// <summary>
	/// Everything is read through Input_Script, so that component must be on the same GameObject.
	/// The component then disables itself and does nothing until something enables it.
	/// </summary>
	void Awake () 
	{
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade> ();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll> ();
		IS = gameObject.GetComponent<Input_Script> ();

		Object_Event_Selection = IS.Obj_Event_Selection;
		Object_Main_Menu = IS.Obj_Main_Menu;

		BG_Group_Main_Menu = IS.BG_Group_Main_Menu.transform;
		BG_Group_Event_Selection = IS.BG_Group_Single_Player.transform;

		// For example, a main-menu group at z 0 is pushed back to z 20 and later brought forward
		// to 0 again.
		Pos_BG_Front = BG_Group_Main_Menu.position.z;
		Pos_BG_Back = Pos_BG_Front + 20;

		this.enabled = false;
	}

// Slide in Text Animation
	void Update()
	{
		if (Allow_Left) 
		{
			New_Text_Pos_1 = Text_Current.transform.localPosition;
			// Lerp with speed times deltaTime closes a fixed fraction of the gap each frame. At
			// speed 3 and 0.02 s per frame, t is 0.06, so text at x 0 moves to -6.12, then about
			// -11.87, slowing as it nears -102.
			New_Text_Pos_1.x = Mathf.Lerp(New_Text_Pos_1.x,Pos_Left, Speed_Text_Left * Time.deltaTime);
			Text_Current.transform.localPosition = New_Text_Pos_1;
		}
		
	

		// Phase 1 eases the outgoing event items' x toward the middle marker, keeping their y and
		// z.
		if (Animate_Menus_Together) 
		{
			Pos_Current_1 = Event_1.position;
			Pos_Current_2 = Event_2.position;
			Pos_Current_3 = Event_3.position;
			Pos_Current_4 = Event_4.position;
			Pos_Current_5 = Event_5.position;
			
			// The ease never lands exactly on the target, so whatever gap is left when the 0.5 s
			// phase ends carries into the next phase.
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
			
			Event_1.position = Pos_Current_1;
			Event_2.position = Pos_Current_2;
			Event_3.position = Pos_Current_3;
			Event_4.position = Pos_Current_4;
			Event_5.position = Pos_Current_5;
		}

		// Phase 2 moves the same items on toward the right off-screen marker, and this block uses
		// Speed_Menus_Together as its rate.
		if(Animate_Menus_Hide)
		{
			Pos_Current_1 = Event_1.position;
			Pos_Current_2 = Event_2.position;
			Pos_Current_3 = Event_3.position;
			Pos_Current_4 = Event_4.position;
			Pos_Current_5 = Event_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
			
			Event_1.position = Pos_Current_1;
			Event_2.position = Pos_Current_2;
			Event_3.position = Pos_Current_3;
			Event_4.position = Pos_Current_4;
			Event_5.position = Pos_Current_5;
		}
		
		// Phase 3 uses MoveTowards, which moves at a constant speed and stops exactly at
		// Pos_BG_Back. In its 0.3 s window the group covers the 20 units only if Speed_BG_Go_Back
		// is at least about 66.7.
		if (Animate_BG_Go_Back) 
		{
			Current_BG_Position = BG_Group_Main_Menu.position;
			Current_BG_Position.z = Mathf.MoveTowards(Current_BG_Position.z,Pos_BG_Back, Speed_BG_Go_Back * Time.deltaTime);
			BG_Group_Main_Menu.position = Current_BG_Position;
			// The event-selection group is given the main-menu group's position rather than its
			// own, so both end up at the same point.
			BG_Group_Event_Selection.position = Current_BG_Position;
			
		}
		
		// Phase 4 relies on eulerAngles, which reads back in the range 0 to 360. With the target
		// at 0, a group at y 180 with Lerp fraction 0.1 goes to 162, then 145.8.
		if (Animate_BG_Flip) 
		{
			Current_BG_Rotation = BG_Group_Main_Menu.eulerAngles;
			Current_BG_Rotation.y = Mathf.Lerp(Current_BG_Rotation.y,Target_Rotation, Speed_BG_Flip  * Time.deltaTime);
			BG_Group_Main_Menu.eulerAngles = Current_BG_Rotation;
			BG_Group_Event_Selection.eulerAngles = Current_BG_Rotation;
		}
		
		// Phase 5 makes the same constant-speed move, back to the z captured in Awake.
		if (Animate_BG_Come_Front) 
		{
			Current_BG_Position = BG_Group_Main_Menu.position;
			Current_BG_Position.z = Mathf.MoveTowards(Current_BG_Position.z,Pos_BG_Front, Speed_BG_Come_Front * Time.deltaTime);
			BG_Group_Main_Menu.position = Current_BG_Position;
			BG_Group_Event_Selection.position = Current_BG_Position;
		}
		
		// Phase 6 eases the main-menu items, parked at the left marker, toward the middle marker.
		if (Animate_Menus_Enter) 
		{
			
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;

		}
		
		// Phase 7 eases each main-menu item toward the x its matching event item had when the
		// transition started.
		if (Animate_Menus_Saperate) 
		{
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x,Pos_Target_1, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x,Pos_Target_2, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x,Pos_Target_3, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x,Pos_Target_4, Speed_Menus_Saperate * Time.deltaTime);
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x,Pos_Target_5, Speed_Menus_Saperate * Time.deltaTime);
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
		}
	}


	/// <summary>
	/// Each enable replays the sequence from Set_Necessary_Values; the component turns itself off
	/// in Post_Process, ready for the next enable.
	/// </summary>
	void OnEnable()
	{
		Start_Flip_Backward_Transition ();
		
	}

//	Function that Starts Animation
	private void Start_Flip_Backward_Transition()
	{	
		Set_Necessary_Values ();
		// Invoke finds each phase method by its name string, so renaming a phase method without
		// changing its string ends the chain. The delays total 0.1+0.5+0.5+0.3+0.7+0.3+0.5+0.8 =
		// 3.7 s to Post_Process.
		Invoke("Current_Menus_Together", 0.1f);
	}

//	These are necessary values , Required from Singleton or from Main Menu
	void Set_Necessary_Values()
	{
		// Here outgoing items exit right and incoming items start left; Transition_Flip_Forward
		// uses the mirror-image markers.
		Pos_Menus_Off_Screen = IS.Pos_Obj_Right_Out.position.x;
		Pos_Menus_Together = IS.Pos_Obj_Middle.position.x;
		Pos_Menus_Enter = IS.Pos_Obj_Middle.position.x;
		// The whole position is copied, so all five items start stacked on one point, and from
		// then on only their x is animated.
		Menu_1.position = IS.Pos_Obj_Left_Out.position;
		Menu_2.position = IS.Pos_Obj_Left_Out.position;
		Menu_3.position = IS.Pos_Obj_Left_Out.position;
		Menu_4.position = IS.Pos_Obj_Left_Out.position;
		Menu_5.position = IS.Pos_Obj_Left_Out.position;

		// These are read before any phase moves the event items, because movement starts only
		// after the 0.1 s Invoke delay.
		Pos_Target_1 = Event_1.position.x;
		Pos_Target_2 = Event_2.position.x;
		Pos_Target_3 = Event_3.position.x;
		Pos_Target_4 = Event_4.position.x;
		Pos_Target_5 = Event_5.position.x;

		IS.enabled = false;

		MBF.enabled = false;
		MBS.enabled = false;

		// The colour and offset must be copied before MBF.Plane_1 and Plane_2 are reassigned
		// below; after that they would name the planes being written.
		BG_Main_Menu_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Main_Menu_2.renderer.material.color = MBF.Plane_2.renderer.material.color;

		BG_Main_Menu_1.renderer.material.mainTextureOffset =
			new Vector2(MBF.Plane_1.renderer.material.mainTextureOffset.x,MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Main_Menu_2.renderer.material.mainTextureOffset =
			new Vector2(MBF.Plane_2.renderer.material.mainTextureOffset.x,MBF.Plane_2.renderer.material.mainTextureOffset.y);

		// From here on the scroll and fade components drive the main-menu planes.
		MBS.BG_1 = BG_Main_Menu_1;
		MBS.BG_2 = BG_Main_Menu_2;

		MBF.Plane_1 = BG_Main_Menu_1;
		MBF.Plane_2 = BG_Main_Menu_2;

		gameObject.GetComponent<Extra_Elements_Fade_Out> ().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out> ().enabled = true;

		// The incoming group is activated now so it exists during the flip; the outgoing group is
		// deactivated only in Post_Process.
		BG_Group_Main_Menu.gameObject.SetActive (true);
		Object_Main_Menu.SetActive (true);

		Allow_Left = true;

		
	}

//	Step 1 :- Current Menus come together for flip animation
	void Current_Menus_Together()
	{
		Animate_Menus_Together = true;
		Invoke("Current_Menus_Hide", 0.5f);
	}

//	Step 2 :- Menus go towards right to hide 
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

//	Step 5 :- Icons are turned off and background is moved front
	void Flip_Step_3()
	{
		IS.Button_Back.SetActive(false);
		IS.Button_Next.SetActive(false);

		Animate_BG_Flip = false;
		Animate_BG_Come_Front = true;

		Invoke("Target_Menus_Enter", 0.3f);
	}

//	Step 6 :- Target Menus are prepared and they move towards frontt
	void Target_Menus_Enter()
	{

		Icon_Exit.SetActive(true);
		Icon_Info.SetActive(true);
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
		
		// The final phase gets 0.8 s here, against 0.6 s in the forward transition.
		Invoke("Post_Process", 0.8f);
	}


//	Step 8 :- Post processing is handled here
	void Post_Process()
	{
		// The items stay wherever the ease has brought them by this point.
		Animate_Menus_Saperate = false;
		
		gameObject.GetComponent<Extra_Elements_Fade_In> ().enabled = true;
		gameObject.GetComponent<Input_Script> ().enabled = true;

		MBF.enabled = true;
		MBS.enabled = true;
		
		BG_Group_Event_Selection.gameObject.SetActive (false);
		Object_Event_Selection.SetActive (false);

		// IsTransition is cleared only after the outgoing objects are hidden and input is back on.
		IS.IsTransition = false;

		// Disabling stops Update, so nothing eases until OnEnable runs again.
		this.enabled = false;
	}
	
	
}
