/*
 * Runs a settings panel that loads music, sound, control, trajectory and directional settings from
 * PlayerPrefs on Awake, draws them, and then turns clicks on named colliders seen by the UI camera
 * into changes that are saved to PlayerPrefs straight away. Each Set_* method redraws its switch,
 * icon and status text, activates whichever collider of its ON/OFF pair leads to the opposite
 * state, and writes its PlayerPrefs key, so the saved state follows the screen. Music and sound
 * volume are each an integer step from 0 to 10 that drives four things: a dial turned 27 degrees
 * per step, a row of dot meshes lit one at a time through the cursors i and k, an indicator
 * material, and audio volume at 0.1 per step. Cam_UI is looked up in Start and is used for every
 * raycast in Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class Settings_Input : MonoBehaviour {
	
	/// <summary>
	/// Sound objects that Update clones at the main camera position as click feedback. Set_Sound_ON
	/// and Set_Sound_OFF set their audio volume to the sound step.
	/// </summary>
	public GameObject Sound_Big_Switch_ON;
	public GameObject Sound_Big_Switch_OFF;
	public GameObject Sound_Small_Switch_ON;
	public GameObject Sound_Small_Switch_OFF;
	/// <summary>
	/// Awake overwrites this and Sound_Light with the objects from the main camera's Input_Script,
	/// so the sound volume setting also reaches those gameplay sounds.
	/// </summary>
	public GameObject Sound_Heavy;
	public GameObject Sound_Light;
	
	/// <summary>
	/// Dials that Update turns on local Y toward volume × 27 degrees, so step 10 sits at 270.
	/// </summary>
	public Transform  Music_Roter;
	public Transform  Sound_Roter;
	public GameObject Music_Indicator_Mesh;
	public GameObject Sound_Indicator_Mesh;
	
	/// <summary>
	/// Dot meshes indexed by volume step. Set_Defaults and the dot walkers index up to the current
	/// volume, so each list needs 11 entries to cover step 10.
	/// </summary>
	public List<GameObject> Music_Dot_Mesh;
	public List<GameObject> Sound_Dot_Mesh;
	/// <summary>
	/// Indexed directly by the current volume step, so it needs an entry for each step from 0 to
	/// 10.
	/// </summary>
	public List<Material>   Volume_Materials;
	public  Material		Volume_Disable;

	/// <summary>
	/// Each ON/OFF pair has one active collider at a time. The active one is the switch that moves
	/// to the other state, so Col_Music_ON is active while music is off.
	/// </summary>
	public GameObject Col_Music_ON;
	public GameObject Col_Music_OFF;	
	public GameObject Col_Sound_ON;
	public GameObject Col_Sound_OFF;
    public GameObject Col_Touch_ON;
	public GameObject Col_Touch_OFF;
	public GameObject Col_Tilt_ON;
	public GameObject Col_Tilt_OFF;
	public GameObject Col_Trejectory_ON;
	public GameObject Col_Trejectory_OFF;
	public GameObject Col_Directional_ON;
	public GameObject Col_Directional_OFF;
	
	public GameObject Icon_Music;
	public GameObject Icon_Sound;	
	public GameObject Icon_Controls;
	public GameObject Icon_Touch;
	public GameObject Icon_Tilt;
	public GameObject Icon_Trejectory;
	public GameObject Icon_Directional;
	public GameObject Status_Music;
	public GameObject Status_Sound;
	public GameObject Status_Controls;
	public GameObject Status_Trejectory;
	public GameObject Status_Directional;
	
	public GameObject Switch_Music;
	public GameObject Switch_Sound;
	public GameObject Switch_Tilt;
	public GameObject Switch_Touch;
	public GameObject Switch_Trejectory;
	public GameObject Switch_Directional;
	
	public Texture Switch_Big_ON;
	public Texture Switch_Big_OFF;
	public Texture Switch_Small_ON;
	public Texture Switch_Small_OFF;
	public Texture Icon_Music_ON;
	public Texture Icon_Music_OFF;
	public Texture Icon_Sound_ON;
	public Texture Icon_Sound_OFF;
	public Texture Icon_Tilt_White;
	public Texture Icon_Tilt_Blue;
	public Texture Icon_Tilt_Black;
	public Texture Icon_Touch_White;
	public Texture Icon_Touch_Blue;
	public Texture Icon_Touch_Black;
	public Texture Icon_Trejectory_ON;
	public Texture Icon_Trejectory_OFF;
	public Texture Icon_Directional_ON;
	public Texture Icon_Directional_OFF;
	public Texture Text_ON;
	public Texture Text_OFF;
	public Texture Text_Tilt;
	public Texture Text_Touch;
	
	/// <summary>
	/// Volume steps from 0 to 10. A value of 0 also stands for that channel being off.
	/// </summary>
	private int Current_Music_Volume;
	private int Current_Sound_Volume;
	
	private Vector3 New_Music_Rotation;
	private Vector3 New_Sound_Rotation;
	
	/// <summary>
	/// The ray and hit are reused by both input blocks in Update.
	/// </summary>
	private RaycastHit H;
	private Ray R;
	private GameObject Cam_UI;

	/// <summary>
	/// i and k track how many music and sound dots are currently lit. The dot walkers step them one
	/// unit at a time toward the current volume.
	/// </summary>
	private int i;
	private int j;
	private int k;

	/// <summary>
	/// The input blocks set this to false and then test it, so their bodies run on every matching
	/// frame.
	/// </summary>
	private bool      Done;
	/// <summary>
	/// Delay before the dot walk starts after a dot is pressed.
	/// </summary>
	private float 	  Wait = 0.15f;
	
	private Vector3   New_Pos;
	/// <summary>
	/// The music player, kept across scene loads by Awake. Its AudioSource volume is the music step
	/// × 0.1.
	/// </summary>
	public  GameObject MO;
	
	/// <summary>
	/// Set_Defaults runs here in Awake because it writes the Sound_Heavy and Sound_Light volumes,
	/// so those objects must be fetched first.
	/// </summary>
	private void Awake () {
		
		Sound_Heavy = Camera.main.GetComponent<Input_Script>().Sound_Heavy;
		Sound_Light = Camera.main.GetComponent<Input_Script>().Sound_Light;
		Set_Defaults ();
		DontDestroyOnLoad (MO);
	}
	
	private void Start () {
		// Update raycasts through this camera's ScreenPointToRay, so an object tagged Camera_UI
		// must exist by the time of the first click.
		Cam_UI = GameObject.FindWithTag("Camera_UI");
	}
	
	/// <summary>
	/// Restores every setting from PlayerPrefs. Missing keys default to volume 10, tilt controls,
	/// and music, sound, trajectory and directional all on.
	/// </summary>
	void Set_Defaults () {
		
		// If the stored status is off, Set_Music_OFF and Set_Sound_OFF below reset these loaded
		// volumes to 0 and save that.
		Current_Music_Volume = PlayerPrefs.GetInt ("Music_Volume", 10);
		Current_Sound_Volume = PlayerPrefs.GetInt ("Sound_Volume", 10);
		
		if ( PlayerPrefs.GetInt ("Input_Type", 0) == 0 ) {
			Set_Controls_Tilt ();
		} else {
			Set_Controls_Touch ();
		}
		
		if ( PlayerPrefs.GetInt ("Music_Status", 1) == 0 ) {
			
			// The cursor i is still 0 here, so the Set_Music_Dots call inside Set_Music_OFF only
			// turns off dot 0 and applies material 0.
			Set_Music_OFF ();
			
		} else {
			// Set_Music_ON runs after the volume is loaded, so MO starts at volume × 0.1. For
			// example, a stored 7 plays at 0.7.
			Set_Music_ON ();
			
			// Every dot up to the saved volume is lit and the shared cursor i is left at that
			// volume. Set_Music_Dots then has no steps to walk and only applies the indicator
			// material.
			for ( i = 0; i <= Current_Music_Volume; i++ ) {
				Music_Dot_Mesh[i].GetComponent<MeshRenderer>().enabled = true;
			}
			i = Current_Music_Volume;
			
			New_Music_Rotation = Music_Roter.localEulerAngles;
			// The dial is snapped to the saved volume (27 degrees a step) so it does not visibly
			// sweep up from zero on load.
			New_Music_Rotation.y = Current_Music_Volume * 27;
			Music_Roter.localEulerAngles = New_Music_Rotation;
		}
		
		if (PlayerPrefs.GetInt ("Sound_Status", 1) == 0 ) {
			
			Set_Sound_OFF ();
			
		} else {
			Set_Sound_ON ();
			
			// The cursor k ends at the saved volume here, the same way i does for music.
			for ( k = 0; k <= Current_Sound_Volume; k++ ) {
				Sound_Dot_Mesh[k].GetComponent<MeshRenderer>().enabled = true;
			}
			k = Current_Sound_Volume;
			
			// Snaps the sound dial the same way, so step 10 starts at 270 degrees.
			New_Sound_Rotation = Sound_Roter.localEulerAngles;
			New_Sound_Rotation.y = Current_Sound_Volume * 27;
			Sound_Roter.localEulerAngles = New_Sound_Rotation;
		}
		
		if ( PlayerPrefs.GetInt ("Trejectory_Status", 1) == 0 ) {
			Set_Trejectory_OFF ();
		} else {
			Set_Trejectory_ON ();
		}
		
		if ( PlayerPrefs.GetInt ("Directional_Status", 1) == 0 ) {
			Set_Directional_OFF ();
		} else {
			Set_Directional_ON ();
		}
		
		// With i and k already equal to their volumes, these calls only set the indicator
		// materials. When a status is off, they find the cursor at 0 and do the same.
		Set_Sound_Dots ();
		Set_Music_Dots ();
		
		// This repeats the volume that Set_Music_ON already set. When music is off the volume is 0
		// and MO keeps the 0 set by Set_Music_OFF.
		if ( Current_Music_Volume > 0 ) {
			 MO.audio.volume = Current_Music_Volume * 0.1f;
		}
	}
	
	void Update () {
		
		New_Music_Rotation = Music_Roter.localEulerAngles;
		// This eases the dial each frame by a fraction of 7 × deltaTime of the remaining angle. At
		// 60 fps, a move from 0 to 270 degrees covers about 31 degrees in the first frame and less
		// in each frame after.
		New_Music_Rotation.y = Mathf.Lerp (New_Music_Rotation.y, Current_Music_Volume * 27, 7 * Time.deltaTime);
		Music_Roter.localEulerAngles = New_Music_Rotation;
		
		New_Sound_Rotation = Sound_Roter.localEulerAngles;
		New_Sound_Rotation.y = Mathf.Lerp (New_Sound_Rotation.y, Current_Sound_Volume * 27, 7 * Time.deltaTime);
		Sound_Roter.localEulerAngles = New_Sound_Rotation;
		
		// Single clicks handle the on/off switches and the close button. The raycast hits one
		// collider, so at most one branch runs.
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
			if ( Physics.Raycast (R , out H ) ) {
				if ( H.collider.name == "Collider_Music_ON" ) {
                    Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
                    // The volume is set to 1 before Set_Music_ON, so music restarts at 0.1 rather
                    // than at the 0 left by Set_Music_OFF.
                    Current_Music_Volume = 1;
					PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
					PlayerPrefs.Save ();
					Set_Music_ON ();
					Set_Music_Dots ();
				} else if ( H.collider.name == "Collider_Music_OFF" ) {
					Instantiate(Sound_Big_Switch_OFF, Camera.main.transform.position, transform.rotation);
					Set_Music_OFF ();
				} else if ( H.collider.name == "Collider_Sound_ON" ) {
					Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
					// Set_Sound_ON runs while the volume is still 0, so the six sources are set to
					// 0 first. The lines that follow raise them to 0.1 once the volume is 1.
					Set_Sound_ON ();
					Current_Sound_Volume = 1;
					Sound_Big_Switch_ON.audio.volume      = Current_Sound_Volume * 0.1f;
					Sound_Big_Switch_OFF.audio.volume     = Current_Sound_Volume * 0.1f;
					Sound_Small_Switch_ON.audio.volume    = Current_Sound_Volume * 0.1f;
					Sound_Small_Switch_OFF.audio.volume   = Current_Sound_Volume * 0.1f;
					Sound_Heavy.audio.volume 				= Current_Sound_Volume * 0.1f;
					Sound_Light.audio.volume					= Current_Sound_Volume * 0.1f;
					PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
					PlayerPrefs.Save ();
					Set_Sound_Dots ();
				} else if ( H.collider.name == "Collider_Sound_OFF" ) {
					Instantiate(Sound_Big_Switch_OFF, Camera.main.transform.position, transform.rotation);
					Set_Sound_OFF ();
				} else if ( H.collider.name == "Collider_Tilt_ON" ) {
					// Every control switch, ON or OFF, plays the small-switch ON sound.
					Instantiate(Sound_Small_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Controls_Tilt ();
				} else if ( H.collider.name == "Collider_Tilt_OFF" ) {
					// Both tilt colliders and both touch colliders flip the mode. In tilt mode the
					// active colliders are Col_Touch_ON and Col_Tilt_OFF, and both lead to touch.
					Instantiate(Sound_Small_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Controls_Touch ();
				} else if ( H.collider.name == "Collider_Touch_ON" ) {
					Instantiate(Sound_Small_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Controls_Touch ();
				} else if ( H.collider.name == "Collider_Touch_OFF" ) {
					Instantiate(Sound_Small_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Controls_Tilt ();
				} else if ( H.collider.name == "Collider_Trejectory_ON" ) {
					Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Trejectory_ON ();
				} else if ( H.collider.name == "Collider_Trejectory_OFF" ) {
					Instantiate(Sound_Big_Switch_OFF, Camera.main.transform.position, transform.rotation);
					Set_Trejectory_OFF ();
				} else if ( H.collider.name == "Collider_Directional_ON" ) {
					Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
					Set_Directional_ON ();
				} else if ( H.collider.name == "Collider_Directional_OFF" ) {
					Instantiate(Sound_Big_Switch_OFF, Camera.main.transform.position, transform.rotation);
					Set_Directional_OFF ();
				} else if ( H.collider.name == "Button_Close" ) {
					Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
					// The window closes 0.2 seconds after the click sound is spawned, through
					// Close_Settings_Window.
					Invoke ("Close_Settings_Window", 0.2f);
				}
			}
		}
		
		// While the button is held, this runs every frame, so dragging across the dots changes the
		// volume continuously. Each matching frame saves PlayerPrefs again and queues another
		// delayed dot walk.
		if (Input.GetKey (KeyCode.Mouse0)) {
			R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
			if ( Physics.Raycast (R , out H ) ) {
				if ( H.collider.name == "Music_0" ) {
					Done = false;
					if ( !Done ) {
						// The switch sound plays only when leaving a non-zero volume, so holding
						// on dot 0 does not repeat it.
						if ( Current_Music_Volume > 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 0;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						// Set_Music_OFF runs 0.1 seconds later. It zeroes and saves the volume
						// again, stops MO, and starts its own dot walk.
						Invoke ("Set_Music_Dots", Wait);
						Invoke ("Set_Music_OFF", 0.1f);
					}
					
				} else if ( H.collider.name == "Music_1" ) {
					Done = false;
					if ( !Done ) {
						// Among dots 1 to 10, the switch sound plays only when coming up from 0,
						// so dragging between non-zero dots makes no sound.
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 1;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						// This applies the new step to MO at once. For example, dot 4 gives volume
						// 0.4. MO restarts only if it had stopped.
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_2" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 2;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_3" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 3;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_4" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 4;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_5" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 5;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_6" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 6;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_7" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 7;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_8" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 8;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_9" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 9;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				} else if ( H.collider.name == "Music_10" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Music_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Music_Volume = 10;
						PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Music_Dots", Wait);
						Set_Music_ON ();
					}
				}
				
				// This is a separate if chain from the music dots, but a hit matches names from
				// only one of the two chains.
				if ( H.collider.name == "Sound_0" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume > 0 ) {
							// This uses the OFF switch sound, played at the old sound volume
							// because Set_Sound_OFF has not run yet.
							Instantiate(Sound_Big_Switch_OFF, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 0;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Invoke ("Set_Sound_OFF", 0.1f);
					}
				} else if ( H.collider.name == "Sound_1" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 1;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						// Set_Sound_ON runs after the new step is stored, so all six effect
						// sources take step × 0.1 at once.
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_2" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 2;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_3" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 3;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_4" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 4;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_5" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 5;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_6" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 6;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_7" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 7;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_8" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 8;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_9" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 9;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				} else if ( H.collider.name == "Sound_10" ) {
					Done = false;
					if ( !Done ) {
						if ( Current_Sound_Volume == 0 ) {
							Instantiate(Sound_Big_Switch_ON, Camera.main.transform.position, transform.rotation);
						}
						Current_Sound_Volume = 10;
						PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
						PlayerPrefs.Save ();
						Done = true;
						Invoke ("Set_Sound_Dots", Wait);
						Set_Sound_ON ();
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Moves the music dot cursor i one step toward the current volume and reschedules itself every
	/// 0.06 seconds until they are equal, which lights or clears the dots one at a time. For
	/// example, with i at 3 and volume 6, three calls light dots 4, 5 and 6, and a fourth finds
	/// them equal and stops.
	/// </summary>
	void Set_Music_Dots () {
		
		// When going down, the dot at index i is cleared before i is decremented. The dot whose
		// index equals the target volume therefore stays lit. For example, going from 6 to 2
		// clears dots 6, 5, 4 and 3.
		if ( i > Current_Music_Volume ) {
			Music_Dot_Mesh[i].GetComponent<MeshRenderer>().enabled = false;
			Invoke ("Set_Music_Dots", 0.06f);
			i -= 1;
		} else if ( i < Current_Music_Volume ) {
			// When going up, i is incremented first, so dot 0 is never reached by this branch.
			i += 1;
			Music_Dot_Mesh[i].GetComponent<MeshRenderer>().enabled = true;
			Invoke ("Set_Music_Dots", 0.06f);
			
		}
		
		// Dot 0 is handled here. It is lit as soon as i reaches 1 and cleared when i reaches 0, so
		// it is lit for any volume of 1 or more.
		if ( i == 1 ) {
			Music_Dot_Mesh[0].GetComponent<MeshRenderer>().enabled = true;
		} else if ( i == 0 ) {
			Music_Dot_Mesh[0].GetComponent<MeshRenderer>().enabled = false;
		}
		
		// The indicator shows the target step at once, before the dot walk finishes.
		Music_Indicator_Mesh.renderer.material = Volume_Materials[Current_Music_Volume];
		
	}
	
	/// <summary>
	/// Works the same way as Set_Music_Dots, using cursor k, the sound dots and the sound
	/// indicator.
	/// </summary>
	void Set_Sound_Dots () {
		
		if ( k > Current_Sound_Volume ) {
			Sound_Dot_Mesh[k].GetComponent<MeshRenderer>().enabled = false;
			Invoke ("Set_Sound_Dots", 0.06f);
			k -= 1;
		} else if ( k < Current_Sound_Volume ) {
			k += 1;
			Sound_Dot_Mesh[k].GetComponent<MeshRenderer>().enabled = true;
			Invoke ("Set_Sound_Dots", 0.06f);
			
		}
		
		if ( k == 1 ) {
			Sound_Dot_Mesh[0].GetComponent<MeshRenderer>().enabled = true;
		} else if ( k == 0 ) {
			Sound_Dot_Mesh[0].GetComponent<MeshRenderer>().enabled = false;
		}
		
		Sound_Indicator_Mesh.renderer.material = Volume_Materials[Current_Sound_Volume];
		
	}
	
	/// <summary>
	/// Saves only Music_Status. Callers store Music_Volume themselves before calling.
	/// </summary>
	void Set_Music_ON () {
		Switch_Music.renderer.material.mainTexture = Switch_Big_ON;
		Icon_Music.renderer.material.mainTexture = Icon_Music_ON;
		Col_Music_ON.SetActive (false);
		Col_Music_OFF.SetActive (true);
		Status_Music.renderer.material.mainTexture = Text_ON;
        // This sets MO's volume from the current step. With a step of 0 it would be silent, which
        // is why the click handler sets the volume to 1 first.
        MO.audio.volume = Current_Music_Volume * 0.1f;
        // The isPlaying check keeps repeated calls during a drag from restarting the track.
        if (!MO.audio.isPlaying) {
            MO.audio.Play();
        }
		PlayerPrefs.SetInt ("Music_Status", 1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Besides redrawing, this zeroes and saves both the volume and the status, so the next
	/// Set_Defaults takes the off branch. It then walks the dots down to 0.
	/// </summary>
	void Set_Music_OFF () {
		Switch_Music.renderer.material.mainTexture = Switch_Big_OFF;
		Icon_Music.renderer.material.mainTexture = Icon_Music_OFF;
		Current_Music_Volume = 0;
		MO.audio.volume = Current_Music_Volume;
		MO.audio.Stop();
		PlayerPrefs.SetInt ("Music_Volume", Current_Music_Volume);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("Music_Status", 0);
		PlayerPrefs.Save ();
		// Activates the turn-on collider so that the next click on the music switch reaches the
		// Collider_Music_ON branch.
		Col_Music_ON.SetActive (true);
		Col_Music_OFF.SetActive (false);
		Status_Music.renderer.material.mainTexture = Text_OFF;
		Set_Music_Dots ();
    }
	
	/// <summary>
	/// Scales all six effect sources to step × 0.1. For example, step 4 gives 0.4. This includes
	/// Sound_Heavy and Sound_Light, which come from Input_Script.
	/// </summary>
	void Set_Sound_ON () {
		Switch_Sound.renderer.material.mainTexture = Switch_Big_ON;
		Icon_Sound.renderer.material.mainTexture = Icon_Sound_ON;
		Sound_Big_Switch_ON.audio.volume      = Current_Sound_Volume * 0.1f;
		Sound_Big_Switch_OFF.audio.volume     = Current_Sound_Volume * 0.1f;
		Sound_Small_Switch_ON.audio.volume    = Current_Sound_Volume * 0.1f;
		Sound_Small_Switch_OFF.audio.volume   = Current_Sound_Volume * 0.1f;
        Sound_Heavy.audio.volume              = Current_Sound_Volume * 0.1f;
        Sound_Light.audio.volume              = Current_Sound_Volume * 0.1f;
        Col_Sound_ON.SetActive (false);
		Col_Sound_OFF.SetActive (true);
		Status_Sound.renderer.material.mainTexture = Text_ON;
		PlayerPrefs.SetInt ("Sound_Status", 1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Mirrors Set_Music_OFF for effects. It mutes the six sources, saves volume 0 and status 0,
	/// swaps the colliders and walks the sound dots down.
	/// </summary>
	void Set_Sound_OFF () {
		Switch_Sound.renderer.material.mainTexture = Switch_Big_OFF;
		Icon_Sound.renderer.material.mainTexture = Icon_Sound_OFF;
		Current_Sound_Volume = 0;
		Sound_Big_Switch_ON.audio.volume      = Current_Sound_Volume;
		Sound_Big_Switch_OFF.audio.volume     = Current_Sound_Volume;
		Sound_Small_Switch_ON.audio.volume    = Current_Sound_Volume;
		Sound_Small_Switch_OFF.audio.volume   = Current_Sound_Volume;
        Sound_Heavy.audio.volume              = Current_Sound_Volume;
        Sound_Light.audio.volume              = Current_Sound_Volume;
		PlayerPrefs.SetInt ("Sound_Volume", Current_Sound_Volume);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("Sound_Status", 0);
		PlayerPrefs.Save ();
		Col_Sound_ON.SetActive (true);
		Col_Sound_OFF.SetActive (false);
		Status_Sound.renderer.material.mainTexture = Text_OFF;
		Set_Sound_Dots ();
	}
	
	/// <summary>
	/// Touch mode is stored as Input_Type 1. Its collider state is the opposite of
	/// Set_Controls_Tilt, so exactly one of the two modes is drawn as selected.
	/// </summary>
	void Set_Controls_Touch () {
        Col_Touch_ON.SetActive(false);
        Col_Touch_OFF.SetActive(true);
		Col_Tilt_ON.SetActive (true);
		Col_Tilt_OFF.SetActive (false);
		Icon_Controls.renderer.material.mainTexture = Icon_Touch_White;
		Icon_Tilt.renderer.material.mainTexture = Icon_Tilt_Black;
		Icon_Touch.renderer.material.mainTexture = Icon_Touch_Blue;
        Switch_Touch.renderer.material.mainTexture = Switch_Small_ON;
		Switch_Tilt.renderer.material.mainTexture = Switch_Small_OFF;
		Status_Controls.renderer.material.mainTexture = Text_Touch;
		PlayerPrefs.SetInt ("Input_Type", 1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Tilt mode is stored as Input_Type 0, which is also what Set_Defaults uses when the key is
	/// missing.
	/// </summary>
	void Set_Controls_Tilt () {
        Col_Touch_ON.SetActive(true);
        Col_Touch_OFF.SetActive(false);
        Col_Tilt_ON.SetActive (false);
		Col_Tilt_OFF.SetActive (true);
		Icon_Controls.renderer.material.mainTexture = Icon_Tilt_White;
		Icon_Tilt.renderer.material.mainTexture = Icon_Tilt_Blue;
		Icon_Touch.renderer.material.mainTexture = Icon_Touch_Black;
        Switch_Touch.renderer.material.mainTexture = Switch_Small_OFF;
		Switch_Tilt.renderer.material.mainTexture = Switch_Small_ON;
		Status_Controls.renderer.material.mainTexture = Text_Tilt;
		PlayerPrefs.SetInt ("Input_Type", 0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Stores Trejectory_Status 1. Col_Trejectory_OFF becomes the active collider, so the next
	/// click turns the setting off.
	/// </summary>
	void Set_Trejectory_ON () {
		Switch_Trejectory.renderer.material.mainTexture = Switch_Big_ON;
		Icon_Trejectory.renderer.material.mainTexture = Icon_Trejectory_ON;
		Col_Trejectory_ON.SetActive (false);
		Col_Trejectory_OFF.SetActive (true);
		Status_Trejectory.renderer.material.mainTexture = Text_ON;
		PlayerPrefs.SetInt ("Trejectory_Status", 1);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Stores 0 and activates Col_Trejectory_ON, so Set_Defaults restores the off state on the next
	/// load.
	/// </summary>
	void Set_Trejectory_OFF () {
		Switch_Trejectory.renderer.material.mainTexture = Switch_Big_OFF;
		Icon_Trejectory.renderer.material.mainTexture = Icon_Trejectory_OFF;
		Col_Trejectory_ON.SetActive (true);
		Col_Trejectory_OFF.SetActive (false);
		Status_Trejectory.renderer.material.mainTexture = Text_OFF;
		PlayerPrefs.SetInt ("Trejectory_Status", 0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Works the same way as the trajectory pair, using the Directional_Status key.
	/// </summary>
	void Set_Directional_ON () {
		Switch_Directional.renderer.material.mainTexture = Switch_Big_ON;
		Icon_Directional.renderer.material.mainTexture = Icon_Directional_ON;
		Col_Directional_ON.SetActive (false);
		Col_Directional_OFF.SetActive (true);
		Status_Directional.renderer.material.mainTexture = Text_ON;
		PlayerPrefs.SetInt ("Directional_Status", 1);
		PlayerPrefs.Save ();
	}
	void Set_Directional_OFF () {
		Switch_Directional.renderer.material.mainTexture = Switch_Big_OFF;
		Icon_Directional.renderer.material.mainTexture = Icon_Directional_OFF;
		Col_Directional_ON.SetActive (true);
		Col_Directional_OFF.SetActive (false);
		Status_Directional.renderer.material.mainTexture = Text_OFF;
		PlayerPrefs.SetInt ("Directional_Status", 0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Needs a Transition_Settings component on this same GameObject.
	/// </summary>
	void Close_Settings_Window () {
		gameObject.GetComponent<Transition_Settings>().Settings_Send_Up();
	}
	
	
}
