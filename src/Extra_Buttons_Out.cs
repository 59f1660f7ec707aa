/*
 * Slides the top and bottom icon sets out to Y 55 and -55 for one second after being enabled, then
 * hides Button_Info and Button_Close and turns itself off; it starts disabled.
 */
using UnityEngine;

public class Extra_Buttons_Out : MonoBehaviour {

	private float Pos_Up = 55;
	private float Pos_Down = -55;
	
	public Transform Icons_Set_Up;
	public Transform Icons_Set_Down;
	
	
	private Vector3 Pos_Up_New;
	private Vector3 Pos_Down_New;
	
	public float Speed_Up_Hide;
	public float Speed_Down_Hide;
	
	
	public GameObject Button_Info;
	public GameObject Button_Close;


	void Awake ( ) {
	
		this.enabled = false;

	}

	void OnEnable ( ) {
	
		Invoke("Disable_Me" , 1);

	}

	void Update () {
	
			Pos_Up_New =  Icons_Set_Up.localPosition;
			Pos_Down_New = Icons_Set_Down.localPosition;
			
			// The Lerp fraction applies per frame and is not scaled by deltaTime.
			Pos_Up_New.y = Mathf.Lerp (Pos_Up_New.y , Pos_Up , Speed_Up_Hide);
			Pos_Down_New.y = Mathf.Lerp (Pos_Down_New.y , Pos_Down , Speed_Down_Hide);
			
			Icons_Set_Up.localPosition = Pos_Up_New;
			Icons_Set_Down.localPosition = Pos_Down_New;
	
	}

	void Disable_Me()
	{

		Button_Info.SetActive(false);
		Button_Close.SetActive(false);
		this.enabled = false;
	
	}
}
