/*
 * Runs one race scene: it reads the chosen event, track and bike from PlayerPrefs, spawns the
 * player's bike, decides how many AI bikes race, and moves the scene through the phases stored in
 * Race_Status. Awake caches the scene objects and spawns the bike. Start builds parallel per-racer
 * lists in which slot 0 is the player and slot k is AI_Bikes[k-1]. Enable_Game runs either
 * straight from Start or through Next_Step, and Initiate_Race then releases the bikes, starts the
 * clock and starts ranking with Set_Positions. From there Race_End, Show_Result, Show_Replay and
 * Stop_Replay switch the UI, audio and bike components between autoplay, replay and result. In
 * Elimination, Elimination_Count_Down removes the last-ranked racer every 30 s, and each removal
 * shrinks Max_AI and so Total_Racers.
 */
using System.Threading;
using System.Collections.Generic;
using UnityEngine;

public class Global_Status : MonoBehaviour
{
	//Global variables

	//For Bike
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public int speed_int;
	[HideInInspector]
	public int T_Seconds;
	[HideInInspector]
	public int T_Minutes;
	[HideInInspector]
	public float T_Mili_Seconds;
	[HideInInspector]
	public bool Sound_Status;
	[HideInInspector]
	public bool Music_Status;
	/// <summary>
	/// i, j and temp_1 are fields that several methods reuse as loop counters and swap space.
	/// Awake's second loop declares its own local i instead.
	/// </summary>
	int i;
	/// <summary>
	/// Elapsed race time in seconds. It grows only while Allow_Count is true; Start clears that
	/// flag, and only Initiate_Race sets it.
	/// </summary>
	float T;
	bool Allow_Count;
	
	InGame_UI GameUI;
	
	[HideInInspector]
	public int Max_Speed = 200;
	[HideInInspector]
	public int Max_Gears = 6;
	[HideInInspector]
	public int Current_Position = 1;
	[HideInInspector]
	public int Current_Lap = 1;
	[HideInInspector]
	public int Max_Laps = 1;
	/// <summary>
	/// Number of AI bikes in the race. Start sets it for each event, and Elimination_Count_Down
	/// lowers it by one per removal. Update turns it into Total_Racers as Max_AI + 1.
	/// </summary>
	[HideInInspector]
	public int Max_AI = 1;
	[HideInInspector]
	public int Input_Type;
	/// <summary>
	/// Race phase stored as a string: "Stand" after Start, then "Racing", "Autoplay",
	/// "Showing_Replay" or "Showing_Result". Update compares it to gate the Speed Lap off-road rule
	/// and the elimination warning.
	/// </summary>
	[HideInInspector]
	public string Race_Status;
	[HideInInspector]
	public GameObject InGame_UI;
	[HideInInspector]
	public GameObject AI_Path;
	[HideInInspector]
	public GameObject Direction_Path;
	[HideInInspector]
	public GameObject End_Trigger;
	[HideInInspector]
	public GameObject Cam_UI;
	[HideInInspector]
	public GameObject Result_Object;
	[HideInInspector]
	public GameObject Replay_CheckPoints;
	[HideInInspector]
	public List<GameObject> Waypoint;
	/// <summary>
	/// Highest waypoint name. Start looks up GameObjects named "0" up to this number inclusive, so
	/// a value of 40 gives 41 entries. Every Racers_Next_Waypoint value is used as an index into
	/// that list and must stay within it.
	/// </summary>
	public int WayPoint_Size;
	[HideInInspector]
	public int Replay_FrameRate = 60;
	[HideInInspector]
	public string Player_Time_Seconds;
	[HideInInspector]
	public string Player_Time_Minutes;
	[HideInInspector]
	public string Player_Time_Mili_Seconds;
	[HideInInspector]
	public List<string> Racers_Time_Seconds;
	[HideInInspector]
	public List<string> Racers_Time_Minutes;
	[HideInInspector]
	public List<string> Racers_Time_Mili_Seconds;
	[HideInInspector]
	public List<string> Racers_Name;
	
	[HideInInspector]
	public string Pos_1;
	[HideInInspector]
	public string Pos_2;
	
	/// <summary>
	/// Racer indices in rank order, best first. Index 0 is the player, and any other index selects
	/// Racers_Bikes at that slot. Only the first Total_Racers entries are ranked.
	/// </summary>
	[HideInInspector]
	public List<int> Positions;
	/// <summary>
	/// One entry per racer, indexed like Racers_Bikes. This class only fills it with zeros in Start
	/// and reads it when ranking.
	/// </summary>
	[HideInInspector]
	public List <int> Racers_Next_Waypoint;
	/// <summary>
	/// Each racer's distance to its next waypoint, refreshed by Set_Positions. When laps and
	/// waypoint are equal, a smaller distance ranks higher.
	/// </summary>
	[HideInInspector]
	public List<float> Racers_Distance;
	
	[HideInInspector]
	public GameObject Loading_Object;
	
	[HideInInspector]
	public int Total_Racers;
	
	int temp_1;
	int j;
	int k;
	/// <summary>
	/// Slot 0 holds the player's bike, followed by the first Max_AI entries of AI_Bikes in order.
	/// Racers_Completed_Laps, Racers_Next_Waypoint and Racers_Distance use the same slots.
	/// </summary>
	[HideInInspector]
	public List<GameObject> Racers_Bikes;
	[HideInInspector]
	public List<int> Racers_Completed_Laps;
	[HideInInspector]
	public List<string> Racers_Names_Stored;
	
	[HideInInspector]
	public GameObject Camera_Head;
	[HideInInspector]
	public GameObject Camera_Front;
	[HideInInspector]
	public GameObject Camera_Back;
	
	[HideInInspector]
	public bool Start_Elimination;
	
	[HideInInspector]
	public GameObject Elimination_Warning;
	[HideInInspector]
	public GameObject Player_Bike;
	
	[HideInInspector]
	public GameObject Text_Countdown;
	/// <summary>
	/// Seconds left until the next elimination. It is reset to 30, which matches the repeat
	/// interval of Elimination_Count_Down. Count_Int is its truncated value; it is shown on screen
	/// and tested by the warning.
	/// </summary>
	float Count;
	int Count_Int;
	
	[HideInInspector]
	public int Selected_Event;
	
	[HideInInspector]
	public bool Player_Eliminated;
	
	Transform Player_Pos_Back;
	Transform Player_Pos_Front;
	/// <summary>
	/// Bike prefabs. Awake instantiates the one at Selected_Bike, so the stored index must lie
	/// within this list.
	/// </summary>
	public List<GameObject> Player_Bikes;
	
	[HideInInspector]
	public bool ShowingReplay;
	
	[HideInInspector]
	public GameObject Mini_Map_Object;
	Mini_Map Mini_Map_Script;
	GameObject Information_Text;
	
	/// <summary>
	/// Speed Lap target for the selected track. Get_Speed_Lap_Target_Time loads it, and
	/// Set_Player_Time compares the Current_* values against it.
	/// </summary>
	[HideInInspector]
	public int Best_Minutes;
	[HideInInspector]
	public int Best_Seconds;
	[HideInInspector]
	public float Best_Mili_Seconds;
	
	[HideInInspector]
	public int Current_Minutes;
	[HideInInspector]
	public int Current_Seconds;
	[HideInInspector]
	public float Current_Mili_Seconds;
	
	
	/// <summary>
	/// Once this is true, Set_Positions stops refreshing the player's distance and ranks with the
	/// last value it computed.
	/// </summary>
	[HideInInspector]
	public bool Player_Crossed;
	/// <summary>
	/// Set_Positions ranks only while this count is at or below Max_AI.
	/// </summary>
	[HideInInspector]
	public int Total_AI_Crossed;
	
	GameObject Target_Text;
	[HideInInspector]
	public bool Event_3_Eliminated;
	
	[HideInInspector]
	public InfoText_Animation ITA;
	[HideInInspector]
	public GameObject Pause_Menu;
	
	public GameObject Button_Retry;
	[HideInInspector]
	public GameObject Replay_Options;
	[HideInInspector]
	public GameObject Autoplay_Object;
	
	/// <summary>
	/// Total number of AI bikes in the scene list. Start deactivates the bikes from Max_AI up to
	/// this count.
	/// </summary>
	[HideInInspector]
	public int Max_AI_Available;
	public List<GameObject> AI_Bikes;
	
	[HideInInspector]
    public int Selected_Bike;
	
	[HideInInspector]
	public bool IsPaused;
	
	/// <summary>
	/// Counts separate entries into off-road, not frames spent there. Off_Road_Checked marks that
	/// the current stretch has already been counted.
	/// </summary>
	[HideInInspector]
	public int Off_Road_Count;
	[HideInInspector]
	private bool Off_Road_Checked;
	
	
	[HideInInspector]
	public int Current_Gear;
	public float Replay_Smoothness;
	
	[HideInInspector]
	public Bike_Control BScript;
	
	[HideInInspector]
	public string Event_Name;
	[HideInInspector]
	public GameObject Mini_Map_Cam;
	
	[HideInInspector]
	public int Selected_Track;
	
	[HideInInspector]
	public Leaderboard_Script LO;
	
	[HideInInspector]
	public bool Wrong_Way;
	
	/// <summary>
	/// Finishing place. Set_Player_Time sets it to the number of times recorded so far; an
	/// elimination sets it to Total_Racers.
	/// </summary>
	[HideInInspector]
	public int Final_Current_Position;
	
	[HideInInspector]
	public GameObject Camera_Parent;
	
	[HideInInspector]
	public int Tutorial_Target_Speed;
	[HideInInspector]
	public GameObject Directional_Lines;
	
	[HideInInspector]
	public bool Is_OffRoad;
	[HideInInspector]
	public bool OffRoad_Tutorial;
	
	[HideInInspector]
	public GameObject Lap_Selection_Object;
	[HideInInspector]
	public GameObject Player_New_Instantiate;
	[HideInInspector]
	public GameObject Player_Position;
	[HideInInspector]
	public GameObject Plane_Accel;
	[HideInInspector]
	public GameObject Plane_Brake_1;
	[HideInInspector]
	public GameObject Plane_Brake_2;
	[HideInInspector]
	public GameObject Plane_Left;
	[HideInInspector]
	public GameObject Plane_Right;
	
	[HideInInspector]
	public GameObject Please_Wait;
	[HideInInspector]
	public TextMesh Lap_Text;
	public TextMesh T_Download_Status;
	[HideInInspector]
	public List<Transform> ProgressBars;
	public GameObject Progressbar_BG;
	
	//Sound
	public AudioClip Audio_Replay;
	public AudioClip Audio_Race;
	
	/// <summary>
	/// Runs before Start. It caches scene objects by name or tag, spawns the player's bike and
	/// copies that bike's speed and gear limits. A name or tag that matches nothing returns null
	/// and throws at the first member access, so every looked-up object must exist in the scene.
	/// </summary>
	void Awake()
	{
		Progressbar_BG = GameObject.Find("ProgressBar_BG");
		Progressbar_BG.SetActive(false);
		GameObject.Find("ProgressBars").transform.localScale = new Vector3(0.85f, 1, 1);
		
		ProgressBars = new List<Transform>();
		// Fourteen progress bars, named ProgressBar_0 to ProgressBar_13, start hidden and with
		// zero width along x.
		for(int a = 0; a <= 13; a++)
		{
			ProgressBars.Add(GameObject.Find("ProgressBar_"+a).transform);
			ProgressBars[a].gameObject.SetActive(false);
		}
		
		for(int i = 0; i <= 13; i++)
		{
			ProgressBars[i].localScale = new Vector3(0, 1, 1);
		}
		
		T_Download_Status = GameObject.Find("Text_Download_Status").GetComponent<TextMesh>();
		T_Download_Status.fontSize = 32;
		T_Download_Status.text = string.Empty;
		T_Download_Status.transform.localPosition = new Vector3(0, -4.56f, 0.5f);
		
		Please_Wait = GameObject.Find("Wait_AB");
		Lap_Text = GameObject.Find("Lap_Text").GetComponent<TextMesh>();
		
		Lap_Selection_Object = GameObject.FindWithTag("Lap_Selection");
		Lap_Selection_Object.SetActive(false);
		
		Directional_Lines = GameObject.Find("Directional_Lines");
		
		ITA = GameObject.Find ("Information_Text").GetComponent<InfoText_Animation>();
		Off_Road_Count = 0;
		
		Pause_Menu = GameObject.FindWithTag("Pause_Menu");
		
		Player_Eliminated = false;
		Start_Elimination = false;
		
		Is_OffRoad = false;
		
		// Removes any object named Music_Object. The main camera's source is then given the race
		// clip.
		if(GameObject.Find("Music_Object"))
		{
			Destroy(GameObject.Find("Music_Object"));
		}
		
		Camera.main.audio.clip = Audio_Race;
		
		Player_Pos_Front = GameObject.FindWithTag("Player_Position_Front").transform;
		Player_Pos_Back = GameObject.FindWithTag("Player_Position_Back").transform;
		
		Target_Text = GameObject.Find("Target_Text");
		Information_Text = GameObject.Find("Information_Text");
		Mini_Map_Object = GameObject.Find("MiniMap");
		
		Text_Countdown = GameObject.Find("Elimination_CountDown");
		Elimination_Warning = GameObject.Find ("Elimination_Warning");
		
		//In Game UIs
		Plane_Accel = GameObject.Find ("UI_Accel");
		Plane_Brake_1 = GameObject.FindWithTag("Brake_1");
		Plane_Brake_2 = GameObject.FindWithTag("Brake_2");
		Plane_Left = GameObject.Find ("UI_Left");
		Plane_Right = GameObject.Find ("UI_Right");
		
		Player_New_Instantiate = GameObject.Find("Bike_Player_Instantiate");
		Player_Position = GameObject.Find("Bike_Instantiate_Position");
		
		Camera_Parent = GameObject.Find("Camera_Parent");
		Mini_Map_Cam = GameObject.FindWithTag("Mini_Map_Camera");
		Loading_Object = GameObject.FindWithTag("Loading_Screen");
		// Defaults to event 1, Free Run, when no event has been stored.
		Selected_Event = PlayerPrefs.GetInt("Selected_Event", 1);
		Result_Object = GameObject.FindWithTag("Result_Object");
		Cam_UI = GameObject.FindWithTag("Camera_UI");
		InGame_UI = GameObject.FindWithTag("InGame_UI");
		Replay_CheckPoints = GameObject.Find("_Replay_Triggers");
		AI_Path = GameObject.FindWithTag("AI_Path");
		Direction_Path = GameObject.FindWithTag("AI_Path");
		End_Trigger = GameObject.FindWithTag("End_Trigger");
		Replay_Options = GameObject.FindWithTag("Replay_Options");
		Autoplay_Object = GameObject.FindWithTag("Autoplay_Object");
		GameUI = Cam_UI.GetComponent<InGame_UI>();
		
		Selected_Bike = PlayerPrefs.GetInt("Selected_Bike", 0);
		
		// With no stored track this is 0, which matches no branch of Get_Speed_Lap_Target_Time and
		// skips Start's direct Enable_Game calls.
		Selected_Track = PlayerPrefs.GetInt("Selected_Track");
		
		LO = GameObject.Find("Leaderboard_Object").GetComponent<Leaderboard_Script>();
		
		Mini_Map_Script = Mini_Map_Object.GetComponent<Mini_Map>();
		//Bike
		Player_Bike = (GameObject)Instantiate(Player_Bikes[Selected_Bike], Player_Pos_Front.position, Player_Pos_Front.rotation);
		// The bike is spawned at the front grid slot. Start keeps it there for events 1, 2 and 3
		// and moves it to the back slot for 4, 5 and 6.
		Player_Bike.SetActive(true);
		
		BScript = Player_Bike.GetComponent<Bike_Control>();
		// These limits come from the spawned prefab's Bike_Control, so they differ per bike.
		Max_Speed = BScript.Max_Speed;
		Max_Gears = BScript.Max_Gears;
		
		Mini_Map_Cam.camera.enabled = false;
		
		ITA = Information_Text.GetComponent<InfoText_Animation>();
		
		// On Android, with a temporary unlock recorded: if Unlocked_Element is 0 and this is the
		// unlocked track, both the flag and the track key are removed. If it is 1 and this is the
		// unlocked bike, only the bike key is removed and the flag stays.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(PlayerPrefs.HasKey("IsTemporaryUnlock"))
			{
				if(PlayerPrefs.GetInt("Unlocked_Element") == 0 && Selected_Track == PlayerPrefs.GetInt("Unlocked_Track"))
				{
					PlayerPrefs.DeleteKey("IsTemporaryUnlock");
					PlayerPrefs.DeleteKey("Unlocked_Track");
				}
				else if(PlayerPrefs.GetInt("Unlocked_Element") == 1 && Selected_Bike == (PlayerPrefs.GetInt("Unlocked_Bike")))
				{
					PlayerPrefs.DeleteKey("Unlocked_Bike");
				}
			}
		}
	}
	
	/// <summary>
	/// Delays Enable_Game by 0.3 s. In this class it is the only way Enable_Game runs when
	/// Selected_Track is not 1.
	/// </summary>
	public void Next_Step()
	{
		Invoke("Enable_Game", 0.3f);
	}
	
	/// <summary>
	/// Hides the wait notice. Events 1, 2 and 4 then open lap selection. Events 3, 5 and 6, whose
	/// lap count Start fixes, go straight to the start signal's counter.
	/// </summary>
	void Enable_Game()
	{
		Please_Wait.SetActive(false);
		if(Selected_Event == 1 || Selected_Event == 2 || Selected_Event == 4)
			Lap_Selection_Object.SetActive(true);
		else if(Selected_Event == 3 || Selected_Event == 5 || Selected_Event == 6)
			Cam_UI.GetComponent<Race_Start_Signal>().Set_Counter();
	}
	
	/// <summary>
	/// Builds the per-racer state for the chosen event. It uses Player_Bike and the objects Awake
	/// found. Positions is appended to rather than recreated, so it must start empty for the slot
	/// set below to line up.
	/// </summary>
	void Start()
	{
		Max_AI_Available = AI_Bikes.Count;
		Event_3_Eliminated = false;
		Target_Text.SetActive(false);
		
		Racers_Completed_Laps = new List<int>();
		Racers_Bikes = new List<GameObject>();
		Racers_Next_Waypoint = new List<int>();
		Racers_Distance = new List<float>();
		
		Racers_Names_Stored = new List<string>();
		
		Player_New_Instantiate.GetComponent<SplineAnimatorClosestPoint>().target = Player_Bike.transform;
		
		Tutorial_Target_Speed = Player_Bike.GetComponent<Bike_Control>().Max_Speed;
		
		Race_Status = "Stand";
		if(Music_Status)
			Camera.main.audio.Play();
		else
			Camera.main.audio.Stop();
		
		Waypoint = new List<GameObject>();
		for(i = 0; i <= WayPoint_Size; i++)
		{
			Waypoint.Add(GameObject.Find(i.ToString()));
		}
		
		InGame_UI.SetActive(false);
		
		Allow_Count = false;
		Replay_CheckPoints.SetActive(false);
		End_Trigger.SetActive(false);
		Replay_Options.SetActive(false);
		Autoplay_Object.SetActive(false);
		
		Result_Object.SetActive(false);
		gameObject.GetComponent<Replay_UI>().enabled = false;
		
		Racers_Time_Seconds = new List<string>();
		Racers_Time_Minutes = new List<string>();
		Racers_Time_Mili_Seconds = new List<string>();
		
		// Each event branch sets the result band, the AI count, the grid slot and the event name.
		// Tutorial is the one branch that sets no band texture.
		if(Selected_Event == 1)
		{
			gameObject.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture = gameObject.GetComponent<Result_UI>().Band_Free_Run;
			Max_AI = 0;
			Player_Bike.transform.position = Player_Pos_Front.position;
			Event_Name = "Free Run";
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		else if(Selected_Event == 2)
		{
			gameObject.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture = gameObject.GetComponent<Result_UI>().Band_Head_To_Head;
			Max_AI = 1;
			Player_Bike.transform.position = Player_Pos_Front.position;
			Event_Name = "Head To Head";
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		else if(Selected_Event == 4)
		{
			gameObject.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture = gameObject.GetComponent<Result_UI>().Band_Cup;
			Max_AI = AI_Bikes.Count;
			Player_Bike.transform.position = Player_Pos_Back.position;
			
			Event_Name = "Cup";
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		else if(Selected_Event == 5)
		{
			gameObject.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture = gameObject.GetComponent<Result_UI>().Band_Elimination;
			Max_Laps = 3;
			Max_AI = AI_Bikes.Count;
			Player_Bike.transform.position = Player_Pos_Back.position;
			
			Event_Name = "Elimination";
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		else if(Selected_Event == 3)
		{
			gameObject.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture = gameObject.GetComponent<Result_UI>().Band_Speed_Lap;
			
			ITA.gameObject.SetActive(true);
			Event_Name = "Speed Lap";
			
			Max_AI = 0;
			Max_Laps = 1;
			
			Get_Speed_Lap_Target_Time();
			string Minute;
			string Second;
			string Mili_Seconds;
			if(Best_Minutes < 10)
			   Minute = "0" + Best_Minutes.ToString();
			else
			   Minute = Best_Minutes.ToString();
			
			if(Best_Seconds < 10)
			   Second = "0" + Best_Seconds.ToString();
			else
			   Second = Best_Seconds.ToString();
			
			// The stored fraction is the tenths digit, so a "0" follows it to fill the two characters
			// indexed below. A stored 2 becomes "20".
			Mili_Seconds = Best_Mili_Seconds.ToString();
			if(Mili_Seconds.Length == 1)
			   Mili_Seconds = Mili_Seconds + "0";
			
			Target_Text.SetActive(true);
			
			// With the track 1 defaults this reads "Target - 02:45:00": 2 becomes "02", 45 stays
			// "45", and 0 becomes "0" and then "00".
			Target_Text.GetComponent<TextMesh>().text = "Target - " + Minute + ":" + Second + ":" + Mili_Seconds[0] + string.Empty + Mili_Seconds[1];
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		else if(Selected_Event == 6)
		{
			Max_Laps = 1;
			Max_AI = 0;
			
			Player_Bike.transform.position = Player_Pos_Back.position;
			
			Event_Name = "Tutorial";
			
			if(Selected_Track == 1)
				Enable_Game();
		}
		
		// The racing AI and the player stay kinematic, so nothing moves before Initiate_Race
		// releases them.
		for(i = 0; i < Max_AI; i++)
		{
			AI_Bikes[i].rigidbody.isKinematic = true;
		}
		
		Player_Bike.rigidbody.isKinematic = true;
		
		// Unused AI bikes are hidden together with their steering helper, so with Max_AI 1 every
		// bike from AI_Bikes[1] onward is deactivated.
		for(i = Max_AI; i < Max_AI_Available; i++)
		{
			AI_Bikes[i].SetActive(false);
			AI_Bikes[i].GetComponent<Bike_Control_AI>().Steer_Director.gameObject.SetActive(false);
		}
		
		Total_Racers = Max_AI + 1;
		
		for(i = 0; i < Total_Racers; i++)
		{
			Racers_Next_Waypoint.Add(0);
			Racers_Distance.Add(0);
			Positions.Add(i + 1);
		}
		
		// The player starts ranked last. With Max_AI 3, Positions becomes [1, 2, 3, 0].
		Positions[Total_Racers - 1] = 0;
		
		Racers_Completed_Laps.Add(0);
		Racers_Bikes.Add(Player_Bike);
		Racers_Names_Stored.Add(Player_Bike.GetComponent<Bike_Control>().Rider_Name);
		
		// With Max_AI 3, Racers_Bikes becomes [player, AI_Bikes[0], AI_Bikes[1], AI_Bikes[2]] and
		// Racers_Completed_Laps becomes four zeros.
		for(i = 0; i < (Total_Racers - 1); i++)
		{
			Racers_Bikes.Add(AI_Bikes[i]);
			Racers_Completed_Laps.Add(0);
		}
		
		Cam_UI.GetComponent<InGame_UI>().Set_Values();
		
		Loading_Object.SetActive(false);
		Elimination_Warning.SetActive(false);
		Text_Countdown.SetActive(false);
		
		// Sends an analytics event with the event name as category, "Started" as action and the
		// event number as value.
		GoogleUniversalAnalytics.Instance.sendEventHit(Event_Name, "Started", null, Selected_Event);
	}
	
    /// <summary>
    /// Loads the stored best lap for tracks 1 to 15. It falls back to a per-track default when
    /// nothing is stored, such as 2:45 for track 1 or 2:10 for track 2. Any other track number
    /// leaves Best_* unchanged. The keys match the ones Set_Player_Time writes, with the track
    /// number appended.
    /// </summary>
    private void Get_Speed_Lap_Target_Time()
    {
        if (Selected_Track == 1)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_1", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_1", 45);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_1", 0);
        }
        else if (Selected_Track == 2)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_2", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_2", 10);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_2", 0);
        }
        else if (Selected_Track == 3)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_3", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_3", 45);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_3", 0);
        }
        else if (Selected_Track == 4)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_4", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_4", 30);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_4", 0);
        }
        else if (Selected_Track == 5)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_5", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_5", 50);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_5", 0);
        }
        else if (Selected_Track == 6)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_6", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_6", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_6", 0);
        }
        else if (Selected_Track == 7)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_7", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_7", 7);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_7", 0);
        }
        else if (Selected_Track == 8)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_8", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_8", 15);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_8", 0);
        }
        else if (Selected_Track == 9)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_9", 2);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_9", 5);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_9", 0);
        }
        else if (Selected_Track == 10)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_10", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_10", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_10", 0);
        }
        else if (Selected_Track == 11)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_11", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_11", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_11", 0);
        }
        else if (Selected_Track == 12)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_12", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_12", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_12", 0);
        }
        else if (Selected_Track == 13)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_13", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_13", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_13", 0);
        }
        else if (Selected_Track == 14)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_14", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_14", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_14", 0);
        }
        else if (Selected_Track == 15)
        {
            Best_Minutes = PlayerPrefs.GetInt("Best_Minutes_15", 3);
            Best_Seconds = PlayerPrefs.GetInt("Best_Seconds_15", 0);
            Best_Mili_Seconds = PlayerPrefs.GetFloat("Best_Mili_Seconds_15", 0);
        }
    }
	
	/// <summary>
	/// Reloads the current level behind the loading screen. Update schedules it 8 s after a Speed
	/// Lap elimination.
	/// </summary>
	void Auto_Restart()
	{
		Target_Text.SetActive(false);
		Information_Text.SetActive(false);
		Loading_Object.SetActive(true);
		Loading_Object.GetComponent<Loading_Screen>().Show_Loading_Screen(Application.loadedLevel);
	}
	
	void Update()
	{
		// Speed Lap permits one off-road excursion. For example, going off-road makes the count 1,
		// returning clears the flag, and leaving the road again makes it 2 and eliminates the
		// player. Event_3_Eliminated keeps the elimination from repeating on later frames.
		if(Selected_Event == 3 && Race_Status == "Racing")
		{
			if(Is_OffRoad)
			{
				if(!Off_Road_Checked)
				{
					Off_Road_Checked = true;
					Off_Road_Count++;
				}
				
				if(!Event_3_Eliminated && Off_Road_Count >= 2)
				{
					Event_3_Eliminated = true;
					Invoke("Auto_Restart", 8);
					ITA.Animate_Text ("Off-Roading is strictly not allowed in Speed Lap Event. You are Eliminated. Restarting..!!", 80, 8);
					// Caps the player's speed after the elimination and hides the race UI while
					// the restart is pending.
					Player_Bike.GetComponent<Bike_Control>().Max_Speed = 40;
					Racers_Name.Add(Player_Bike.GetComponent<Bike_Control>().Rider_Name);
					InGame_UI.SetActive(false);
				}
			}
			else
			{
				if(Off_Road_Checked)
					Off_Road_Checked = false;
			}
		}
		
		// Recomputed every frame, so an elimination's Max_AI decrement shows up here one frame
		// later.
		Total_Racers = Max_AI + 1;
		
		if(Input.GetKeyUp(KeyCode.V))
		{
			Show_Replay();
		}
		
		//For Speed
		speed = BScript.speed;
		speed_int = ((int)(speed));
		
		//Timer
		if(Allow_Count)
		{
			// Example: at T = 125.7, T_Seconds first becomes 125 and T_Minutes becomes 2, and then
			// T_Seconds becomes 125 - 120 = 5.
			T += Time.deltaTime;
			T_Seconds = (int)T;
			T_Minutes = (int)(T/60f);
			T_Seconds = T_Seconds - (T_Minutes * 60);
			
			T_Mili_Seconds += Time.deltaTime;
			// Any overshoot past 1 is dropped rather than carried, so this value can drift from
			// the fraction of T.
			if(T_Mili_Seconds >= 1)
			{
				T_Mili_Seconds = 0;
			}
		}
		
		// The warning appears only while the player is last and between 1 and 20 seconds remain,
		// and never during a replay.
		if(Start_Elimination && Current_Position == Total_Racers && Count_Int <= 20 && Count_Int > 0 && Race_Status != "Showing_Replay")
		{
			Elimination_Warning.SetActive(true);
		}
		else
		{
			Elimination_Warning.SetActive(false);
		}
		
		// The countdown freezes once the player is eliminated. Count_Int truncates, so 12.9 s
		// shows as 12.
		if(Start_Elimination && !Player_Eliminated)
		{
			Count -= Time.deltaTime;
			Count_Int = (int)Count;
			Text_Countdown.GetComponent<TextMesh>().text = "Next Elimination in : " + Count_Int.ToString();
		}
		
		if((Player_Eliminated && Text_Countdown.activeSelf) || Max_AI == 0)
		{
			Text_Countdown.SetActive(false);
		}
		
		// Repeated every frame after an elimination: the player's bike loses its collider and is
		// held to a speed of 50.
		if(Player_Eliminated)
		{
			Racers_Bikes[0].GetComponent<BoxCollider>().enabled = false;
			Racers_Bikes[0].GetComponent<Bike_Control>().Max_Speed = 50;
		}
	}
	
	/// <summary>
	/// Starts the race. It sets the phase, turns on the minimap camera, applies the sound setting,
	/// enables the race UI and starts the clock. It also releases the bikes from kinematic and
	/// begins replay recording. Ranking and the elimination countdown start from here as well.
	/// </summary>
	public void Initiate_Race()
	{
		Race_Status = "Racing";
		Mini_Map_Cam.camera.enabled = true;
		// Mutes or unmutes the player and every racing AI together. The player's audio is played
		// only if its source is enabled.
		if(Sound_Status)
		{
			Player_Bike.audio.mute = false;
			for(i = 0; i < Max_AI; i++)
			{
				AI_Bikes[i].audio.mute = false;
			}
		}
		else
		{
			Player_Bike.audio.mute = true;
			for(i = 0; i < Max_AI; i++)
			{
				AI_Bikes[i].audio.mute = true;
			}
		}
		if(Player_Bike.audio.enabled)
		Player_Bike.audio.Play();
		
		for(i = 0; i < Max_AI; i++)
		{
			AI_Bikes[i].audio.Play();
			AI_Bikes[i].GetComponent<Bike_Control_AI>().Player_Tag = Player_Bike.tag;
		}
		
		InGame_UI.SetActive(true);
		
		Allow_Count = true;
		
		// Events other than Free Run release the AI and start recording their replays. Free Run
		// has Max_AI 0 and no AI.
		if(Selected_Event != 1)
		{
			for(i = 0; i < Max_AI; i++)
			{
				AI_Bikes[i].rigidbody.isKinematic = false;
				AI_Bikes[i].GetComponent<Replay_Manager_AI>().Store_Replay();
			}
		}
		
		Player_Bike.rigidbody.isKinematic = false;
        gameObject.GetComponent<Replay_Manager_Player>().Store_Replay();
		
		// Ranking starts 0.01 s after the race begins and repeats every 0.1 s in every event
		// except Free Run.
		if(Selected_Event > 1)
		{
			InvokeRepeating("Set_Positions", 0.01f, 0.1f);
		}
		
		if(Selected_Event == 5)
		{
			Start_Countdown();
		}
		
		if(Selected_Event == 3)
		{
			Target_Text.SetActive(true);
		}
	}
	
	/// <summary>
	/// Switches to replay mode. It hides the race UI, paths and end trigger, swaps this object's
	/// audio to the replay clip, and disables live control and rider animation. The player and the
	/// racing AI then play back their recordings with Replay_Smoothness applied.
	/// </summary>
	public void Show_Replay()
	{
		Player_New_Instantiate.SetActive(false);
		Directional_Lines.SetActive(false);
		Mini_Map_Cam.camera.enabled = false;
		Race_Status = "Showing_Replay";
		Player_Bike.audio.mute = true;
		
		audio.Stop();
		audio.clip = Audio_Replay;
		
		if(Music_Status)
			audio.Play();
		
		InGame_UI.SetActive(false);
		
		Replay_CheckPoints.SetActive(true);
		AI_Path.SetActive(false);
		Direction_Path.SetActive(false);
		End_Trigger.SetActive(false);
		
		Autoplay_Object.SetActive(false);
		Replay_Options.SetActive(true);
		Result_Object.SetActive(false);
		
		// Replay_UI is enabled first, so that Show_Button works on an active component.
		GetComponent<Replay_UI>().enabled = true;
		GetComponent<Replay_UI>().Show_Button();
		
		Player_Bike.rigidbody.isKinematic = true;
		Player_Bike.GetComponent<Bike_Control>().enabled = false;
		Player_Bike.GetComponent<Rider_Animation>().enabled = false;
		Player_Bike.GetComponent<Replay_Cinematic>().enabled = true;
		GetComponent<Replay_Manager_Player>().smoothness = Replay_Smoothness;
		GetComponent<Replay_Manager_Player>().Show_Replay();
		
		if(Selected_Event != 1)
		{
			for(i = 0; i < Max_AI; i++)
			{
				AI_Bikes[i].rigidbody.isKinematic = true;
				AI_Bikes[i].GetComponent<Replay_Manager_AI>().smoothness = Replay_Smoothness;
				AI_Bikes[i].GetComponent<Bike_Control_AI>().enabled = false;
				AI_Bikes[i].GetComponent<Rider_Animation>().enabled = false;
				AI_Bikes[i].GetComponent<Replay_Manager_AI>().Show_Replay();
			}
		}
	}
	
	/// <summary>
	/// Ends replay mode and returns to the result screen, with the race clip restored.
	/// </summary>
	public void Stop_Replay()
	{
		Race_Status = "Showing_Result";
		
		// This object's own source (on the main camera): a replay camera may have disabled that camera.
		audio.Stop();
		audio.clip = Audio_Race;
		
		if(Music_Status)
			audio.Play();
		
		// Each replay's FrameCount is set to the player's Total_Frames, and the AI use that same
		// total.
		GetComponent<Replay_Manager_Player>().FrameCount = GetComponent<Replay_Manager_Player>().Total_Frames;
		
		// Free Run and Speed Lap are skipped here because both set Max_AI to 0.
		if(Selected_Event != 1 && Selected_Event != 3)
		{
			for(i = 0; i < Max_AI; i++)
			{
				AI_Bikes[i].GetComponent<Replay_Manager_AI>().FrameCount = GetComponent<Replay_Manager_Player>().Total_Frames;
			}
		}
		
		Result_Object.SetActive(true);
		Replay_Options.SetActive(false);
	}
	
	/// <summary>
	/// Stops the player by cutting rear torque and braking, mutes all racing bikes, builds the
	/// result and shows it. It also sets AI speed to 0, disables player control and removes the ad
	/// banner.
	/// </summary>
	public void Show_Result()
	{
		Target_Text.SetActive(false);
		Mini_Map_Cam.SetActive(false);
		Player_Bike.GetComponent<Bike_Control>().Collider_Rear.motorTorque = 0;
		Player_Bike.GetComponent<Bike_Control>().Brake_Apply();
		
		Race_Status = "Showing_Result";
		Player_Bike.audio.mute = true;
		for(i = 0; i < Max_AI; i++)
		{
			AI_Bikes[i].audio.mute = true;
		}
		
		Autoplay_Object.SetActive(false);
		Replay_Options.SetActive(false);
		
		GetComponent<Result_UI>().Calculate_Result();
		Result_Object.SetActive(true);
		// Replay_UI stays enabled on the result screen, while Replay_Options remains hidden.
		GetComponent<Replay_UI>().enabled = true;
		
		for(i = 0; i < Max_AI; i++)
		{
			AI_Bikes[i].GetComponent<Bike_Control_AI>().Max_Speed = 0;
		}
		
		Player_Bike.GetComponent<Bike_Control>().enabled = false;
		Information_Text.SetActive(false);
		AdMobAndroid.destroyBanner();
	}
	
	/// <summary>
	/// Puts the race into autoplay: the race UI is hidden, the autoplay object shown, and the
	/// player's bike loses rear torque and brakes.
	/// </summary>
	public void Race_End()
	{
		Race_Status = "Autoplay";
		InGame_UI.SetActive(false);
		Autoplay_Object.SetActive(true);
		Player_Bike.GetComponent<Bike_Control>().Collider_Rear.motorTorque = 0;
		Player_Bike.GetComponent<Bike_Control>().Brake_Apply();
	}
	
	/// <summary>
	/// Records the player's finishing time from the running clock. Minutes and seconds are padded
	/// to two digits, so T_Minutes 1 and T_Seconds 7 give "01" and "07". The fraction is built from
	/// the UI's two digits. Appending to the shared time lists makes the player's entry land in
	/// finishing order.
	/// </summary>
	public void Set_Player_Time()
	{
		Player_Time_Mili_Seconds = GameUI.Mili_Val_1.ToString() + string.Empty + GameUI.Mili_Val_0.ToString();
		if(T_Minutes > 9)
		Player_Time_Minutes = T_Minutes.ToString();
		else
		Player_Time_Minutes = "0" + T_Minutes.ToString();
		
		if(T_Seconds > 9)
		Player_Time_Seconds = T_Seconds.ToString();
		else
		Player_Time_Seconds = "0" + T_Seconds.ToString();
		
		// Only the higher fraction digit, Mili_Val_1, is kept for the best-time comparison and the
		// saved value.
		Current_Mili_Seconds = GameUI.Mili_Val_1;
		Current_Seconds = T_Seconds;
		Current_Minutes = T_Minutes;
		
		Racers_Time_Seconds.Add(Player_Time_Seconds);
		Racers_Time_Minutes.Add(Player_Time_Minutes);
		Racers_Time_Mili_Seconds.Add(Player_Time_Mili_Seconds);
		
		// The list length is the finishing place. If two AI times were already recorded, the
		// player gets 3.
		Final_Current_Position = Racers_Time_Minutes.Count;
		
		// Speed Lap compares minutes, then seconds, then tenths, and saves only a strictly faster
		// time. Against a best of 2:45.0, a run of 2:44.9 is saved because 44 < 45, while an exact
		// 2:45.0 is not. The result screen follows 8 s later in either case.
		if (Selected_Event == 3)
		{
			Invoke("Show_Result", 8);
			if (Current_Minutes < Best_Minutes)
			{
				ITA.Animate_Text("Congratulations..!! New Best Record Submitted...", 10, 8);

				PlayerPrefs.SetInt("Best_Seconds_" + Selected_Track, Current_Seconds);
				PlayerPrefs.SetInt("Best_Minutes_" + Selected_Track, Current_Minutes);
				PlayerPrefs.SetFloat("Best_Mili_Seconds_" + Selected_Track, Current_Mili_Seconds);
				PlayerPrefs.Save();
			}

			else if (Current_Minutes == Best_Minutes)
			{
				if (Current_Seconds < Best_Seconds)
				{
					ITA.Animate_Text("Congratulations..!! New Best Record Submitted for This track...", 10, 8);
					
					PlayerPrefs.SetInt("Best_Seconds_" + Selected_Track, Current_Seconds);
					PlayerPrefs.SetInt("Best_Minutes_" + Selected_Track, Current_Minutes);
					PlayerPrefs.SetFloat("Best_Mili_Seconds_" + Selected_Track, Current_Mili_Seconds);
					PlayerPrefs.Save();
				}
				else if (Current_Seconds == Best_Seconds)
				{
					if (Current_Mili_Seconds < Best_Mili_Seconds)
					{
						ITA.Animate_Text("Congratulations!! New Best Record Submitted for This Track...", 10, 8);
						PlayerPrefs.SetInt("Best_Seconds_" + Selected_Track, Current_Seconds);
						PlayerPrefs.SetInt("Best_Minutes_" + Selected_Track, Current_Minutes);
						PlayerPrefs.SetFloat("Best_Mili_Seconds_" + Selected_Track, Current_Mili_Seconds);
						PlayerPrefs.Save();
					}
					else
					{
						ITA.Animate_Text("Target not achieved..!! Better luck next time...", 10, 8);
					}
				}
				else
				{
					ITA.Animate_Text("Target not achieved..!! Better luck next time...", 10, 8);
				}
			}
			else 
			{
				ITA.Animate_Text("Target not achieved..!! Better luck next time...", 10, 8);
			}
		}
	}
	
	/// <summary>
	/// Records an AI finish using the shared race clock at the moment of the call, with the same
	/// formatting as the player's time, appended after any earlier finishers.
	/// </summary>
	public void Set_AI_Time()
	{
		if(T_Seconds > 9)
			Racers_Time_Seconds.Add(T_Seconds.ToString());
		else
			Racers_Time_Seconds.Add("0" + T_Seconds.ToString());
		
		if(T_Minutes > 9)
			Racers_Time_Minutes.Add(T_Minutes.ToString());
		else
			Racers_Time_Minutes.Add("0" + T_Minutes.ToString());
		Racers_Time_Mili_Seconds.Add(GameUI.Mili_Val_1.ToString() + string.Empty + GameUI.Mili_Val_0.ToString());
	}
	
	/// <summary>
	/// Waits 3 s, then turns the racing AI colliders from triggers into solid colliders.
	/// </summary>
	public void Set_Enable_Collision()
	{
		Invoke("Enable_Collision", 3);
	}
	
	void Enable_Collision()
	{
		for(i = 0; i < Max_AI; i++)
		{
			AI_Bikes[i].GetComponent<BoxCollider>().isTrigger = false;
		}
	}
	
	/// <summary>
	/// Ranks the racers every 0.1 s after Initiate_Race, writing Current_Position and, with more
	/// than two racers or in Elimination, reordering Positions. Free Run always reports first
	/// place.
	/// </summary>
	void Set_Positions()
	{
		if(Selected_Event != 1 && Total_AI_Crossed <= Max_AI)
		{
			// With only two racers the player's place is compared directly, laps first and then the
			// next waypoint, instead of through Positions, except in Elimination, whose countdown
			// reads Positions. When the two distances are exactly equal, Current_Position keeps its
			// previous value.
			if(Total_Racers == 2 && Selected_Event != 5)
			{
				if(Racers_Completed_Laps[0] != Racers_Completed_Laps[1])
				{
					Current_Position = Racers_Completed_Laps[0] > Racers_Completed_Laps[1] ? 1 : 2;
				}
				else if(Racers_Next_Waypoint[0] == Racers_Next_Waypoint[1])
				{
					Racers_Distance[0] = Vector3.Distance(Player_Bike.transform.position, Waypoint[Racers_Next_Waypoint[0]].transform.position);
					
					Racers_Distance[1] = Vector3.Distance(AI_Bikes[0].transform.position, Waypoint[Racers_Next_Waypoint[1]].transform.position);
					
					if(Racers_Distance[0] > Racers_Distance[1])
					{
						Current_Position = 2;
					}
					else if(Racers_Distance[0] < Racers_Distance[1])
					{
						Current_Position = 1;
					}
				}
				else if(Racers_Next_Waypoint[0] > Racers_Next_Waypoint[1])
				{
					Current_Position = 1;
				}
				else if(Racers_Next_Waypoint[0] < Racers_Next_Waypoint[1])
				{
					Current_Position = 2;
				}
			}
			else if(Total_Racers > 1)
			{
				// After the player has crossed, the player's distance is left as it was and only
				// the AI distances keep updating.
				if(!Player_Crossed)
				{
					Racers_Distance[0] = Vector3.Distance(Racers_Bikes[0].transform.position, Waypoint[Racers_Next_Waypoint[0]].transform.position);
				}
				
				// This runs over every racer in Racers_Bikes, including any eliminated bike
				// outside the ranked slots.
				for(i = 1; i < Racers_Bikes.Count; i++)
				{
					Racers_Distance[i] = Vector3.Distance(Racers_Bikes[i].transform.position, Waypoint[Racers_Next_Waypoint[i]].transform.position);
				}
				
				// One bubble pass per call. It swaps neighbours when the lower one has more laps,
				// or a later waypoint on equal laps, or a shorter distance on an equal waypoint. A
				// racer can sink several places in one pass but rises at most one. Example: with
				// [1, 2, 0] and the player ahead of both, the first call gives [1, 0, 2] and the
				// next call gives [0, 1, 2].
				for(j= 1; j < Total_Racers; j++)
				{
					if(Racers_Completed_Laps[Positions[j]] > Racers_Completed_Laps[Positions[j-1]])
					{
						temp_1 = Positions[j];
						Positions[j] = Positions[j-1];
						Positions[j-1] = temp_1;
					}
					else if(Racers_Completed_Laps[Positions[j]] == Racers_Completed_Laps[Positions[j-1]])
					{
						if(Racers_Next_Waypoint[Positions[j]] > Racers_Next_Waypoint[Positions[j-1]])
						{
							temp_1 = Positions[j];
							Positions[j] = Positions[j-1];
							Positions[j-1] = temp_1;
						}
						else if(Racers_Next_Waypoint[Positions[j]] == Racers_Next_Waypoint[Positions[j - 1]])
						{
							if(Racers_Distance[Positions[j]] < Racers_Distance[Positions[j-1]])
							{
								temp_1 = Positions[j];
								Positions[j] = Positions[j-1];
								Positions[j-1] = temp_1;
							}
						}
					}
				}
				// The player's place is the slot holding index 0, plus one.
				for(i = 0; i < Total_Racers; i++)
				{
					if(Positions[i] == 0)
					{
						Current_Position= i+1;
					}
				}
			}
		}
		else if(Selected_Event == 1)
		{
			Current_Position = 1;
		}
	}
	
	/// <summary>
	/// The first call comes after 20 s and only arms the countdown. Eliminations start at 50 s and
	/// follow every 30 s.
	/// </summary>
	void Start_Countdown()
	{
		InvokeRepeating("Elimination_Count_Down", 20, 30);
	}
	
	/// <summary>
	/// In Elimination, each call removes the racer in the last ranked slot. If that racer is an AI,
	/// the AI is disabled, slowed and marked on the minimap. If it is the player, the race ends in
	/// a loss. When no AI remain, the player wins.
	/// </summary>
	void Elimination_Count_Down()
	{
		if(Total_Racers > 1 && Start_Elimination)
		{	
			// Slot Total_Racers - 1 is the last ranked place. Index 0 there means the player is
			// last.
			if(Positions[Total_Racers - 1] != 0)
			{
				Racers_Bikes[Positions[Total_Racers - 1]].GetComponent<BoxCollider>().enabled = false;
				Racers_Bikes[Positions[Total_Racers - 1]].GetComponent<Bike_Control_AI>().IsEliminated = true;
				Racers_Bikes[Positions[Total_Racers - 1]].GetComponent<Bike_Control_AI>().Max_Speed = 30;
				
				// The minimap receives the AI's Racer_Number minus one.
				Mini_Map_Script.Elimination_Occurd(Racers_Bikes[Positions[Total_Racers - 1]].GetComponent<Bike_Control_AI>().Racer_Number - 1);

				Information_Text.GetComponent<TextMesh>().text = Racers_Bikes[Positions[Total_Racers - 1]].GetComponent<Bike_Control_AI>().Rider_Name + " Eliminated..";
				
				Invoke("Information_Text_Blank", 5);
				
				// Removing one AI also lowers Total_Racers on the next Update. The eliminated
				// bike's slot then falls outside the ranked slots [0, Total_Racers).
				Max_AI --;
				Count = 30;
				// When the last AI is gone the player has won. The player's name and time are
				// recorded before the result screen, which follows 5 s later.
				if(Max_AI == 0 || Total_Racers == 1)
				{
					Text_Countdown.SetActive(false);
					Start_Elimination = false;
					Racers_Name.Add(Player_Bike.GetComponent<Bike_Control>().Rider_Name);
					Set_Player_Time();
					Information_Text.GetComponent<TextMesh>().text = "Congratulations..! You won the Race..";
					CancelInvoke("Elimination_Count_Down");
					Invoke("Show_Result", 5);
				}
			}
			else
			{
				// Player elimination: the minimap is told, the countdown is hidden and the result
				// screen is scheduled 5 s later.
				Mini_Map_Script.Player_Eliminated();
				Text_Countdown.SetActive(false);
				Invoke("Show_Result", 5);
				Player_Eliminated = true;
				// The player is out last of those still racing.
				Final_Current_Position = Total_Racers;
				Information_Text.GetComponent<TextMesh>().text = "Hard Luck..!! You are Eliminated";
				Start_Elimination = false;
				CancelInvoke("Elimination_Count_Down");
			}
		}
		// Only a call that found the countdown stopped arms it, not one that just ended the race.
		else if(!Start_Elimination)
		{
			// Arms the first 30 s countdown, which matches the repeat interval, so the display
			// reaches 0 as the next call fires.
			Count = 30;
			Text_Countdown.SetActive(true);
			Start_Elimination = true;
		}
	}
	
	/// <summary>
	/// Clears the information text. Elimination_Count_Down schedules this 5 s after announcing an
	/// AI elimination.
	/// </summary>
	public void Information_Text_Blank()
	{
		Information_Text.GetComponent<TextMesh>().text = string.Empty;
	}
}
