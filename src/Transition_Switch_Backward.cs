/*
 * Plays the timed animation that returns from the profile screen to the main menu. The component
 * stays disabled except while the sequence runs, and each enabling starts it through
 * Initialization. Initialization hands the background fade and scroll over to the main-menu planes
 * and starts a chain of Invoke calls in which each step clears one Update flag, sets the next and
 * schedules the following step. The order is: the profile rises, the two background sets part,
 * swap depth and meet at centre, then the menus gather and spread back to their resting positions.
 * Post_Process restores input and the background components and disables the component again.
 */
using UnityEngine;

public class Transition_Switch_Backward : MonoBehaviour {
	public GameObject Obj_Main_Menu, Obj_Profile;
	public GameObject BG_Set_Main_Menu, BG_Set_Profile;
	public GameObject BG_Main_Menu_1, BG_Main_Menu_2;
	public Transform Menu_1, Menu_2, Menu_3, Menu_4, Menu_5;
	public float Speed_Menu_Together, Speed_Menu_Hide, Speed_BG_Back, Speed_BG_1, Speed_BG_2, Speed_Profile_Drop;
	private float Pos_Menu_Together;
	/// <summary>
	/// Phase flags read by Update; in one run of the sequence each is set by one Invoke step and
	/// cleared by the next, so at most one of these six is on at a time.
	/// </summary>
	private bool Animate_Menus_Together, Animate_Menus_Saperate, Animate_BG_Divide, Animate_BG_Switch, Animate_BG_Reposition, Animate_Profile_Up;
	private Main_Menu_BGs_Fade MBF;
	private Main_Menu_BG_Scroll MBS;
	private Input_Script IS;
	private Vector3 New_Pos_1, New_Pos_2, New_Pos_3, New_Pos_4, New_Pos_5;
	/// <summary>
	/// Resting x of each menu, captured in Awake and used as the Lerp targets when the menus spread
	/// out again.
	/// </summary>
	private float Target_Pos_1, Target_Pos_2, Target_Pos_3, Target_Pos_4, Target_Pos_5;
	private Vector3 New_Position;
	/// <summary>
	/// Back is 40 units beyond the main-menu set's starting z (z 10 gives 50); the sets part to x
	/// -98 and 98 before meeting at 0.
	/// </summary>
	private float BG_Pos_Front, BG_Pos_Back, BG_Pos_Left, BG_Pos_Right, BG_Pos_Center;
	private Vector3 New_Pos_BG_1, New_Pos_BG_2;
	private float Target_Pos_BG_1, Target_Pos_BG_2;
	public GameObject Icon_Info, Icon_Exit;
	//Text_Switch
	private float Target_Position = 75;
	public GameObject Text_Current;
	private Vector3 New_Text_Pos_1;
	private bool Allow_Left;
	private float Pos_Left = -102, Speed_Text_Left = 3;

	void Awake () {
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade> ();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll> ();
		IS = gameObject.GetComponent<Input_Script> ();
		BG_Pos_Front = BG_Set_Main_Menu.transform.position.z;
		BG_Pos_Back = BG_Pos_Front + 40;
		BG_Pos_Left = -98;
		BG_Pos_Right = 98;
		BG_Pos_Center = 0;
		Target_Pos_1 = Menu_1.transform.position.x;
		Target_Pos_2 = Menu_2.transform.position.x;
		Target_Pos_3 = Menu_3.transform.position.x;
		Target_Pos_4 = Menu_4.transform.position.x;
		Target_Pos_5 = Menu_5.transform.position.x;
		// Update does nothing until another script enables the component, and each enabling
		// becomes a fresh start through OnEnable.
		enabled = false;
	}

	void OnEnable () {
		Start_Transition_Switch_Backward_Transition ();
	}

	void Update () {
		if (Allow_Left) {
			New_Text_Pos_1 = Text_Current.transform.localPosition;
			// Lerp with t = speed × deltaTime closes a share of the remaining gap each frame: rate
			// 3 at 0.02 s per frame moves 6% of the way, so the text eases toward -102 without
			// landing on it exactly.
			New_Text_Pos_1.x = Mathf.Lerp (New_Text_Pos_1.x, Pos_Left, Speed_Text_Left * Time.deltaTime);
			Text_Current.transform.localPosition = New_Text_Pos_1;
		}
		if (Animate_Menus_Together) {
			New_Pos_1 = Menu_1.position;
			New_Pos_2 = Menu_2.position;
			New_Pos_3 = Menu_3.position;
			New_Pos_4 = Menu_4.position;
			New_Pos_5 = Menu_5.position;
			

			// All five menus ease toward the one middle x read from Input_Script in
			// Initialization, so they bunch together; only x changes, y and z are kept.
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
		if (Animate_Menus_Saperate) {
			New_Pos_1 = Menu_1.position;
			New_Pos_2 = Menu_2.position;
			New_Pos_3 = Menu_3.position;
			New_Pos_4 = Menu_4.position;
			New_Pos_5 = Menu_5.position;
			
			
			// Each menu eases back to its own resting x from Awake, at Speed_Menu_Hide.
			New_Pos_1.x = Mathf.Lerp (New_Pos_1.x, Target_Pos_1, Speed_Menu_Hide * Time.deltaTime);
			New_Pos_2.x = Mathf.Lerp (New_Pos_2.x, Target_Pos_2, Speed_Menu_Hide * Time.deltaTime);
			New_Pos_3.x = Mathf.Lerp (New_Pos_3.x, Target_Pos_3, Speed_Menu_Hide * Time.deltaTime);
			New_Pos_4.x = Mathf.Lerp (New_Pos_4.x, Target_Pos_4, Speed_Menu_Hide * Time.deltaTime);
			New_Pos_5.x = Mathf.Lerp (New_Pos_5.x, Target_Pos_5, Speed_Menu_Hide * Time.deltaTime);
			
			Menu_1.position = New_Pos_1;
			Menu_2.position = New_Pos_2;
			Menu_3.position = New_Pos_3;
			Menu_4.position = New_Pos_4;
			Menu_5.position = New_Pos_5;
		}
		if (Animate_BG_Divide) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;

			// MoveTowards steps a fixed distance and stops on the target: at Speed_BG_1 200 and
			// 0.02 s frames each set moves 4 units, the main-menu set right toward 98 and the
			// profile set left toward -98.
			New_Pos_BG_1.x = Mathf.MoveTowards (New_Pos_BG_1.x, BG_Pos_Right, Speed_BG_1 * Time.deltaTime);
			New_Pos_BG_2.x = Mathf.MoveTowards (New_Pos_BG_2.x, BG_Pos_Left, Speed_BG_1 * Time.deltaTime);

			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_BG_Switch) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;
			
			// Depth swap: the main-menu set comes forward to its Awake z while the profile set
			// goes back by 40, so the main menu ends in front.
			New_Pos_BG_1.z = Mathf.MoveTowards (New_Pos_BG_1.z, BG_Pos_Front, Speed_BG_Back * Time.deltaTime);
			New_Pos_BG_2.z = Mathf.MoveTowards (New_Pos_BG_2.z, BG_Pos_Back, Speed_BG_Back * Time.deltaTime);
			
			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_BG_Reposition) {
			New_Pos_BG_1 = BG_Set_Main_Menu.transform.position;
			New_Pos_BG_2 = BG_Set_Profile.transform.position;
			
			// Both sets slide to x 0 and overlap, the main-menu set in front.
			New_Pos_BG_1.x = Mathf.MoveTowards (New_Pos_BG_1.x, BG_Pos_Center, Speed_BG_2 * Time.deltaTime);
			New_Pos_BG_2.x = Mathf.MoveTowards (New_Pos_BG_2.x, BG_Pos_Center, Speed_BG_2 * Time.deltaTime);
			
			BG_Set_Main_Menu.transform.position = New_Pos_BG_1;
			BG_Set_Profile.transform.position = New_Pos_BG_2;
		}
		if (Animate_Profile_Up) {
			New_Position = Obj_Profile.transform.position;
			// t is Speed_Profile_Drop alone, not scaled by deltaTime, so with 0.1 the y covers a
			// tenth of the remaining gap to 75 on each frame.
			New_Position.y = Mathf.Lerp (New_Position.y, Target_Position, Speed_Profile_Drop);
			Obj_Profile.transform.position = New_Position;
		}
	}
	public void Start_Transition_Switch_Backward_Transition () {
		Initialization ();
	}
	private void Initialization () {
		// The menus gather at Input_Script's middle marker, read fresh on every start.
		Pos_Menu_Together = IS.Pos_Obj_Middle.position.x;
		IS.enabled = false;
		
		// Fade and scroll stay off until Post_Process; the copy below must read MBF.Plane_1 and
		// Plane_2 before they are reassigned, or the main-menu planes would copy their own colour
		// and offset.
		MBF.enabled = false;
		MBS.enabled = false;
		BG_Main_Menu_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Main_Menu_2.renderer.material.color = MBF.Plane_2.renderer.material.color;
		BG_Main_Menu_1.renderer.material.mainTextureOffset = new Vector2 (MBF.Plane_1.renderer.material.mainTextureOffset.x, MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Main_Menu_2.renderer.material.mainTextureOffset = new Vector2 (MBF.Plane_2.renderer.material.mainTextureOffset.x, MBF.Plane_2.renderer.material.mainTextureOffset.y);
		// From here both background components drive the main-menu planes, which start from the
		// colour and texture offset the previous planes had.
		MBS.BG_1 = BG_Main_Menu_1;
		MBS.BG_2 = BG_Main_Menu_2;
		MBF.Plane_1 = BG_Main_Menu_1;
		MBF.Plane_2 = BG_Main_Menu_2;
		gameObject.GetComponent<Extra_Elements_Fade_Out> ().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out> ().enabled = true;
		// The main-menu objects are activated now so they can animate; the profile objects stay
		// active until Post_Process turns them off.
		BG_Set_Main_Menu.gameObject.SetActive (true);
		Obj_Main_Menu.SetActive (true);
		gameObject.GetComponent<FB_Input> ().enabled = false;

		// The main-menu set starts on the profile set's x and y but pushed back to BG_Pos_Back,
		// hidden behind it until the depth swap.
		BG_Set_Main_Menu.transform.position = new Vector3 (BG_Set_Profile.transform.position.x, BG_Set_Profile.transform.position.y, BG_Pos_Back);
		Allow_Left = true;
		// Step timing is 0.6 + 0.5 + 0.5 + 0.5 + 0.5 + 0.8 s, so Post_Process runs about 3.4 s
		// after the start.
		Animate_Profile_Object ();
	}	
	private void Animate_Profile_Object () {
		Animate_Profile_Up = true;
		Invoke ("BG_Saperate", 0.6f);
	}
	private void BG_Saperate () {
		Animate_Profile_Up = false;
		Animate_BG_Divide = true;
		Invoke ("BG_Alignment", 0.5f);
	}
	private void BG_Alignment () {
		Animate_BG_Divide = false;
		Animate_BG_Switch = true;
		Invoke ("BG_Reunion", 0.5f);
	}
	private void BG_Reunion () {
		IS.Button_Back.SetActive (false);
		IS.Button_Next.SetActive (false);
		Animate_BG_Switch = false;
		Animate_BG_Reposition = true;
		Invoke ("Menus_Together", 0.5f);
	}
	private void Menus_Together () {
		Icon_Exit.SetActive (true);
		Icon_Info.SetActive (true);
		gameObject.GetComponent<Extra_Buttons_Enter> ().enabled = true;
		Animate_BG_Reposition = false;
		Animate_Menus_Together = true;
		Invoke ("Menus_Saperate", 0.5f);
	}
	private void Menus_Saperate () {
		Animate_Menus_Together = false;
		Animate_Menus_Saperate = true;
		Invoke ("Post_Process", 0.8f);
	}
	private void Post_Process () {
		Animate_Menus_Saperate = false;
		gameObject.GetComponent<Extra_Elements_Fade_In> ().enabled = true;
		gameObject.GetComponent<Profile_FB_Script> ().enabled = true;
		// Input, fade and scroll come back only after every animation flag is off, and
		// IsTransition is cleared for Input_Script.
		IS.enabled = true;
		BG_Set_Profile.gameObject.SetActive (false);
		Obj_Profile.SetActive (false);
		MBF.enabled = true;
		MBS.enabled = true;
		IS.IsTransition = false;
		// Requests a bottom-centre banner ad through the AdMob Android plugin once the main menu
		// is back.
		AdMobAndroid.createBanner ("ca-app-pub-0000000000000000/0000000000", AdMobAndroidAd.BANNER, AdMobAdPlacement.kADMOB_AD_PLACEMENT_BOTTOM_CENTER);
		// Disabling stops Update; the next enabling runs the whole sequence again from
		// Initialization.
		enabled = false;
	}
}
