/*
 * Switches replay cameras when the player's bike enters this trigger. The main camera is turned on
 * or off through its Camera component, and the head, back and front cameras are activated or
 * deactivated as objects.
 */
using UnityEngine;

public class Replay_Camera_Change : MonoBehaviour {

	public GameObject Cam_Main;
	public GameObject Cam_Head;
	public GameObject Cam_Back;
	public GameObject Cam_Front;

	public bool Enable_Main;
	public bool Enable_Head;
	public bool Enable_Back;
	public bool Enable_Front;
	
	private Global_Status GS;

	void Start () {

		GS = Camera.main.GetComponent<Global_Status> ();

		Cam_Main=GameObject.FindWithTag("MainCamera"); // normal cam
		Cam_Head=GS.Camera_Head; // head cam
		Cam_Front=GS.Camera_Front; //front cam
		Cam_Back=GS.Camera_Back; // back cam
	}

	
	void OnTriggerEnter(Collider C)
	{
		// Flags are checked in the order main, head, back, front. The first one set is turned on
		// and each earlier one is turned off, while later ones are left untouched. For example,
		// only Enable_Back set gives main off, head off, back on, front unchanged.
		if(C.collider.tag=="Player_Bike") //player collider is 'bike body crash'
		{
				
				if(Enable_Main)
			{
					Cam_Main.camera.enabled=true;
			}
				else 
				{
					Cam_Main.camera.enabled=false;
					
					
					
					if(Enable_Head)
					{
						Cam_Head.SetActive(true);
					}
					else
					{
						Cam_Head.SetActive(false);
						
						if(Enable_Back)
							Cam_Back.SetActive(true);
						else
						{
							Cam_Back.SetActive(false);
							
							if(Enable_Front)
								Cam_Front.SetActive(true);
							else
							{
								Cam_Front.SetActive(false);
							}
						}
					}}
			
		}
	}
	
}
