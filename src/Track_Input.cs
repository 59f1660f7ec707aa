/*
 * Runs the track-selection screen: touch buttons, the back key, and a spinning carousel. Vertical
 * touch movement becomes z torque on this object's rigidbody, damped by a smoothed position that
 * trails the finger. A button fires only when the touch begins and ends on it. Next opens loading
 * screen 4, while Previous and Escape open loading screen 2, with a beep when sound is on.
 */
using UnityEngine;

public class Track_Input : MonoBehaviour 
{
	public GameObject Plane_Back,Plane_Next;
	public Texture Tex_Back_Normal,Tex_Back_Highlight,Tex_Next_Normal,Tex_Next_Highlight;

	public float Torque_Factor;
	public GameObject Cam_UI;

	float Current_Pos,Target_Pos,Pos_Difference;
	Ray R;
	RaycastHit H;

	public GameObject Loading_Object;

	string Obj_Name;

	GameObject Audio_Beep_Normal,Audio_Beep_Heavy;
	int Sound_Status;
	//==============================================
	void Awake()
	{
		// Sound defaults to on (1) when no preference is saved.
		Sound_Status = PlayerPrefs.GetInt("Sound_Status",1);
		Audio_Beep_Normal = GameObject.Find("FX_Normal");
		Audio_Beep_Heavy = GameObject.Find("FX_Heavy");
	}

	void Start()
	{
		Time.timeScale = 1;


		Loading_Object = GameObject.FindWithTag("Loading_Screen");
		Loading_Object.SetActive(false);
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Play_Heavy_Beep();
			Loading_Object.SetActive(true);
			Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(2);
		}

		// Holds the object at its local origin so only the torque-driven rotation has an effect.
		transform.localPosition = new Vector3(0,0,0);

		if(Input.touchCount > 0)
		{
		    R = Cam_UI.camera.ScreenPointToRay(Input.GetTouch(0).position);

			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Pressing resets the smoothed position so a new swipe starts without leftover
				// spin, and forgets the button the last touch began on.
				Current_Pos = Input.GetTouch(0).position.y;
				Obj_Name = string.Empty;
			}

			Target_Pos = Input.GetTouch(0).position.y;


			if(Physics.Raycast(R,out H))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// Only set when the ray hits at touch start. A touch that starts on empty
					// space keeps the empty name and can fire no button.
					Obj_Name = H.collider.name;
				}

				if(H.collider.name == "UI_Next")
				{
					Plane_Next.renderer.material.mainTexture = Tex_Next_Highlight;
				}
				else if (H.collider.name == "UI_Previous")
				{
					Plane_Back.renderer.material.mainTexture = Tex_Back_Highlight;
				}

				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					// Press and release must both be on the same button, so sliding off before
					// lifting does nothing.
					if(H.collider.name == "UI_Next" && Obj_Name == "UI_Next")
					{
						Play_Heavy_Beep();
						Loading_Object.SetActive(true);
						Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(4);
					}
					else if (H.collider.name == "UI_Previous" && Obj_Name == "UI_Previous")
					{
						Play_Heavy_Beep();
						Loading_Object.SetActive(true);
						Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(2);
					}
				}
			}

			// Any release resets the highlights, also where the ray hits nothing.
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Plane_Back.renderer.material.mainTexture = Tex_Back_Normal;
				Plane_Next.renderer.material.mainTexture = Tex_Next_Normal;
			}
		}

		// Current_Pos trails the finger. Torque is proportional to the lag, so a finger at 200
		// with Current_Pos at 100 gives -100 * Torque_Factor, and the torque fades as the gap
		// closes.
		Current_Pos = Mathf.Lerp(Current_Pos,Target_Pos,Time.deltaTime*2);
		Pos_Difference = Current_Pos - Target_Pos ;

		rigidbody.AddRelativeTorque(0,0,Torque_Factor*Pos_Difference);
	}

	/// <summary>
	/// Restarts the clip from the beginning if it is already playing, so rapid taps each produce a
	/// fresh beep.
	/// </summary>
	void Play_Normal_Beep()
	{
		if(Sound_Status == 1)
		{
			if(Audio_Beep_Normal.audio.isPlaying)
			{
				Audio_Beep_Normal.audio.Stop();
				Audio_Beep_Normal.audio.Play();
			}
			else
			{
				Audio_Beep_Normal.audio.Play();
			}
		}
	}

	void Play_Heavy_Beep()
	{
		if(Sound_Status == 1)
		{
			if(Audio_Beep_Heavy.audio.isPlaying)
			{
				Audio_Beep_Heavy.audio.Stop();
				Audio_Beep_Heavy.audio.Play();
			}
			else
			{
				Audio_Beep_Heavy.audio.Play();
			}
		}
	}
}
