/*
 * Builds the menu level entirely in code and drives its screens by tapping colliders from the UI
 * camera. Tests check which screens are active, saved PlayerPrefs, loaded levels, transforms and
 * audio volumes. Menu_Test files every object in O under keys matching inspector field names. Wire
 * then copies those objects, or their components, into each script's public fields by reflection,
 * so every object must be filed before the Wire calls at the end of Build_Menu. Menu_Tests taps by
 * object name and advances the host clock long enough for each transition.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu level as its scripts look it up: every menu script on the main camera beside
/// Input_Script, the screens, panels, buttons and markers they read, taps raycast from Camera_UI.
/// Objects are known by the names of the inspector fields that point at them; Wire sets those.
/// </summary>
public abstract class Menu_Test : Scene_Test
{
	/// <summary>
	/// Maps field names to scene objects; one object can sit under several keys, and a later Add
	/// with the same key replaces the earlier entry.
	/// </summary>
	protected readonly Dictionary<string, GameObject> O = new Dictionary<string, GameObject>();
	protected Camera UI;
	protected GameObject Cam;
	protected Input_Script IS { get { return Cam.GetComponent<Input_Script>(); } }

	/// <summary>
	/// With no keys given, the object is filed under its own name.
	/// </summary>
	protected GameObject Add(GameObject g, params string[] keys)
	{
		foreach (string k in keys.Length > 0 ? keys : new[] { g.name }) O[k] = g;
		return g;
	}

	/// <summary>
	/// Makes a tappable button at (x, y, 0) and files it under the given keys, or under its name.
	/// </summary>
	GameObject Plane(string name, GameObject parent, float x, float y, params string[] keys)
	{
		return Add(Button(name, parent, new Vector3(x, y, 0)), keys);
	}

	/// <summary>
	/// The object is named by key, gets a MeshRenderer and is filed under that name.
	/// </summary>
	protected GameObject Shown(string key, GameObject parent = null)
	{
		GameObject g = Make(key, parent);
		g.AddComponent<MeshRenderer>();
		return Add(g);
	}

	// Sets a script's object fields from the objects known by the same names, and its speeds.
	protected void Wire(Component c, Func<string, string> rename = null)
	{
		// Only public instance fields are considered. Any float whose name starts with Speed
		// becomes 20 whether or not an object matches. Other fields are looked up by name, after
		// rename if one is given, and unmatched fields are left alone. A GameObject field gets the
		// object; a component field gets GetComponent of its type, which is null if the object
		// lacks one. Matched fields of any other type are skipped. For example, Obj_Info receives
		// the Info object and Speed_BG_Cube receives 20.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			GameObject g;
			if (f.FieldType == typeof(float) && f.Name.StartsWith("Speed")) f.SetValue(c, 20f);
			else if (!O.TryGetValue(rename == null ? f.Name : rename(f.Name), out g)) continue;
			else if (f.FieldType == typeof(GameObject)) f.SetValue(c, g);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, g.GetComponent(f.FieldType));
		}
	}

	/// <summary>
	/// Each of these is added to the main camera and wired in this order; IS reads Input_Script
	/// back from the camera.
	/// </summary>
	static readonly Type[] Camera_Scripts =
	{
		typeof(Input_Script), typeof(Transition_Flip_Forward), typeof(Transition_Flip_Backward),
		typeof(Transition_Cube_Forward), typeof(Transition_Cube_Backward), typeof(Transition_Settings),
		typeof(Transition_Switch_Forward), typeof(Transition_Switch_Backward), typeof(Transition_Cube_Forward_2),
		typeof(Transition_Cube_Backward_2), typeof(Transition_Info), typeof(Settings_Input), typeof(Exit_Script),
		typeof(Main_Menu_BG_Scroll), typeof(Main_Menu_BGs_Fade), typeof(Extra_Buttons_Enter), typeof(Extra_Buttons_Out),
		typeof(Extra_Elements_Fade_In), typeof(Extra_Elements_Fade_Out), typeof(FB_Input), typeof(Profile_FB_Script),
	};

	// The track cards, Track_1 to Track_15: three rows of five, 20 apart.
	protected static readonly string[] Tracks = { "Border_Lossail", "Border_Indiana_Polis", "Border_Qatar_Night", "Border_Hockenheim",
		"Border_Suzuka", "Border_Mazda", "Border_Misano", "Border_Kylami", "Border_Brands_Hatch", "Border_Kylami_Night",
		"Border_Assen", "Border_Barcelona", "Border_Jerez", "Border_Mugello", "Border_Silverstone" };

	protected void Build_Menu()
	{
		Host.Load(() =>
		{
			// The UI camera is filed as Cam_UI and UI_Cam so fields under either name receive it.
			UI = Make_Camera("Camera_UI", new Vector3(0, 0, -100), "Camera_UI");
			Add(UI.gameObject, "Cam_UI", "UI_Cam");
			Cam = Make("Main Camera", null, new Vector3(0, 0, -100), "MainCamera");
			Cam.AddComponent<Camera>();
			// Each sound prefab is filed under its own name.
			foreach (string k in "Sound_Heavy Sound_Light Sound_Big_Switch_ON Sound_Big_Switch_OFF Sound_Small_Switch_ON Sound_Small_Switch_OFF".Split(' '))
				Add(Sound_Prefab(k));
			// The music source is filed as MO, the key the dial test reads volumes from.
			Add(Make("Music"), "MO").AddComponent<AudioSource>();
			foreach (string k in "Element_1 Element_2 Net_Shine Icons_Set_Up Icons_Set_Down Info_Next Pivot Detail_BG Pos_Obj_Left_Out Pos_Obj_Left Pos_Obj_Middle Pos_Obj_Right Pos_Obj_Right_Out".Split(' '))
				Shown(k);
			// One Title object fills both Text_Target and Text_Current.
			Add(Shown("Title"), "Text_Target", "Text_Current");
			Add(Shown("Border_Glow"), "Glow_Border");
			// In each row the first string gives the keys of the group, and each later string
			// gives the keys of one background child.
			string[][] groups =
			{
				new[] { "BG_Group_Main_Menu BG_Set_Main_Menu", "BG_Main_Menu_1 BG_1 Plane_1", "BG_Main_Menu_2 BG_2 Plane_2" },
				new[] { "BG_Group_Single_Player BG_Group_Event_Selection", "BG_Event_Selection_1", "BG_Event_Selection_2" },
				new[] { "BG_Group_Multiplayer BG_Group_Multi_Player", "BG_Multiplayer_1", "BG_Multiplayer_2" },
				new[] { "BG_Group_Profile BG_Set_Profile", "BG_Profile_1", "BG_Profile_2" },
				new[] { "BG_Group_Tutorials" },
			};
			foreach (string[] group in groups)
			{
				// Groups sit at z 50, behind the menu planes at z 0, as seen from the cameras at z
				// -100.
				GameObject g = Add(Make("Group", null, new Vector3(0, 0, 50)), group[0].Split(' '));
				for (int i = 1; i < group.Length; i++) Add(Shown("BG", g), group[i].Split(' '));
			}

			GameObject menu = Add(Make("Main_Menu"), "Obj_Main_Menu", "Object_Main_Menu");
			string[] planes = { "Single_Player", "Multi_Player", "Settings", "Profile", "Tutorials" };
			// The five main planes run from x -40 to 40 in steps of 20. For example, Settings (i =
			// 2) sits at x 0 under keys Menu_3 and Plane_Settings.
			for (int i = 0; i < 5; i++) Plane("BG_" + planes[i], menu, -40 + 20 * i, 0, "Menu_" + (i + 1), "Plane_" + planes[i]);
			GameObject events = Add(Make("Events"), "Obj_Event_Selection", "Object_Event_Selection");
			string[] kinds = { "BG_Free_Run", "BG_Head_To_Head", "BG_Cup", "BG_Speed_Lap", "BG_Elimination" };
			// The event planes use the same x positions and keys Event_1 to Event_5.
			for (int i = 0; i < 5; i++) Plane(kinds[i], events, -40 + 20 * i, 0, "Event_" + (i + 1));
			Add(Text("Event_Details", events));
			GameObject tracks = Add(Make("Tracks"), "Obj_Track_Selection", "Object_Track_Selection");
			// Card i sits at x = i%5*20-40 and y = 20-i/5*20. Track_7 (i = 6) is at (-20, 0), in
			// the middle row.
			for (int i = 0; i < 15; i++)
				Add(Button(Tracks[i], tracks, new Vector3(i % 5 * 20 - 40, 20 - i / 5 * 20, 0), new Vector3(15, 15, 0.1f)), "Track_" + (i + 1));
			Add(Text("Track_Detail", tracks));
			Shown("Text_TS", tracks);
			GameObject profile = Add(Make("Profile"), "Obj_Profile");
			string[] account = { "Login", "Logout", "Share", "Invite", "Leaderboard" };
			// Account buttons lie in a row at y -25 under keys such as Login_Button.
			for (int i = 0; i < 5; i++) Plane("Button_" + account[i], profile, -40 + 20 * i, -25, account[i] + "_Button");
			Add(Text("User_Name", profile));
			Add(Text("Log_Object", profile));
			Shown("User_Profile_Picture", profile);
			Plane("Button_Close_Info", Add(Make("Info"), "Obj_Info"), 30, -30, "Close_Button");

			GameObject settings = Add(Make("Settings"), "Obj_Settings", "Object_Settnings");
			// Eleven dots per dial, 0 to 10, at x -50 to 0 in steps of 5. They start with
			// renderers off, and the dial test expects all of them on after a fresh build.
			for (int n = 0; n <= 10; n++)
			{
				Plane("Music_" + n, settings, -50 + 5 * n, 20).renderer.enabled = false;
				Plane("Sound_" + n, settings, -50 + 5 * n, 30).renderer.enabled = false;
			}
			string[] switches = { "Music", "Sound", "Tilt", "Touch", "Trejectory", "Directional" };
			// Each switch has an ON collider at -55+20i and an OFF collider 10 to its right, filed
			// as Col_<name>_ON and Col_<name>_OFF.
			for (int i = 0; i < 6; i++)
			{
				Plane("Collider_" + switches[i] + "_ON", settings, -55 + 20 * i, -20, "Col_" + switches[i] + "_ON");
				Plane("Collider_" + switches[i] + "_OFF", settings, -45 + 20 * i, -20, "Col_" + switches[i] + "_OFF");
				Shown("Icon_" + switches[i], settings);
				Shown("Switch_" + switches[i], settings);
			}
			foreach (string k in "Icon_Controls Status_Music Status_Sound Status_Controls Status_Trejectory Status_Directional Music_Indicator_Mesh Sound_Indicator_Mesh Music_Roter Sound_Roter".Split(' '))
				Shown(k, settings);
			Plane("Button_Close", settings, 80, 20, "Settings_Close");

			// The exit dialog is nested in a parent at z -50, nearer the UI camera than the menus.
			GameObject dialog = Add(Make("Exit_Menu", Add(Make("Exit", null, new Vector3(0, 0, -50)), "Exit_Menu_Parent")));
			Plane("Button_Yes", dialog, -5, -5);
			Plane("Button_No", dialog, 5, -5, "Cancel_Button");
			Plane("Button_Info", null, -60, 40, "Button_Info", "Icon_Info");
			// The O key Button_Close is this exit button, while Tap("Button_Close") finds the
			// settings close plane by its object name.
			Plane("Button_Exit", null, 60, 40, "Button_Exit", "Icon_Exit", "Button_Close");
			Plane("Button_Previous", null, -60, -40, "Button_Back");
			Plane("Button_Next", null, 60, -40);
			// Loading screen parts, with the percent text filed as T to match that field.
			GameObject loading = Add(Make("Loading"), "Loading_Object");
			Shown("Loading_Circle", loading);
			Add(Text("Percent", loading), "T");
			Tips_Transition tips = Add(Text("Tips"), "Tips", "Obj_Tips").AddComponent<Tips_Transition>();

			// Scripts whose type name ends in _2 read Menu_n fields; the rename points them at the
			// event planes, so Menu_3 becomes Event_3.
			Func<string, string> events_As_Menus = n => n.StartsWith("Menu_") ? "Event_" + n.Substring(5) : n;
			foreach (Type t in Camera_Scripts) Wire(Cam.AddComponent(t), t.Name.EndsWith("_2") ? events_As_Menus : null);
			Wire(events.AddComponent<Event_Selection>());
			Wire(tracks.AddComponent<Track_Selection>());
			Wire(loading.AddComponent<Loading_Screen>());
			Wire(tips);
			// Two tips with 1 s stay and delay, so by 4.5 s the first test expects Tip 2.
			tips.Tips.AddRange(new[] { "Tip 1", "Tip 2" });
			tips.Stay_Time = tips.Delay = 1;
			Settings_Input s = Cam.GetComponent<Settings_Input>();
			// Each dial gets its eleven dots in order, along with eleven volume materials.
			for (int n = 0; n <= 10; n++)
			{
				s.Music_Dot_Mesh.Add(O["Music_" + n]);
				s.Sound_Dot_Mesh.Add(O["Sound_" + n]);
				s.Volume_Materials.Add(new Material());
			}
			// One texture per fade list and a 3 s wait.
			Main_Menu_BGs_Fade fade = Cam.GetComponent<Main_Menu_BGs_Fade>();
			fade.Textures_1.Add(new Texture());
			fade.Textures_2.Add(new Texture());
			fade.Wait_Time = 3;
		});
		Host.Frame();
	}

	// Taps the active collider of that name, then runs the given seconds.
	protected void Tap(string name, float seconds = 0)
	{
		Tap(GameObject.Find(name), UI);
		Host.Run(seconds);
	}

	/// <summary>
	/// A menu counts as settled only when input is enabled again and no transition is running.
	/// </summary>
	protected void Assert_Menu_On(string shown, string hidden)
	{
		Assert.True(O[shown].activeSelf);
		Assert.False(O[hidden].activeSelf);
		Assert.True(IS.enabled);
		Assert.False(IS.IsTransition);
	}
}

// Jobs 2, 3 and 4: main menu navigation, info panel and exit dialog, settings.
public class Menu_Tests : Menu_Test
{
	[Fact]
	public void Single_Player_Flips_To_The_Events_On_To_The_Tracks_And_Back_And_Tutorials_Load_Level_4()
	{
		Build_Menu();
		// After 4.5 s the main background has scrolled and the tips have moved on to Tip 2.
		Host.Run(4.5f);
		Assert.NotEqual(Vector2.zero, O["BG_1"].renderer.material.mainTextureOffset);
		Assert.Equal("Tip 2", O["Tips"].GetComponent<TextMesh>().text);

		// Each screen change is given 4 s to finish before the next tap.
		Tap("BG_Single_Player", 4);
		Assert_Menu_On("Obj_Event_Selection", "Obj_Main_Menu");
		Tap("BG_Free_Run");
		Tap("Button_Next", 4);
		Assert_Menu_On("Obj_Track_Selection", "Obj_Event_Selection");
		Tap("Button_Previous", 4);
		Assert_Menu_On("Obj_Event_Selection", "Obj_Track_Selection");
		Tap("Button_Previous", 4);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Event_Selection");
		// The back button is hidden again on the main menu.
		Assert.False(O["Button_Back"].activeSelf);

		// Tutorials saves event 6 and bike 0 and loads level 4; the -1 default proves
		// Selected_Bike was written.
		Tap("BG_Tutorials");
		Assert.Equal(6, PlayerPrefs.GetInt("Selected_Event"));
		Assert.Equal(0, PlayerPrefs.GetInt("Selected_Bike", -1));
		Assert.Equal(4, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("BG_Multi_Player", "Obj_Track_Selection")]
	[InlineData("BG_Profile", "Obj_Profile")]
	public void A_Screen_Opens_And_Previous_Brings_The_Main_Menu_Back(string plane, string screen)
	{
		Build_Menu();
		// Multi_Player skips event selection and opens the track screen directly.
		Tap(plane, 4);
		Assert.True(O[screen].activeSelf);
		Assert.False(O["Obj_Main_Menu"].activeSelf);
		Assert.True(O["Button_Back"].activeSelf);
		Assert.False(IS.IsTransition);
		Tap("Button_Previous", 4);
		Assert_Menu_On("Obj_Main_Menu", screen);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Next_On_A_Track_Screen_Loads_Level_3(bool after_Events)
	{
		Build_Menu();
		if (after_Events)
		{
			Tap("BG_Single_Player", 4);
			Tap("BG_Free_Run");
			Tap("Button_Next", 4);
		}
		else Tap("BG_Multi_Player", 4);
		// Picking a card and then Next loads level 3 on either path to the track screen.
		Tap("Border_Lossail");
		Tap("Button_Next");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}

	// At 20 fps the cube turns as far in its 0.8 s as at the game's 60 fps: to the track screen and back.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void The_Cube_Turns_All_The_Way_At_A_Low_Frame_Rate(bool after_Events)
	{
		Build_Menu();
		// All four cube scripts are set to speed 3 instead of the 20 that Wire gives.
		foreach (Type t in new[] { typeof(Transition_Cube_Forward), typeof(Transition_Cube_Backward), typeof(Transition_Cube_Forward_2), typeof(Transition_Cube_Backward_2) })
			t.GetField("Speed_BG_Cube").SetValue(Cam.GetComponent(t), 3f);
		if (after_Events)
		{
			Tap("BG_Single_Player", 4);
			Tap("BG_Free_Run");
		}
		Tap(after_Events ? "Button_Next" : "BG_Multi_Player");
		// 4 s in 0.05 s steps; the pivot must reach 90° and return to 0° within two decimal
		// places.
		Host.Run(4, 0.05f);
		Assert.Equal(90f, O["Pivot"].transform.eulerAngles.y, 2);
		Tap("Button_Previous");
		Host.Run(4, 0.05f);
		Assert.Equal(0f, O["Pivot"].transform.eulerAngles.y, 2);
		Assert_Menu_On(after_Events ? "Obj_Event_Selection" : "Obj_Main_Menu", "Obj_Track_Selection");
	}

	// On Android Net_Shine is hidden, also where no second element is set.
	[Fact]
	public void On_Android_The_Fade_In_Hides_Net_Shine_Without_A_Second_Element()
	{
		// Only Element_1 and Net_Shine are set, so Element_2 stays unset on Android.
		Host.Set_Platform(RuntimePlatform.Android);
		Extra_Elements_Fade_In fade = null;
		Host.Load(() =>
		{
			fade = Make("Main Camera").AddComponent<Extra_Elements_Fade_In>();
			fade.Element_1 = Shown("Element_1");
			fade.Net_Shine = Shown("Net_Shine");
		});
		Host.Frame();
		Assert.False(fade.Net_Shine.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Info_Drops_In_And_Closes_Then_Exit_Yes_Quits()
	{
		Build_Menu();
		// Within 2.5 s the info panel has dropped to y within ±0.5, and menu input is disabled
		// while it is open.
		Tap("Button_Info", 2.5f);
		Assert.True(O["Obj_Info"].activeSelf);
		Assert.InRange(O["Obj_Info"].transform.position.y, -0.5f, 0.5f);
		Assert.False(IS.enabled);
		Tap("Button_Close_Info", 1.5f);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Info");
		// Closed as soon as Close is live, before the menu's pause was due.
		Tap("Button_Info", 1.6f);
		Tap("Button_Close_Info", 1.5f);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Info");
		Assert.True(Cam.GetComponent<Main_Menu_BG_Scroll>().enabled && Cam.GetComponent<Main_Menu_BGs_Fade>().enabled);

		// Exit opens the dialog within 1 s and disables menu input; Yes is expected to quit.
		Tap("Button_Exit", 1);
		Assert.True(O["Exit_Menu_Parent"].activeSelf);
		Assert.False(IS.enabled);
		Tap("Button_Yes");
		Assert.True(Host.Quit_Called);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void The_Exit_Dialog_Closes_By_No_Or_Escape(bool escape)
	{
		Build_Menu();
		Tap("Button_Exit", 1);
		if (escape)
		{
			Host.Press_Key(KeyCode.Escape);
			Host.Frame();
			Host.Release_Key(KeyCode.Escape);
		}
		else Tap("Button_No");
		Host.Run(1);
		Assert.False(O["Exit_Menu_Parent"].activeSelf);
		Assert.True(IS.enabled);
		Assert.True(O["Button_Info"].activeSelf && O["Button_Exit"].activeSelf);
		Assert.False(Host.Quit_Called);
	}

	[Fact]
	public void Settings_Pull_Down_Save_The_Switches_And_Send_Up()
	{
		Build_Menu();
		Settings_Input s = Cam.GetComponent<Settings_Input>();
		AudioSource music = O["MO"].audio;
		// Settings pulls down within 2 s, enables its input script and hides the main menu.
		Tap("BG_Settings", 2);
		Assert.True(s.enabled);
		Assert.InRange(O["Obj_Settings"].transform.position.y, -0.5f, 0.5f);
		Assert.False(O["Obj_Main_Menu"].activeSelf);

		// Each OFF saves 0 under <name>_Status; sound off also zeroes Sound_Volume, and with music
		// off it is expected not to play.
		foreach (string k in new[] { "Music", "Sound", "Trejectory", "Directional" })
		{
			Tap("Collider_" + k + "_OFF");
			Assert.Equal(0, PlayerPrefs.GetInt(k + "_Status"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Sound_Volume"));
		Assert.False(music.isPlaying);
		// Music back on saves Music_Volume 1 and sets the volume to 1/10 = 0.1.
		Tap("Collider_Music_ON");
		Assert.Equal(1, PlayerPrefs.GetInt("Music_Volume"));
		Assert.Equal(0.1f, music.volume, 4);
		Assert.True(music.isPlaying);

		Tap("Button_Close", 2.5f);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Settings");
		Assert.False(s.enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void The_Dials_Come_Back_At_The_Next_Load_As_Set_And_A_Dial_At_0_Turns_Off()
	{
		Build_Menu();
		for (int n = 0; n <= 10; n++) Assert.True(O["Music_" + n].renderer.enabled && O["Sound_" + n].renderer.enabled);
		Tap("BG_Settings", 2);
		// Tapping dots 4 and 7 sets the music and sound dials.
		Tap("Music_4", 1);
		Tap("Sound_7", 1);
		Assert.Empty(Host.Errors);
		// The second build reads what the taps saved, so PlayerPrefs are expected to outlive
		// Host.Reset.
		Host.Reset();
		Build_Menu();
		for (int n = 0; n <= 10; n++)
		{
			Assert.Equal(n <= 4, O["Music_" + n].renderer.enabled);
			Assert.Equal(n <= 7, O["Sound_" + n].renderer.enabled);
		}
		// The dials turn 27° per step, so 4 gives 108° and 7 gives 189°, and the volumes are 4/10
		// and 7/10.
		Assert.Equal(108f, O["Music_Roter"].transform.localEulerAngles.y, 2);
		Assert.Equal(189f, O["Sound_Roter"].transform.localEulerAngles.y, 2);
		Assert.Equal(0.4f, O["MO"].audio.volume, 4);
		Assert.Equal(0.7f, O["Sound_Heavy"].audio.volume, 4);

		Tap("BG_Settings", 2);
		// Dot 0 saves Music_Volume 0 and Music_Status 0, mutes the music and hides dots 0 and 1.
		Tap("Music_0", 1.5f);
		Assert.True(PlayerPrefs.GetInt("Music_Volume") == 0 && PlayerPrefs.GetInt("Music_Status") == 0);
		Assert.Equal(0f, O["MO"].audio.volume);
		Assert.False(O["Music_0"].renderer.enabled || O["Music_1"].renderer.enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tilt_And_Touch_Switch_Each_Other()
	{
		Build_Menu();
		Tap("BG_Settings", 2);
		// Opening settings writes Input_Type 0, as the -1 default shows.
		Assert.Equal(0, PlayerPrefs.GetInt("Input_Type", -1));
		// Touch ON saves 1 and hides its own ON collider; Tilt ON saves 0, and Tilt OFF switches
		// back to touch.
		Tap("Collider_Touch_ON");
		Assert.Equal(1, PlayerPrefs.GetInt("Input_Type"));
		Assert.False(O["Col_Touch_ON"].activeSelf);
		Tap("Collider_Tilt_ON");
		Assert.Equal(0, PlayerPrefs.GetInt("Input_Type"));
		Tap("Collider_Tilt_OFF");
		Assert.Equal(1, PlayerPrefs.GetInt("Input_Type"));
	}
}
