/*
 * Build_Race stores the chosen event and track in PlayerPrefs, then builds the whole level inside
 * one Host.Load through the small builders P, Plane, T, Digit, Ground, Head_Camera, R, Body and
 * Assets. P records every object it makes in Parts, and the key components go into the protected
 * fields that the race tests read. Every field here is set only in that load, so Build_Race must
 * run before Run_To_Racing, Shown or any field is used. Run_To_Racing then plays the start, and
 * Shown turns a HUD mesh back into the digit it displays.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of the race tests (jobs 10-18): Build_Race builds a race level inside a load as the race
/// scenes hold it. The main camera (under Camera_Parent) carries Global_Status, Result_UI,
/// Replay_UI, Replay_Manager_Player and the music; the UI camera (tag Camera_UI, at y 1000 looking
/// +z) carries InGame_UI, Race_Start_Signal and Pause_Script with the HUD, touch planes, lap panel,
/// pause menu, result table and replay buttons; Player_Bikes[0] is a bike prefab; AI_Bikes are
/// scene bikes beside the start; the spline runs from the start through the waypoints. Road (Road_Main) and Grass are ground for Host.Set_Wheel.
/// </summary>
public abstract class Race_Level : Scene_Test
{
	protected Global_Status Status;
	protected Camera Main, UI;
	protected InGame_UI Hud;
	protected Race_Start_Signal Signal;
	protected Pause_Script Pause;
	protected Lap_Selection Laps;
	protected GameObject Player_Prefab;
	protected List<GameObject> AI = new List<GameObject>();
	protected Collider Road, Grass;
	// Both named UI_Brake: Brake_1 shows under tilt, Brake_2 under touch.
	protected GameObject Brake_1, Brake_2;
	// The level's scene objects by name (the last of a name), active or not; bike parts are not here.
	protected Dictionary<string, GameObject> Parts = new Dictionary<string, GameObject>();

	// The player's bike now racing (a new one after a respawn).
	protected GameObject Player_Bike { get { return Status.Player_Bike; } }
	/// <summary>
	/// Reads Status.Player_Bike on every call, so after a respawn it returns the new bike's
	/// Bike_Control.
	/// </summary>
	protected Bike_Control Bike { get { return Status.Player_Bike.GetComponent<Bike_Control>(); } }

	// Sets Selected_Event and Selected_Track, then builds the level; more() adds objects in the same load.
	protected void Build_Race(int selected_Event = 2, int selected_Track = 1, Action more = null, int ai_Count = 3)
	{
		// Stored before the load so the level's scripts find them when they start during it.
		PlayerPrefs.SetInt("Selected_Event", selected_Event);
		PlayerPrefs.SetInt("Selected_Track", selected_Track);
		Host.Load(() =>
		{
			// Placed at height 2 and 6 back, the same height and distance given to the follow
			// script below.
			GameObject cam_Parent = P("Camera_Parent", null, 0, 2, -6);
			Follow_Rider_Bike follow = cam_Parent.AddComponent<Follow_Rider_Bike>();
			follow.distance = 6; follow.height = 2; follow.heightDamping = 2; follow.rotationDamping = 3; follow.Max_Distance = 8;
			GameObject main = P("Main_Camera", cam_Parent, 0, 0, 0, "MainCamera");
			Main = main.AddComponent<Camera>();
			main.AddComponent<AudioSource>();
			// Assets fills the script's empty texture, mesh and clip fields before it starts.
			Status = Assets(main.AddComponent<Global_Status>());
			Result_UI result = Assets(main.AddComponent<Result_UI>());
			Replay_UI replay = main.AddComponent<Replay_UI>();
			main.AddComponent<Replay_Manager_Player>();
			Status.Replay_Smoothness = 1;

			// The world: road and grass, start places, waypoints "0".."3" along +z, paths, minimap.
			Road = Ground("Road", 0, "Road_Main");
			Grass = Ground("Grass", 30, null);
			// Six spline nodes: the two start places at z -8 and 0, then the four waypoints at z
			// 30, 60, 90 and 120.
			Transform[] nodes = new Transform[6];
			nodes[0] = P("Start_Back", null, 0, 0, -8, "Player_Position_Back").transform;
			nodes[1] = P("Start_Front", null, 0, 0, 0, "Player_Position_Front").transform;
			Status.WayPoint_Size = 3;
			for (int i = 0; i < 4; i++)
			{
				// Waypoint i sits at z 30·(i+1), so "0" is at 30 and "3" at 120, each a 20-wide
				// trigger across the road.
				GameObject w = P(i.ToString(), null, 0, 0, 30 * (i + 1), "WayPoint");
				w.AddComponent<BoxCollider>().size = new Vector3(20, 4, 1);
				w.collider.isTrigger = true;
				w.AddComponent<WayPoint_Config>().T_Speed = 60;
				nodes[i + 2] = w.transform;
			}
			// The finish sits at z 2, just past the front start place at z 0.
			P("Finish", null, 0, 0, 2, "End_Trigger");
			P("AI_Path", null, 0, 0, 0, "AI_Path");
			P("Directional_Lines", null);
			P("_Replay_Triggers", null);
			GameObject ray_Pos = P("Ray_Pos", null);
			GameObject follower = P("Bike_Player_Instantiate", null);
			follower.AddComponent<SplineAnimatorClosestPoint>().Nodes = nodes;
			P("Bike_Instantiate_Position", follower, 0, 3, 0).AddComponent<Player_Position_Definer>();
			GameObject map_Cam = P("MiniMap_Camera", null, 0, 50, 0, "Mini_Map_Camera");
			map_Cam.AddComponent<Camera>();
			map_Cam.AddComponent<Follow_Rider_Bike>().IsMiniMap = true;
			Mini_Map map = Assets(P("MiniMap", null, 0, 30, 0).AddComponent<Mini_Map>());
			map.Player_Indicator = R(P("Player_Indicator", map.gameObject));
			map.Minimap_Cam = map_Cam;
			P("Leaderboard_Object", null).AddComponent<Leaderboard_Script>();
			P("FX_Normal", null).AddComponent<AudioSource>();
			P("FX_Heavy", null).AddComponent<AudioSource>();

			// The UI camera and its HUD: digit meshes, touch planes, texts and start lights.
			GameObject ui = P("Camera_UI", null, 0, 1000, 0, "Camera_UI");
			UI = ui.AddComponent<Camera>();
			UI.orthographic = true;
			Hud = ui.AddComponent<InGame_UI>();
			Signal = Assets(ui.AddComponent<Race_Start_Signal>());
			Pause = Assets(ui.AddComponent<Pause_Script>());
			GameObject hud = P("HUD", ui, 0, 0, 10, "InGame_UI");
			// Thirteen digital and ten normal meshes; Shown returns a displayed mesh's index in
			// these lists.
			for (int i = 0; i < 13; i++) Hud.Digits_Digital.Add(new Mesh { name = "Digital_" + i });
			for (int i = 0; i < 10; i++) Hud.Digits_Normal.Add(new Mesh { name = "Normal_" + i });
			// Three speed digits, and two each for milliseconds, seconds and minutes.
			for (int i = 0; i < 3; i++) Hud.Mesh_Speed.Add(Digit("Speed_" + i, hud));
			for (int i = 0; i < 2; i++)
			{
				Hud.Mesh_Mili_Sec.Add(Digit("Mili_Seconds_" + i, hud));
				Hud.Mesh_Seconds.Add(Digit("Seconds_" + i, hud));
				Hud.Mesh_Minutes.Add(Digit("Minutes_" + i, hud));
			}
			Hud.Mesh_Gear = Digit("Gear", hud);
			Hud.Mesh_Current_Lap = Digit("Current_Lap", hud);
			Hud.Mesh_Max_Laps = Digit("Max_Laps", hud);
			Hud.Player_Position = Digit("Position", hud);
			Hud.Opponents = Digit("Opponents", hud);
			Plane("UI_Accel", hud, 6, -3);
			// Both planes share one name, so Parts["UI_Brake"] holds only Brake_2, and the fields
			// are the way to reach Brake_1.
			Brake_1 = Plane("UI_Brake", hud, -3, -3, 0, "Brake_1");
			Brake_2 = Plane("UI_Brake", hud, 3, -3, 0, "Brake_2");
			Pause.Brake_1 = Brake_1; Pause.Brake_2 = Brake_2;
			Pause.Arrow_Left = Plane("UI_Left", hud, -7, -3);
			Pause.Arrow_Right = Plane("UI_Right", hud, -5, -3);
			Plane("UI_Reverse", hud, 0, -3);
			Plane("UI_Camera", hud, -7, 4);
			Plane("UI_Pause", hud, 7, 4);
			Status.T_Download_Status = T("Text_Download_Status", ui, 0, -4).GetComponent<TextMesh>();
			P("Wait_AB", ui, 0, 0, 9);
			P("ProgressBar_BG", ui, 0, -4, 9);
			GameObject bars = P("ProgressBars", ui, 0, -4, 9);
			// Fourteen bars, ProgressBar_0 to ProgressBar_13, spaced 0.5 apart.
			for (int i = 0; i <= 13; i++) P("ProgressBar_" + i, bars, i * 0.5f, 0, 0);
			GameObject lap_Text = T("Lap_Text", ui, 0, 4);
			GameObject info = T("Information_Text", ui, 0, 2);
			info.AddComponent<InfoText_Animation>();
			info.AddComponent<Wrong_Way_Flash>();
			T("Target_Text", ui, 0, 3);
			T("Elimination_CountDown", ui, 3, 3);
			P("Elimination_Warning", ui, -3, 3, 10);
			Signal.Light_Obj = P("Start_Lights", ui, 0, 3, 10).transform;
			Signal.Light_1 = Digit("Light_1", Signal.Light_Obj.gameObject);
			Signal.Light_2 = Digit("Light_2", Signal.Light_Obj.gameObject);
			Signal.Light_3 = Digit("Light_3", Signal.Light_Obj.gameObject);
			Signal.Interval = 0.5f; Signal.Down_Pos = 0; Signal.Up_Pos = 3;

			// The lap panel: the knob's strip runs 0..6 in Lap_Strip (a little wider), the background behind.
			GameObject lap = P("Lap_Selection", ui, 0, 0, 5, "Lap_Selection");
			Laps = Assets(lap.AddComponent<Lap_Selection>());
			Laps.BG_Plane = Plane("Lap_Selection_BG", lap, 0, 0, 1, null, 16, 9);
			// The strip starts at x -3 in the panel, and its background is centred at x 3 with
			// width 7, so it covers -0.5 to 6.5 around the knob's 0 to 6.
			GameObject strip = P("Lap_Strip", lap, -3, -1, 0);
			Plane("BG_Lap_Strip", strip, 3, 0, 0, null, 7, 1);
			Laps.Touch_Pointer = P("Touch_Pointer", strip).transform;
			Laps.Lap_Button = R(P("Lap_Button", strip)).transform;
			Laps.Details_Set = P("Lap_Details", lap);
			Laps.Text_Max_Lap = T("Text_Max_Lap", lap, 4, 1);
			Laps.Lap_Text = lap_Text;
			Laps.Start_Color = Color.clear; Laps.End_Color = Color.white; Laps.Fade_Speed = 2; Laps.Detail_Wait_Time = 0.5f;

			// The pause menu, in front of the HUD.
			GameObject menu = P("Pause_Menu", ui, 0, 0, 3, "Pause_Menu");
			Pause.Button_Resume = Plane("Button_Resume", menu, 0, 2);
			Pause.Button_Retry = Plane("Button_Rtry", menu, 0, 0);
			Pause.Button_Main_Menu = Plane("Button_Main_Menu", menu, 0, -2);
			Pause.Button_Sound = Plane("Button_Sound", menu, -4, 2);
			Pause.Button_Music = Plane("Button_Music", menu, -4, 0);
			Plane("Button_Controls_BG", menu, 4, 0);
			// Touch and Tilt get a renderer but no collider and sit 0.1 in front, so a tap on the
			// switch reaches Button_Controls_BG behind them.
			Pause.Button_Touch = R(P("Button_Touch", menu, 4, 1, -0.1f));
			Pause.Button_Tilt = R(P("Button_Tilt", menu, 4, -1, -0.1f));

			// The result table, replay buttons, autoplay and loading screen.
			GameObject table = P("Result", ui, 0, 0, 2, "Result_Object");
			// Rows 1 to 8 sit at y 4-i, from y 3 down to y -4, each with name, time, position and
			// flag.
			for (int i = 1; i <= 8; i++)
			{
				T("Name_" + i, table, -4, 4 - i);
				T("Time_" + i, table, 0, 4 - i);
				T("Position_" + i, table, 3, 4 - i);
				P("Flag_" + i, table, 5, 4 - i);
			}
			result.Position_Text = T("Position_Text", table, 0, 4).GetComponent<TextMesh>();
			result.Plane_Band = R(P("Band", table, 0, 4.5f));
			Status.Button_Retry = Plane("UI_Retry", table, -3, -4);
			Plane("UI_View_Replay", table, 0, -4);
			Plane("UI_Next", table, 3, -4);
			GameObject replay_Options = P("Replay_Options", ui, 0, 0, 2, "Replay_Options");
			replay.Stop_Button = Plane("UI_Stop", replay_Options, 7, 4);
			replay.Wait_Time = 3; replay.Animate_Speed = 2; replay.Up_Pos = 6; replay.Down_Pos = 4;
			P("Autoplay", ui, 0, 0, 2, "Autoplay_Object");
			GameObject loading = P("Loading", ui, 0, 0, 1, "Loading_Screen");
			Loading_Screen screen = loading.AddComponent<Loading_Screen>();
			screen.Loading_Circle = P("Loading_Circle", loading).transform;
			screen.T = T("Loading_Text", loading, 0, -1);

			// The player's bike prefab and the AI bikes beside the start, each with its steer director.
			Player_Prefab = Host.Prefab(Make("Bike_Player", null, null, "Player_Bike"));
			var p = Body(Player_Prefab);
			p.front.localEulerAngles = new Vector3(0, 90, 0);
			Bike_Control bc = Assets(Player_Prefab.AddComponent<Bike_Control>());
			bc.Look_Obj = Make("Look_Obj", Player_Prefab, new Vector3(0, 1, 0)).transform;
			bc.Look_Obj.gameObject.AddComponent<Look_Obj_Rotation>();
			bc.torque = 100; bc.brake = 60; bc.Min_Turn = 10; bc.Max_Turn = 40; bc.Max_Lean = 30;
			bc.Max_Speed = 120; bc.Max_Rev_Speed = 10;
			bc.Max_Front_Spring = 10; bc.Front_Spring_Smoothness = 5; bc.Max_Rear_Spring = 10; bc.Rear_Spring_Smoothness = 5;
			bc.Front_Wheel = p.front; bc.Rear_Wheel = p.rear; bc.Collider_Front = p.cf; bc.Collider_Rear = p.cr;
			bc.Wheel_Mesh_Front = p.mf; bc.Wheel_Mesh_Rear = p.mr;
			bc.Bike_Chain = p.chain;
			bc.Wheel_Dirt_Mesh = Make("Wheel_Dirt", p.rear.gameObject, Vector3.zero);
			bc.Wheel_Dirt_Mesh.AddComponent<MeshRenderer>();
			// Built after Player_Prefab is set, since Head_Camera parents each camera to it; all
			// three start inactive.
			bc.Cam_Head = Head_Camera("Camera_Head", 1.5f);
			bc.Cam_Back = Head_Camera("Camera_Back", -3);
			bc.Cam_Front = Head_Camera("Camera_Front", 3);
			Ragdoll_Apply ragdoll = Player_Prefab.AddComponent<Ragdoll_Apply>();
			ragdoll.Rider = p.rider.gameObject;
			p.rider.gameObject.AddComponent<Rigidbody>();
			p.rider.gameObject.AddComponent<BoxCollider>();
			ragdoll.Normal_COM = Make("Normal_COM", Player_Prefab, new Vector3(0, 0.2f, 0)).transform;
			Bike_Sound_Player sound = Player_Prefab.AddComponent<Bike_Sound_Player>();
			// Seven gears, with default pitch rising from 0.5 to 1.1 in steps of 0.1.
			for (int i = 0; i < 7; i++) { sound.Default_Pitch.Add(0.5f + 0.1f * i); sound.pitch_factor.Add(0.01f); }
			Player_Prefab.AddComponent<Camera_Tilt>();
			Player_Prefab.AddComponent<Replay_Cinematic>().Look_Obj = bc.Look_Obj;
			Status.Player_Bikes.Add(Player_Prefab);
			// Cleared so a repeated build does not keep the previous level's bikes.
			AI.Clear();
			for (int i = 1; i <= ai_Count; i++)
			{
				// AI bike i starts at x 3i (3, 6, 9), each on its own lane, with its steer
				// director 10 ahead in the same lane.
				GameObject ai = P("AI_Bike_" + i, null, 3 * i, 0, 0, "Bike_AI");
				var a = Body(ai);
				Bike_Control_AI ac = ai.AddComponent<Bike_Control_AI>();
				ac.Rider_Name = "AI " + i; ac.Racer_Number = i; ac.torque = 100; ac.brake = 60; ac.Max_Speed = 60;
				ac.Max_Front_Spring = 10; ac.Front_Spring_Smoothness = 5; ac.Max_Rear_Spring = 10; ac.Rear_Spring_Smoothness = 5;
				ac.Front_Wheel = a.front; ac.Rear_Wheel = a.rear; ac.Collider_Front = a.cf; ac.Collider_Rear = a.cr;
				ac.Wheel_Mesh_Front = a.mf; ac.Wheel_Mesh_Rear = a.mr; ac.Bike_Chain = a.chain;
				ac.Steer_LookAT = Make("Steer_LookAT", ai, Vector3.zero).transform;
				ac.Ray_Point = Make("Ray_Point", ai, new Vector3(0, 0.5f, 1.2f)).transform;
				ac.Ray_Pos = ray_Pos;
				ac.Steer_Director = P("Steer_Director_" + i, null, 3 * i, 0, 10).transform;
				ac.Steer_Director.gameObject.AddComponent<Bike_AI_Stable_Position>().Pos_Vect = P("Stable_Point_" + i, ac.Steer_Director.gameObject, 0, 3, 0).transform;
				ai.AddComponent<Replay_Manager_AI>();
				ai.AddComponent<Bike_Sound_AI>();
				map.AI_Indicator.Add(R(P("AI_Indicator_" + i, map.gameObject)));
				AI.Add(ai);
			}
			// Given the list only after every AI bike has been added.
			Status.AI_Bikes = AI;
			// Runs last and inside the same load, so extra objects can use Parts and the fields
			// and start with the rest of the level.
			if (more != null) more();
		});
	}

	// Runs the start as a player does: a tap on the lap panel once it may close, then the lights.
	protected bool Run_To_Racing()
	{
		// Waits up to 3 s for either the lap details to show or the race to be racing already; the
		// panel is tapped only in the first case. Then up to 8 s more are allowed for the lights,
		// and the result says whether racing was reached.
		Host.Run_Until(() => Parts["Lap_Details"].activeInHierarchy || Status.Race_Status == "Racing", 3);
		if (Parts["Lap_Details"].activeInHierarchy) Tap(Parts["Lap_Selection_BG"], UI);
		return Host.Run_Until(() => Status.Race_Status == "Racing", 8);
	}

	// The HUD digit a mesh object shows: its index in the digital (speed, gear) or normal list.
	protected int Shown(GameObject digit, bool digital = false)
	{
		// IndexOf gives -1 when the mesh is in neither list.
		return (digital ? Hud.Digits_Digital : Hud.Digits_Normal).IndexOf(digit.GetComponent<MeshFilter>().mesh);
	}

	GameObject P(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject g = Make(name, parent, new Vector3(x, y, z), tag);
		// A later object of the same name replaces the earlier one in Parts.
		Parts[name] = g;
		return g;
	}

	GameObject Plane(string name, GameObject parent, float x, float y, float z = 0, string tag = null, float w = 1.5f, float h = 1.5f)
	{
		GameObject g = R(P(name, parent, x, y, z, tag));
		// A thin box, 1.5 by 1.5 unless given, is what a tap hits.
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.1f);
		return g;
	}

	GameObject T(string name, GameObject parent, float x, float y)
	{
		// Texts sit at z 10 inside their parent and carry a renderer for their mesh.
		GameObject g = R(P(name, parent, x, y, 10));
		g.AddComponent<TextMesh>();
		return g;
	}

	GameObject Digit(string name, GameObject parent)
	{
		GameObject g = P(name, parent);
		g.AddComponent<MeshFilter>();
		return g;
	}

	Collider Ground(string name, float x, string tag)
	{
		// A box 20 wide, 1 high and 400 long centred at y -0.5 and z 150, so its top is at y 0 and
		// it runs from z -50 to 350. The road at x 0 spans x -10 to 10 and the grass at x 30 spans
		// 20 to 40, so they do not overlap.
		BoxCollider c = P(name, null, x, -0.5f, 150, tag).AddComponent<BoxCollider>();
		c.size = new Vector3(20, 1, 400);
		return c;
	}

	GameObject Head_Camera(string name, float z)
	{
		// Child of the player's prefab at height 1.5, z along the bike's length.
		GameObject g = Make(name, Player_Prefab, new Vector3(0, 1.5f, z));
		g.AddComponent<Camera>();
		g.SetActive(false);
		return g;
	}

	static GameObject R(GameObject g)
	{
		g.AddComponent<MeshRenderer>();
		return g;
	}

	// A bike's body, sound, wheels with their colliders and meshes, chain, and a rider with its animations.
	static (Transform front, Transform rear, WheelCollider cf, WheelCollider cr, Transform mf, Transform mr, Transform chain, Transform rider) Body(GameObject b)
	{
		// Each bike gets its own AudioSource, which the tests mute and unmute; both wheel
		// colliders get a radius of 0.3.
		b.AddComponent<Rigidbody>().drag = 0.05f;
		b.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1, 2);
		b.AddComponent<AudioSource>();
		Transform front = Make("Front_Wheel", b, new Vector3(0, 0.3f, 0.8f)).transform, rear = Make("Rear_Wheel", b, new Vector3(0, 0.3f, -0.8f)).transform;
		WheelCollider cf = Make("Wheel_Collider_Front", front.gameObject, Vector3.zero).AddComponent<WheelCollider>(), cr = Make("Wheel_Collider_Rear", rear.gameObject, Vector3.zero).AddComponent<WheelCollider>();
		cf.radius = cr.radius = 0.3f;
		GameObject rider = Make("Rider", b, new Vector3(0, 1, 0));
		rider.AddComponent<Animation>();
		Rider_Animation ra = b.AddComponent<Rider_Animation>();
		ra.Rider = rider.transform;
		// Each clip is empty, named only so the rider's animation can select it.
		ra.animations = new Rider_Animation.Animations { Stand = Clip("Stand"), Ride = Clip("Ride"), Right = Clip("Right"), Left = Clip("Left"), Back = Clip("Back") };
		return (front, rear, cf, cr, Make("Wheel_Mesh_Front", front.gameObject, Vector3.zero).transform, Make("Wheel_Mesh_Rear", rear.gameObject, Vector3.zero).transform,
			Make("Bike_Chain", b, new Vector3(0, 0.3f, 0)).transform, rider.transform);
	}

	static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }

	// Gives each public texture, mesh and sound field of a script its own asset, named as the field.
	static C Assets<C>(C script) where C : Component
	{
		// Only public fields declared exactly as Texture, Mesh or AudioClip and still null are
		// filled, so a field set beforehand is kept. Each is filled with a new empty asset named
		// after the field.
		foreach (FieldInfo f in script.GetType().GetFields())
			if ((f.FieldType == typeof(Texture) || f.FieldType == typeof(Mesh) || f.FieldType == typeof(AudioClip)) && f.GetValue(script) == null)
			{
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(script, asset);
			}
		return script;
	}
}
