/*
 * Slides the top and bottom icon sets back to Y 42 and -43 for two seconds each time it is
 * enabled, then turns itself off; it starts disabled.
 */
using UnityEngine;

public class Extra_Buttons_Enter : MonoBehaviour {
	
	private float Pos_Up_Default = 42.0f;
	private float Pos_Down_Default = -43.0f;
	
	public Transform Icons_Set_Up;
	public Transform Icons_Set_Down;
	
	
	private Vector3 Pos_Up_New;
	private Vector3 Pos_Down_New;
	
	public float Speed_Up_Show;
	public float Speed_Down_Show;
	
	void Awake ( ) {
	
		this.enabled = false;

	}
	void OnEnable () {
		
		Invoke("Disable_Me" , 2);
	}


	void Update () {
	
		Pos_Up_New =  Icons_Set_Up.localPosition;
		Pos_Down_New = Icons_Set_Down.localPosition;
		
		// Speed is a fraction of the remaining gap closed per frame, e.g. 0.1 closes 10 percent
		// each frame.
		Pos_Up_New.y = Mathf.Lerp (Pos_Up_New.y , Pos_Up_Default , Speed_Up_Show);
		Pos_Down_New.y = Mathf.Lerp (Pos_Down_New.y , Pos_Down_Default , Speed_Down_Show);
		
		Icons_Set_Up.localPosition = Pos_Up_New;
		Icons_Set_Down.localPosition = Pos_Down_New;
	
	}

	void Disable_Me()
	{
	
		this.enabled = false;
	
	}
}
