/*
 * Runs the quit-confirmation popup, which grows in when opened and shrinks away when cancelled.
 * Enable_Exit_Menu shows the popup at a tenth of its authored size, takes input away from
 * Input_Script and starts the icon-hiding slide; Update then grows the popup and unlocks the
 * cancel collider at full size. Escape or Button_No sets time back to normal speed, restores the
 * buttons and shrinks the popup. When it reaches its smallest size, Enable_Main_Menu returns
 * control and disables this script. Button_Yes quits the application.
 */
using UnityEngine;

public class Exit_Script : MonoBehaviour {

	public Camera Cam_UI;
	
	
	public Transform Exit_Menu;
	
	public Transform Exit_Menu_Parent;
	
	public GameObject Button_Info;
	public GameObject Button_Exit;
	
	private Ray R;
	private RaycastHit H;
	
	private float Min_Scale;
	private float Max_Scale;
	
	private float Current_Scale;
	
	private Vector3 New_Scale;
	
	private bool Zoom_Out;
	private bool Zoom_In;

	GameObject Sound_Heavy;

	public BoxCollider Cancel_Button;


	void Awake () {
	
		Sound_Heavy = Camera.main.GetComponent<Input_Script>().Sound_Heavy;
	
		Max_Scale = Exit_Menu.localScale.x;
		
		// E.g. an authored scale of 1 gives 0.1; growing at 1.8 per second then takes 0.5 seconds,
		// and shrinking at 4 per second takes about 0.23.
		Min_Scale = Max_Scale * 0.1f;
		
		Exit_Menu_Parent.gameObject.SetActive(false);
		this.enabled = false;
	}
	

	void Update () {
	
		if( Input.GetKeyDown(KeyCode.Escape))
		{

			Time.timeScale = 1.0f;

			Zoom_In = true;
			Zoom_Out = false;

			Button_Info.SetActive(true);
			Button_Exit.SetActive(true);

		}
	
		if( Input.GetKeyUp(KeyCode.Mouse0))
		{
		
			R = Cam_UI.ScreenPointToRay( Input.mousePosition);
			
			if ( Physics.Raycast ( R , out H ))
			{
			
				if( H.collider.name == "Button_No")
				{
					
					Time.timeScale = 1.0f;
					Zoom_In = true;
					Zoom_Out = false;
					
					Button_Info.SetActive(true);
					Button_Exit.SetActive(true);

					Instantiate(Sound_Heavy, Camera.main.transform.position , Quaternion.identity);

				}
				else if( H.collider.name == "Button_Yes")
				{
					
					Instantiate(Sound_Heavy, Camera.main.transform.position , Quaternion.identity);
					
					Application.Quit();
					
				}
			}
		}
		       
		
		if( Zoom_In)
		{
			New_Scale = Exit_Menu.localScale;
			
			 Current_Scale = New_Scale.x;
			
			 Current_Scale = Mathf.MoveTowards(Current_Scale, Min_Scale, (10 * .4f) * Time.deltaTime);
			
			New_Scale.x = Current_Scale;
			New_Scale.y = Current_Scale;
			New_Scale.z = Current_Scale; 
			
			Exit_Menu.localScale = New_Scale;
			
			// Exact comparison works because MoveTowards lands on the target value itself.
			if(Exit_Menu.localScale.x == Min_Scale)
			{
				
				Zoom_In = false;
				
				Enable_Main_Menu();
				
			}
		}
		else if (Zoom_Out)
		{
			
			
			New_Scale = Exit_Menu.localScale;
			
			Current_Scale = New_Scale.x;
			
			Current_Scale = Mathf.MoveTowards(Current_Scale, Max_Scale, (10 * .18f) * Time.deltaTime);
			
			New_Scale.x = Current_Scale;
			New_Scale.y = Current_Scale;
			New_Scale.z = Current_Scale; 
			
			Exit_Menu.localScale = New_Scale;
			
			// With timeScale at 0, deltaTime is 0, so the popup stops growing and the cancel
			// collider stays off until time runs again.
			if(Exit_Menu.localScale.x == Max_Scale && Time.timeScale == 1.0f)
			{
				Enable_Exit_Button();
				Zoom_Out = false;
				
			}
			
		}
		
	
	}

	void Enable_Exit_Button()
	{
	
		Cancel_Button.enabled = true;

	}

	
	public void Enable_Exit_Menu()
	{

		Cancel_Button.enabled = false;


		Exit_Menu_Parent.gameObject.SetActive(true);
		
		Exit_Menu.localScale = new Vector3(Min_Scale, Min_Scale, Min_Scale);
		
		Zoom_Out = true;
		
		Zoom_In = false;
		
		// Turning Input_Script off stops main menu clicks while the popup is open.
		gameObject.GetComponent<Input_Script>().enabled = false;
		
		gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
		
	}
	
	void Enable_Main_Menu()
	{
		
		gameObject.GetComponent<Input_Script>().enabled = true;
		
		gameObject.GetComponent<Extra_Buttons_Enter> ().enabled = true;
		
		Exit_Menu_Parent.gameObject.SetActive( false);
		this.enabled = false;
		
	}

	void Stop_Time( )
	{
	
		Time.timeScale = 0.0f;
	
	}

}
