/*
 * Fades Element_1 and the optional Element_2 back up to the alpha they had at wake, for two
 * seconds after each enable, and turns Net_Shine back on on every platform except Android.
 */
using UnityEngine;

public class Extra_Elements_Fade_In : MonoBehaviour {

	public GameObject Element_1;
	public GameObject Element_2;

	private float Target_Alpha_1;
	private float Target_Alpha_2;

	private Color New_Color_1;
	private Color New_Color_2;

	public float Speed_1;
	public float Speed_2;

	void OnEnable () {


		Invoke("Disable_Me" , 2);
	}

	public GameObject Net_Shine;

	void Awake () {
		if(Application.platform == RuntimePlatform.Android)
		{

			// On Android, Element_2 and Net_Shine are hidden, and the platform check in Update
			// keeps Net_Shine off.
			if( Element_2 )
			{
				Element_2.SetActive(false);
			}
			Net_Shine.SetActive( false);
		}

		// The starting alpha is the target, so the fade only shows after something has lowered it;
		// Element_1 has no null check here and must be assigned.
		Target_Alpha_1 = Element_1.renderer.material.color.a;

		if( Element_2 )
		{
			Target_Alpha_2 = Element_2.renderer.material.color.a;
		}
	
	
	}
	
	void Update () {


		if( !Net_Shine.activeSelf && Application.platform != RuntimePlatform.Android)
		{
			Net_Shine.SetActive(true);
		}

		if( Element_1 )
		{

			New_Color_1 = Element_1.renderer.material.color;

			New_Color_1.a = Mathf.Lerp( New_Color_1.a , Target_Alpha_1 , Speed_1 * Time.deltaTime);

			Element_1.renderer.material.color = New_Color_1;

		}

		if(Element_2)
		{

			New_Color_2 = Element_2.renderer.material.color;
			
			New_Color_2.a = Mathf.Lerp( New_Color_2.a , Target_Alpha_2 , Speed_2 * Time.deltaTime);

			Element_2.renderer.material.color = New_Color_2;

		}


	}

	void Disable_Me()
	{

		this.enabled = false;

	}

}
