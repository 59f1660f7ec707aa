/*
 * Plays the timed animation from the main menu to the profile screen, mirroring the backward
 * switch. The component is disabled at load, and each enabling runs Initialization, which hands
 * the background fade and scroll over to the profile planes, places the profile objects and starts
 * an Invoke chain. In that chain each step clears one Update flag, sets the next and schedules the
 * following step. The order is: menus gather, slide off to the right marker, the background sets
 * part, swap depth and meet at centre, then the profile drops in with its text. Post_Process hides
 * the main menu, turns on the profile input and disables the component.
 */
using UnityEngine;

public class Transition_Switch_Forward : MonoBehaviour {
	public GameObject Obj_Main_Menu, Obj_Profile;
	public GameObject BG_Set_Main_Menu, BG_Set_Profile;
	public GameObject BG_Profile_1, BG_Profile_2;
	public Transform Menu_1, Menu_2, Menu_3, Menu_4, Menu_5;
	public float Speed_Menu_Together, Speed_Menu_Hide, Speed_BG_Back, Speed_BG_1, Speed_BG_2, Speed_Profile_Drop;
	private float Pos_Menu_Together, Pos_Menu_Off_Screen;
	/// <summary>
	/// Phase flags read by Update; in one run each is set by one Invoke step and cleared by the
	/// next, so at most one of the six is on at a time.
	/// </summary>
	private bool Animate_Menus_Together, Animate_Menus_Hide, Animate_BG_Divide, Animate_BG_Switch, Animate_BG_Reposition, Animate_Profile_Drop;
	private Main_Menu_BGs_Fade MBF;
	private Main_Menu_BG_Scroll MBS;
	private Input_Script IS;
	private Vector3 New_Pos_1, New_Pos_2, New_Pos_3, New_Pos_4, New_Pos_5, New_Position;
	/// <summary>
	/// Never assigned here, so it keeps the float default 0 and the profile drops from y 80 toward
	/// 0.
	/// </summary>
	private float Target_Position;
	/// <summary>
	/// Back is 40 units beyond the main-menu set's starting z; the sets part to x -98 and 98 and
	/// meet at 0.
	/// </summary>
	private float BG_Pos_Front, BG_Pos_Back, BG_Pos_Left, BG_Pos_Right, BG_Pos_Center;
	private Vector3 New_Pos_BG_1, New_Pos_BG_2;
	private float Target_Pos_BG_1, Target_Pos_BG_2;
	//Text_Switch
	public GameObject Text_Target;
	private Vector3 New_Text_Pos_2;
	private bool Allow_Right;
	private float Pos_Right = -50, Speed_Text_Right = 3;
	
	void Awake () {
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade> ();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll> ();
		IS = gameObject.GetComponent<Input_Script> ();
		BG_Pos_Front = BG_Set_Main_Menu.transform.position.z;
		BG_Pos_Back = BG_Pos_Front + 40;
		BG_Pos_Left = -98;
		BG_Pos_Right = 98;
		BG_Pos_Center = 0;
		// Update stays idle until another script enables the component, and OnEnable then starts
		// the transition.
		enabled = false;
	}

	void OnEnable () {
		Start_Transition_Switch_Forward_Transition ();
	}

	void Update () {
		if (Allow_Right) {
			New_Text_Pos_2 = Text_Target.transform.localPosition;
			// Eases by 3 × deltaTime of the remaining gap per frame, 6% at 0.02 s frames, toward
			// local x -50; it starts with the profile step.
			New_Text_Pos_2.x = Mathf.Lerp (New_Text_Pos_2.x, Pos_Right, Speed_Text_Right * Time.deltaTime);
			Text_Target.transform.localPosition = New_Text_Pos_2;
		}
		if (Animate_Menus_Together) {
			New_Pos_1 = Menu_1.position;
			New_Pos_2 = Menu_2.position;
			New_Pos_3 = Menu_3.position;
			New_Pos_4 = Menu_4.position;
			New_Pos_5 = Menu_5.position;

			New_Pos_1.x = Mathf.Lerp (New_Pos_1.x, Pos_Menu_Together, Speed_Menu_Together * Time.deltaTime);
			New_Pos_2.x = Mathf.Lerp (New_Pos_2.x, Pos_Menu_Together, Speed_Menu_Together * Time.deltaTime);
			New_Pos_3.x = Mathf.Lerp (New_Pos_3.x, Pos_Menu_Together, Speed_Menu_Together * Time.deltaTime);
			New_Pos_4.x = Mathf.Lerp (New_Pos_4.x, Pos_Menu_Together, Speed_Menu_Together * Time.deltaTime);
			New_Pos_5.x = Mathf.Lerp (New_Pos_5.x, Pos_Menu_Together, Speed_Menu_Together * Time.deltaTime);

			Menu_1.position = New_Pos_1;
			Menu_2.position = New_Pos_2;
			Menu_3.position = New_Pos_3;
			Menu_4.position = New_Pos_4;
			Menu_5.position = New_Pos_5;
		}
		if (Animate_Menus_Hide) {
			New_Pos_1 = Menu_1.position;
			New_Pos_2 = Menu_2.position;
			New_Pos_3 = Menu_3.position;
			New_Pos_4 = Menu_4.position;
			New_Pos_5 = Menu_5.position;

			
			// The menus ease toward the off-screen marker's x at Speed_Menu_Together, the same
			// rate as the gathering step.
			New_Pos_1.x = Mathf.Lerp (New_Pos_1.x, Pos_Menu_Off_Screen, Speed_Menu_Together * Time.deltaTime);
			New_Pos_2.x = Mathf.Lerp (New_Pos_2.x, Pos_Menu_Off_Screen, Speed_Menu_Together * Time.deltaTime);
			New_Pos_3.x = Mathf.Lerp (New_Pos_3.x, Pos_Menu_Off_Screen, Speed_Menu_Together * Time.deltaTime);
			New_Pos_4.x = Mathf.Lerp (New_Pos_4.x, Pos_Menu_Off_Screen, Speed_Menu_Together * Time.deltaTime);
			New_Pos_5.x = Mathf.Lerp (New_Pos_5.x, Pos_Menu_Off_Screen, Speed_Menu_Together * Time.deltaTime);
		
			Menu_1.position = New_Pos_1;
			Menu_2.position = New_Pos_2;
			Menu_3.position = New_Pos_3;
			Menu_4.position = New_Pos_4;
			Menu_5.position = New_Pos_5;
		}
		if (Animate_BG_Divide) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;
			
			// Opposite of the backward switch: the main-menu set moves left to -98 and the profile
			// set right to 98, a fixed Speed_BG_1 × deltaTime units per frame, stopping exactly on
			// the target.
			New_Pos_BG_1.x = Mathf.MoveTowards (New_Pos_BG_1.x, BG_Pos_Left, Speed_BG_1 * Time.deltaTime);
			New_Pos_BG_2.x = Mathf.MoveTowards (New_Pos_BG_2.x, BG_Pos_Right, Speed_BG_1 * Time.deltaTime);
			
			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_BG_Switch) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;
			
			// The main-menu set goes back by 40 while the profile set comes forward to the main
			// menu's Awake z, putting the profile in front.
			New_Pos_BG_1.z = Mathf.MoveTowards (New_Pos_BG_1.z, BG_Pos_Back, Speed_BG_Back * Time.deltaTime);
			New_Pos_BG_2.z = Mathf.MoveTowards (New_Pos_BG_2.z, BG_Pos_Front, Speed_BG_Back * Time.deltaTime);
			
			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_BG_Reposition) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;
			
			New_Pos_BG_1.x = Mathf.MoveTowards (New_Pos_BG_1.x, BG_Pos_Center, Speed_BG_2 * Time.deltaTime);
			New_Pos_BG_2.x = Mathf.MoveTowards (New_Pos_BG_2.x, BG_Pos_Center, Speed_BG_2 * Time.deltaTime);
			
			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_Profile_Drop) {
			New_Position = Obj_Profile.transform.position;
			// Unscaled t: with Speed_Profile_Drop 0.1 the y goes 80, 72, 64.8 and onward toward 0.
			New_Position.y = Mathf.Lerp (New_Position.y, Target_Position, Speed_Profile_Drop);
			Obj_Profile.transform.position = New_Position;
		}
	}
	public void Start_Transition_Switch_Forward_Transition () {
		// The incoming text waits for its phase again on every start.
		Allow_Right = false;
		Initialization ();
	}
	private void Initialization () {
		// Both menu targets come from Input_Script markers and are read on every start.
		Pos_Menu_Off_Screen = IS.Pos_Obj_Right_Out.position.x;
		Pos_Menu_Together = IS.Pos_Obj_Middle.position.x;
		IS.enabled = false;

		// Fade and scroll stay off until Post_Process; the copy below reads MBF's current planes
		// before the profile planes replace them, so the profile background starts with the same
		// colour and texture offset.
		MBF.enabled = false;
		MBS.enabled = false;
		BG_Profile_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Profile_2.renderer.material.color = MBF.Plane_2.renderer.material.color;
		BG_Profile_1.renderer.material.mainTextureOffset = new Vector2 (MBF.Plane_1.renderer.material.mainTextureOffset.x, MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Profile_2.renderer.material.mainTextureOffset = new Vector2 (MBF.Plane_2.renderer.material.mainTextureOffset.x, MBF.Plane_2.renderer.material.mainTextureOffset.y);
		MBS.BG_1 = BG_Profile_1;
		MBS.BG_2 = BG_Profile_2;
		MBF.Plane_1 = BG_Profile_1;
		MBF.Plane_2 = BG_Profile_2;
		gameObject.GetComponent<Extra_Elements_Fade_Out> ().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out> ().enabled = true;
		// Profile objects are activated for the animation; the main menu stays active until
		// Post_Process.
		BG_Set_Profile.gameObject.SetActive (true);
		Obj_Profile.SetActive (true);

		// Keeps the profile set's x and y but sends it to BG_Pos_Back, behind the main-menu set,
		// until the depth swap.
		BG_Set_Profile.transform.position = new Vector3 (BG_Set_Profile.transform.position.x, BG_Set_Profile.transform.position.y, BG_Pos_Back);
		Obj_Profile.transform.position = new Vector3 (Obj_Profile.transform.position.x, 80, Obj_Profile.transform.position.z);
		// Step timing is 0.5 + 0.5 + 0.5 + 0.5 + 0.4 + 0.7 s, so Post_Process runs about 3.1 s
		// after the start.
		Menus_Together ();
	}
	private void Menus_Together () {
		Animate_Menus_Together = true;
		Invoke ("Menus_Off_Screen", 0.5f);
	}
	private void Menus_Off_Screen () {
		Animate_Menus_Together = false;
		Animate_Menus_Hide = true;
		Invoke ("BG_Saperate", 0.5f);
	}
	private void BG_Saperate () {
		Animate_Menus_Hide = false;
		Animate_BG_Divide = true;
		Invoke ("BG_Alignment", 0.5f);
	}
	private void BG_Alignment () {
		Animate_BG_Divide = false;
		Animate_BG_Switch = true;
		Invoke ("BG_Reunion", 0.5f);
	}
	private void BG_Reunion () {
		IS.Button_Back.SetActive (true);
		IS.Button_Next.SetActive (false);
		Animate_BG_Switch = false;
		Animate_BG_Reposition = true;
		Invoke ("Animate_Profile_Object", 0.4f);
	}
	private void Animate_Profile_Object () {
		// The text slide begins together with the profile drop.
		Allow_Right = true;
		gameObject.GetComponent<Extra_Buttons_Enter> ().enabled = true;
		Animate_BG_Reposition = false;
		Animate_Profile_Drop = true;
		Invoke ("Post_Process", 0.7f);
	}
	private void Post_Process () {
		Animate_Profile_Drop = false;
		gameObject.GetComponent<Extra_Elements_Fade_In> ().enabled = true;
		gameObject.GetComponent<Profile_FB_Script> ().enabled = true;
		// Profile input is enabled only here, after every animation flag is off, with fade and
		// scroll now driving the profile planes.
		gameObject.GetComponent<FB_Input> ().enabled = true;
		BG_Set_Main_Menu.gameObject.SetActive (false);
		Obj_Main_Menu.SetActive (false);

		MBF.enabled = true;
		MBS.enabled = true;
		IS.IsTransition = false;
		// Stops Update; the next enabling starts the sequence over.
		enabled = false;
	}
}
