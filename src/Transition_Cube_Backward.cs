/*
 * Plays a timed backward transition from the track selection screen to the main menu. Enabling the
 * component runs Set_Necessary_Values, which parks the five menu items off screen at the right,
 * pauses the input and background scripts and parents both background groups to Pivot. An Invoke
 * chain then turns on one animation flag at a time, and each step clears the flag before it.
 * Update reads those flags every frame: the ten track items gather to the middle and slide out
 * right, Pivot turns, and the menu items slide in to the middle and spread back to the x positions
 * saved in Awake. Post_Process hands control back to the paused scripts and disables the
 * component.
 */
using UnityEngine;

public class Transition_Cube_Backward : MonoBehaviour {
	
	public Transform Pivot;
	//BGs
	public GameObject Object_Main_Menu;
	public GameObject Object_Track_Selection;
	public GameObject BG_Group_Main_Menu;
	public GameObject BG_Group_Multi_Player;
	public GameObject BG_Main_Menu_1;
	public GameObject BG_Main_Menu_2;
	//Menu Elements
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
	//Speeds
	public float Speed_Menus_Together;
	public float Speed_Menus_Hide;
	public float Speed_BG_Cube;
	public float Speed_Menus_Enter;
	public float Speed_Menus_Saperate;
	
	public GameObject Icon_Info;
	public GameObject Icon_Exit;
	
	//Animation Toggles
	bool Animate_Menus_Together = false;
	bool Animate_Menus_Hide = false;
	bool Animate_Cube_Transition = false;
	bool Animate_Menus_Enter = false;
	bool Animate_Menus_Saperate = false;
	//Store Position for elements
	Vector3 Pos_Current_1;
	Vector3 Pos_Current_2;
	Vector3 Pos_Current_3;
	Vector3 Pos_Current_4;
	Vector3 Pos_Current_5;
	Vector3 Pos_Current_6;
	Vector3 Pos_Current_7;
	Vector3 Pos_Current_8;
	Vector3 Pos_Current_9;
	Vector3 Pos_Current_10;
	/// <summary>
	/// This is the home x of each menu item, read in Awake before anything moves the items. The
	/// separate step eases the items back to these values.
	/// </summary>
	float Target_Pos_1;
	float Target_Pos_2;
	float Target_Pos_3;
	float Target_Pos_4;
	float Target_Pos_5;
	float Target_Rotation;
	Vector3 Current_Rotation;
	float Pos_Menus_Off_Screen;
	float Pos_Menus_Together;
	float Pos_Menus_Enter;
	float Pos_Menus_Prepare;
	
	//Component Reference
	Main_Menu_BGs_Fade MBF;
	Main_Menu_BG_Scroll MBS;
	Input_Script IS;
	
	public GameObject Text_Current;
	
	float Pos_Left = -102f;
	float Speed_Text_Left = 3f;
	Vector3 New_Text_Pos_1;
	
	/// <summary>
	/// Set_Necessary_Values sets this flag and nothing in this class clears it. The text stops
	/// moving only when Post_Process disables the component and Update stops running.
	/// </summary>
	bool Allow_Left;
		
	void Awake () {
		// All three components are looked up on this same GameObject. Set_Necessary_Values pauses
		// them and Post_Process resumes the fade and scroll scripts.
		MBF = gameObject.GetComponent<Main_Menu_BGs_Fade>();
		MBS = gameObject.GetComponent<Main_Menu_BG_Scroll>();
		IS = gameObject.GetComponent<Input_Script>();
		
		Target_Pos_1 = Menu_1.position.x;
		Target_Pos_2 = Menu_2.position.x;
		Target_Pos_3 = Menu_3.position.x;
		Target_Pos_4 = Menu_4.position.x;
		Target_Pos_5 = Menu_5.position.x;
		
		// The component starts disabled so Update does nothing. A later enable fires OnEnable,
		// which starts the sequence.
		this.enabled = false;
	}
	
	void Update () {
		if (Allow_Left) {
			New_Text_Pos_1 = Text_Current.transform.localPosition;
			// Lerp moves a fixed share of the remaining gap each frame. At 60 fps the factor is 3
			// * 1/60 = 0.05, so from x = 0 the first frame lands at -5.1 and the next at about
			// -9.9, slowing as x nears -102. Lerp clamps the factor to 1, so a very long frame
			// snaps straight to the target.
			New_Text_Pos_1.x = Mathf.Lerp(New_Text_Pos_1.x , Pos_Left , Speed_Text_Left * Time.deltaTime);
			Text_Current.transform.localPosition = New_Text_Pos_1;
		}
		
		// This block gathers all ten track items toward the middle x for the 0.5 seconds before
		// Menus_Off_Screen runs. Like every Lerp step here, the move is eased and need not reach
		// its target before the flag is cleared.
		if (Animate_Menus_Together) {
			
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
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_6.x = Mathf.Lerp(Pos_Current_6.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_7.x = Mathf.Lerp(Pos_Current_7.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_8.x = Mathf.Lerp(Pos_Current_8.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_9.x = Mathf.Lerp(Pos_Current_9.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_10.x = Mathf.Lerp(Pos_Current_10.x , Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime );
			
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
		
		// This block slides the track items toward the right off-screen x. Its rate comes from
		// Speed_Menus_Together.
		if (Animate_Menus_Hide) {
			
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
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_6.x = Mathf.Lerp(Pos_Current_6.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_7.x = Mathf.Lerp(Pos_Current_7.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_8.x = Mathf.Lerp(Pos_Current_8.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_9.x = Mathf.Lerp(Pos_Current_9.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			Pos_Current_10.x = Mathf.Lerp(Pos_Current_10.x , Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime );
			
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
		
		if (Animate_Cube_Transition) {
			Current_Rotation = Pivot.eulerAngles;
			// Speed_BG_Cube is degrees a frame at the game's 60 fps; the step is scaled by the
			// frame's time, so a slower device turns as far in the 0.8 second window. It stops
			// exactly at the target.
			Current_Rotation.y = Mathf.MoveTowards(Current_Rotation.y , Target_Rotation , Speed_BG_Cube * 60 * Time.deltaTime);
			Pivot.eulerAngles = Current_Rotation;
		}
		
		// This block brings the five menu items from the off-screen x set in Set_Necessary_Values
		// to the middle x. Both of those x values come from marker transforms on Input_Script.
		if (Animate_Menus_Enter) {
		
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x , Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x , Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x , Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x , Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x , Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime );
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
			
		}
		
		// This block spreads the menu items from the middle back to the x positions saved in
		// Awake. Its rate comes from Speed_Menus_Enter.
		if (Animate_Menus_Saperate) {
		
			Pos_Current_1 = Menu_1.position;
			Pos_Current_2 = Menu_2.position;
			Pos_Current_3 = Menu_3.position;
			Pos_Current_4 = Menu_4.position;
			Pos_Current_5 = Menu_5.position;
			
			Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x , Target_Pos_1, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x , Target_Pos_2, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x , Target_Pos_3, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x , Target_Pos_4, Speed_Menus_Enter * Time.deltaTime );
			Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x , Target_Pos_5, Speed_Menus_Enter * Time.deltaTime );
			
			Menu_1.position = Pos_Current_1;
			Menu_2.position = Pos_Current_2;
			Menu_3.position = Pos_Current_3;
			Menu_4.position = Pos_Current_4;
			Menu_5.position = Pos_Current_5;
			
		}
		
	}

	void OnEnable () {
		Start_Cube_Transition_Backward();
	}
	
	/////////// Function For Main Menu Behaviour (Animate Selection Menu out then Rotate and show Main Menu)
	public void Start_Cube_Transition_Backward () {
		Set_Necessary_Values();
		// From here the timeline is: gather at 0.1 s, hide at 0.6 s, rotate at 1.1 s, menus enter
		// at 1.9 s, spread at 2.3 s and finish at 3.0 s. Invoke finds each method by its string
		// name, so renaming a step method breaks the chain without a compile error.
		Invoke("Menus_Together" , 0.1f); 
	}
	
	void Set_Necessary_Values () {
		// The off-screen and middle x values are read from the Input_Script markers on every run,
		// so moving a marker changes the paths on the next enable.
		Pos_Menus_Off_Screen = IS.Pos_Obj_Right_Out.position.x;
		Pos_Menus_Together = IS.Pos_Obj_Middle.position.x;
		Pos_Menus_Enter = IS.Pos_Obj_Middle.position.x;
		
		// Each menu item keeps its own y but takes the z of the track item in the same slot.
		Menu_1.position = new Vector3(Pos_Menus_Off_Screen , Menu_1.position.y , Track_1.position.z);
		Menu_2.position = new Vector3(Pos_Menus_Off_Screen , Menu_2.position.y , Track_2.position.z);
		Menu_3.position = new Vector3(Pos_Menus_Off_Screen , Menu_3.position.y , Track_3.position.z);
		Menu_4.position = new Vector3(Pos_Menus_Off_Screen , Menu_4.position.y , Track_4.position.z);
		Menu_5.position = new Vector3(Pos_Menus_Off_Screen , Menu_5.position.y , Track_5.position.z);
		
		// Pausing input and the background fade and scroll scripts stops them acting on the planes
		// while the cube turns.
		IS.enabled = false;
		MBF.enabled = false;
		MBS.enabled = false;
		
		// Colours and texture offsets are copied from the planes MBF currently drives before MBF
		// and MBS are pointed at the main-menu planes. If the reassignment came first, each
		// main-menu plane would copy from itself, and the look of the old background would not
		// carry over.
		BG_Main_Menu_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
		BG_Main_Menu_2.renderer.material.color = MBF.Plane_2.renderer.material.color;
		
		BG_Main_Menu_1.renderer.material.mainTextureOffset = new Vector2(MBF.Plane_1.renderer.material.mainTextureOffset.x , MBF.Plane_1.renderer.material.mainTextureOffset.y);
		BG_Main_Menu_2.renderer.material.mainTextureOffset = new Vector2(MBF.Plane_2.renderer.material.mainTextureOffset.x , MBF.Plane_2.renderer.material.mainTextureOffset.y);
		MBS.BG_1 = BG_Main_Menu_1;
		MBS.BG_2 = BG_Main_Menu_2;
		MBF.Plane_1 = BG_Main_Menu_1;
		MBF.Plane_2 = BG_Main_Menu_2;
		
		gameObject.GetComponent<Extra_Elements_Fade_Out>().enabled = true;
		gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
		
		BG_Group_Main_Menu.gameObject.SetActive(true);
		Object_Main_Menu.SetActive(true);
		
		// Parenting both groups to Pivot lets the single y rotation in Update carry them together.
		// Post_Process detaches them again.
		BG_Group_Main_Menu.transform.parent = Pivot;
		BG_Group_Multi_Player.transform.parent = Pivot;
		
		Allow_Left = true;
	}
	
	//Animation Sequence (After menu pops in)
	void Menus_Together () {
		Animate_Menus_Together = true;
		Invoke("Menus_Off_Screen" , 0.5f);
	}
	
	void Menus_Off_Screen () {
		Animate_Menus_Together = false;
		Animate_Menus_Hide = true;
		Invoke("Box_Transition" , 0.5f);
	}
	
	void Box_Transition () {
		// The Back and Next buttons on Input_Script are hidden as the rotation starts, 0.5 s after
		// the hide step began.
		IS.Button_Back.SetActive(false);
		IS.Button_Next.SetActive(false);
		
		Animate_Menus_Hide = false;
		Animate_Cube_Transition = true;
		Invoke("Icons_Enter" , 0.8f);
	}
	
	void Icons_Enter () {
		Icon_Exit.SetActive(true);
		Icon_Info.SetActive(true);
		
		// Extra_Buttons_Enter is switched on as the menu items start to enter, and the Info and
		// Exit icons appear in the same frame.
		gameObject.GetComponent<Extra_Buttons_Enter>().enabled = true;
	
		Animate_Cube_Transition = false;
		Animate_Menus_Enter = true;
		Invoke("Icons_Saperate" , 0.4f);
	}
	
	void Icons_Saperate () {
		Animate_Menus_Enter = false;
		Animate_Menus_Saperate = true;
		Invoke("Post_Process" , 0.7f);
	}
	
	void Post_Process () {
		Animate_Menus_Saperate = false;
		
		// Input_Script is re-enabled here, after the menus have settled, and IsTransition is
		// cleared further down in this method.
		gameObject.GetComponent<Extra_Elements_Fade_In>().enabled = true;
		gameObject.GetComponent<Input_Script>().enabled = true;
		
		MBF.enabled = true;
		MBS.enabled = true;
		BG_Group_Multi_Player.gameObject.SetActive(false);
		Object_Track_Selection.SetActive(false);
		
		// Setting parent to null makes both groups root objects again. Because the
		// Transform.parent setter keeps world positions, they stay where the rotation left them.
		BG_Group_Main_Menu.transform.parent = null;
		BG_Group_Multi_Player.transform.parent = null;
		
		IS.IsTransition = false;
		// Every run that reaches this point requests a 320x50 banner at the top left.
		AdMobAndroid.createBanner(
			"YOUR_ADMOB_BANNER_AD_UNIT_ID",
			AdMobAndroidAd.phone320x50,
			AdMobAdPlacement.TopLeft);
		// Disabling the component stops Update, which also ends the text easing started by
		// Allow_Left. The next enable starts a fresh run through OnEnable.
		this.enabled = false;
	}
}
