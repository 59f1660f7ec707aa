/*
 * Drives the replay screen. A stop button slides into view on any click and slides away after
 * Wait_Time. Clicks raycast from the UI camera, and the action depends on the name of the collider
 * hit. Escape or the stop button ends the replay through Global_Status; the other buttons restart
 * the replay or load a level behind the loading screen, each with a heavy beep when sound is on.
 */
using UnityEngine;

public class Replay_UI : MonoBehaviour {

	public GameObject Stop_Button;
	
	public float Wait_Time;
	
	public float Animate_Speed;
	
	public float Up_Pos, Down_Pos;
	
	int Dir;
	
	Vector3 button_pos;
	
	Ray R;
	RaycastHit H;
	
	GameObject Cam_UI;
	
	Global_Status Global_Script;
	
	public GameObject Loading_Object;
	
	GameObject Audio_Beep_Normal, Audio_Beep_Heavy;
	int Sound_Status;
	
	void Awake(){
		// Sound defaults to on when the preference has never been written.
		Sound_Status = PlayerPrefs.GetInt("Sound_Status" , 1);
		Audio_Beep_Normal = GameObject.Find("FX_Normal");
		Audio_Beep_Heavy = GameObject.Find("FX_Heavy");
		Dir = 0;
		Global_Script = Camera.main.GetComponent<Global_Status>();
		Cam_UI = Global_Script.Cam_UI;
		Loading_Object = GameObject.FindWithTag("Loading_Screen");
	}
	
	void Start(){
		Cam_UI = Global_Script.Cam_UI;
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Play_Heavy_Beep();
			Global_Script.Stop_Replay();
		}
		if(!Cam_UI){
			Cam_UI = Global_Script.Cam_UI;
		}
		button_pos = Stop_Button.transform.localPosition;
		// Dir 0 eases the button toward Down_Pos. Dir 1 eases it toward Up_Pos at 60 percent of
		// Animate_Speed, so hiding is slower than showing.
		if(Dir == 0){
			button_pos.y = Mathf.Lerp(button_pos.y, Down_Pos, Time.deltaTime * Animate_Speed);
		}else if(Dir == 1){
			button_pos.y = Mathf.Lerp(button_pos.y, Up_Pos, Time.deltaTime * Animate_Speed * 0.6f);
		}
		Stop_Button.transform.localPosition = button_pos;
		
		
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Show_Button();
		}
		
		if(Input.GetKeyUp(KeyCode.Mouse0)){
			R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(R, out H)){
				if(H.collider.name == "UI_Stop"){
					Play_Heavy_Beep();
					Global_Script.Stop_Replay();
				}else if(H.collider.name == "UI_View_Replay"){
					Play_Heavy_Beep();
					Global_Script.Show_Replay();
				}else if(H.collider.name == "UI_Retry"){
					// Retry acts only when the IsTemporaryUnlock preference exists; otherwise the
					// click does nothing.
					if(PlayerPrefs.HasKey("IsTemporaryUnlock")){
						Cam_UI.camera.aspect = Global_Script.camera.aspect;
						Play_Heavy_Beep();
						Loading_Object.SetActive(true);
						Global_Script.Result_Object.SetActive(false);
						Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(Application.loadedLevel);
					}
				}else if(H.collider.name == "UI_Next"){
					Cam_UI.camera.aspect = Global_Script.camera.aspect;
					Play_Heavy_Beep();
					Loading_Object.SetActive(true);
					Global_Script.Result_Object.SetActive(false);
					// Next always loads build index 1, while Retry reloads the current level.
					Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(1);
				}
			}
		}
	}
	
	/// <summary>
	/// Each call queues Set_Hide_Val anew, cancelling the one queued earlier.
	/// </summary>
	public void Show_Button(){
		// Pressing again before Wait_Time elapses keeps the button shown for a full Wait_Time from
		// the latest press.
		Dir = 0;
		CancelInvoke("Set_Hide_Val");
		Invoke("Set_Hide_Val", Wait_Time);
	}
	
	public void Set_Hide_Val(){
		Dir = 1;
	}
	
	
	void Play_Normal_Beep(){
		if(Sound_Status == 1){
			if(Audio_Beep_Normal.audio.isPlaying){
				Audio_Beep_Normal.audio.Stop();
				Audio_Beep_Normal.audio.Play();
			}else{
				Audio_Beep_Normal.audio.Play();
			}
		}
	}
	
	/// <summary>
	/// A beep that is already playing is stopped and restarted, so each rapid click sounds from the
	/// start.
	/// </summary>
	void Play_Heavy_Beep(){
		if(Sound_Status == 1){
			if(Audio_Beep_Heavy.audio.isPlaying){
				Audio_Beep_Heavy.audio.Stop();
				Audio_Beep_Heavy.audio.Play();
			}else{
				Audio_Beep_Heavy.audio.Play();
			}
		}
	}
}
