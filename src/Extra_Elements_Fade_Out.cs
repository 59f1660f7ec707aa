/*
 * Fades Element_1 and the optional Element_2 toward zero alpha for two seconds after each enable,
 * turns Net_Shine off, then disables itself.
 */
using UnityEngine;

public class Extra_Elements_Fade_Out : MonoBehaviour {

	public GameObject Element_1;
	public GameObject Element_2;

	private float Target_Alpha;

	private Color New_Color_1;
	private Color New_Color_2;

	public float Speed_1;
	public float Speed_2;

	void OnEnable () {


		Invoke("Disable_Me" , 2);
	}

	public GameObject Net_Shine;

	void Start () {
	
		Target_Alpha = 0.0f;

	}
	
	void Update () {
	
		if( Net_Shine.activeSelf)
		{

			Net_Shine.SetActive(false);
		}

		if( Element_1 )
		{
			
			New_Color_1 = Element_1.renderer.material.color;
			
			// Closes Speed_1 * deltaTime of the gap each frame; e.g. a speed of 5 at 60 fps closes
			// about 8 percent per frame, leaving almost no alpha after two seconds.
			New_Color_1.a = Mathf.Lerp( New_Color_1.a , Target_Alpha , Speed_1 * Time.deltaTime);
			
			Element_1.renderer.material.color = New_Color_1;
			
		}
		
		if(Element_2)
		{
			
			New_Color_2 = Element_2.renderer.material.color;
			
			New_Color_2.a = Mathf.Lerp( New_Color_2.a , Target_Alpha , Speed_2 * Time.deltaTime);
			
			Element_2.renderer.material.color = New_Color_2;
			
		}

			
	}

	void Disable_Me()
	{
		
		this.enabled = false;
		
	}
}
