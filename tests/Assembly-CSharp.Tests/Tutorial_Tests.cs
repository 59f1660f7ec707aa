using UnityEngine;
using Xunit;

// Job 18: the tutorial (event 6 on level 4, the built-in track 1).
public class Tutorial_Tests : Race_Level
{
	GameObject Tutorial;
	TextMesh Message, Task;

	// The tutorial object with its checks and messages (the message hidden), and a zone at z for each
	// Set_Script check: Brakes, Acceleration, Left or Right.
	void Build_Tutorial(params (float z, string check, float target)[] zones)
	{
		Tutorial = Make("Tutorial");
		Tutorial.AddComponent<Check_Breaking>().Text_Message = Message = Text("Text_Message").GetComponent<TextMesh>();
		Message.gameObject.SetActive(false);
		Tutorial.AddComponent<Check_Acceleration>().Text_Message = Message;
		Tutorial.AddComponent<Check_Left>().Text_Message = Message;
		Tutorial.AddComponent<Check_Right>().Text_Message = Message;
		Check_Off_Road off = Tutorial.AddComponent<Check_Off_Road>();
		off.Text_Message = Message.gameObject;
		off.Text_Task = Task = Text("Text_Task").GetComponent<TextMesh>();
		foreach (var zone in zones)
		{
			Set_Script s = Zone("Zone", zone.z).AddComponent<Set_Script>();
			s.Tutorial_Object = Tutorial;
			s.Check_Brakes = zone.check == "Brakes";
			s.Check_Acceleration = zone.check == "Acceleration";
			s.Check_Left = zone.check == "Left";
			s.Check_Right = zone.check == "Right";
			s.Target_Speed = zone.target;
			s.Text_message = Message.gameObject;
			s.Text_Task = Task;
		}
		Tutorial_End end = Zone("Tutorial_End", 75).AddComponent<Tutorial_End>();
		end.Tutorial_Parent = Tutorial;
		end.Text_Message = Message;
	}

	static GameObject Zone(string name, float z)
	{
		GameObject g = Make(name, null, new Vector3(0, 1, z));
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.size = new Vector3(20, 4, 4);
		c.isTrigger = true;
		return g;
	}

	// Rides the bike into the zone at z: the next physics step (within two frames) sends OnTriggerEnter.
	void Enter(float z)
	{
		Player_Bike.transform.position = new Vector3(0, 0.5f, z);
		Host.Frame();
		Host.Frame();
	}

	// Speed as the front wheel's rpm gives it (radius 0.3): rpm * 0.05652, on the road.
	void Ride(float speed)
	{
		Host.Set_Wheel(Bike.Collider_Front, speed / 0.05652f, Road);
		Host.Set_Wheel(Bike.Collider_Rear, speed / 0.05652f, Road);
	}

	// The menu level as Menu_Test builds it (its base resets the scene first).
	sealed class Menu : Menu_Test
	{
		public Menu() { Build_Menu(); }
	}

	[Fact]
	public void Tutorial_From_The_Menu_Prompts_The_Zone_Task_In_Slow_Motion_And_Ends_At_The_Menu()
	{
		// Level 4 as the menu's saved prefs leave it (Build_Race writes the same values back).
		new Menu();
		Host.Register_Level(4, () => Build_Race(PlayerPrefs.GetInt("Selected_Event", 1), PlayerPrefs.GetInt("Selected_Track"), () => Build_Tutorial((15, "Acceleration", 40)), 0));
		Tap(GameObject.Find("BG_Tutorials"), GameObject.FindWithTag("Camera_UI").camera);
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(Host.Run_Until(() => Status.Race_Status == "Racing", 8));
		Assert.Equal("Tutorial", Status.Event_Name);

		Enter(15);
		Assert.Equal("Apply Accelerator..", Task.text);
		Assert.True(Host.Run_Until(() => Time.timeScale == 0.02f, 1));
		Assert.True(Message.gameObject.activeSelf);
		Ride(30);
		Assert.True(Host.Run_Until(() => Bike.speed_int == 30, 2));
		Host.Frame();
		Assert.Equal(0.02f, Time.timeScale);
		Ride(45);
		Assert.True(Host.Run_Until(() => Time.timeScale == 1, 2));
		Assert.False(Message.gameObject.activeSelf);

		Enter(75);
		Assert.StartsWith("Tutorial Complete", Message.text);
		Host.Run(4.9f);
		Assert.Equal(4, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(new[] { 4, 1 }, Host.Loaded_Levels.ToArray());
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(45, true)]
	[InlineData(20, false)]
	public void The_Brake_Prompt_Shows_Only_Above_The_Target_Speed(float speed, bool prompted)
	{
		Build_Race(6, 1, () => Build_Tutorial((15, "Brakes", 30)), 0);
		Host.Frame();
		Ride(speed);
		Enter(15);
		Assert.Equal("Apply Brakes..", Task.text);
		Host.Run(0.3f);
		Assert.Equal(prompted ? 0.02f : 1, Time.timeScale);
		Assert.Equal(prompted, Message.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	// Each task by its key: the prompt holds in slow motion until it is done, then hides with time back
	// at 1; a pause after it keeps time stopped until Resume.
	[Theory]
	[InlineData("Acceleration", KeyCode.UpArrow, 40, "Dont slow down on Streigh Road.. Apply Accelerator..")]
	[InlineData("Brakes", KeyCode.DownArrow, 10, "Don't go too High. Turn is ahead.. Apply Brakes..")]
	[InlineData("Left", KeyCode.LeftArrow, 0, "Please Turn Left..")]
	[InlineData("Right", KeyCode.RightArrow, 0, "Please Turn Right..")]
	public void A_Zone_Prompt_Holds_Until_Its_Task_Is_Done_And_A_Pause_After_Keeps_Time_Stopped(string check, KeyCode key, float target, string prompt)
	{
		Build_Race(6, 1, () => Build_Tutorial((15, check, target)), 0);
		Assert.True(Run_To_Racing());
		Ride(20);
		Enter(15);
		Assert.True(Host.Run_Until(() => Time.timeScale == 0.02f, 1));
		Host.Run(0.5f);
		Assert.Equal(0.02f, Time.timeScale);
		Assert.Equal(prompt, Message.text);
		Assert.True(Message.gameObject.activeSelf);

		Host.Press_Key(key);
		Assert.True(Host.Run_Until(() => Time.timeScale == 1, 1));
		Assert.False(Message.gameObject.activeSelf);

		Host.Press_Key(KeyCode.Escape);
		Host.Frame();
		Host.Release_Key(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.True(Parts["Pause_Menu"].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Tap(Parts["Button_Resume"], UI);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Off_The_Road_The_Checks_Stop_And_The_Level_Reloads()
	{
		Host.Set_Level(4);
		Build_Race(6, 1, () => Build_Tutorial((15, "Acceleration", 40)), 0);
		Host.Frame();
		Enter(15);
		Host.Run(0.3f);
		Host.Set_Wheel(Bike.Collider_Front, 0, Grass);
		Assert.True(Host.Run_Until(() => Time.timeScale == 0.1f, 1));
		Assert.False(Tutorial.GetComponent<Check_Acceleration>().enabled);
		Assert.StartsWith("Offroading is Not Allowed", Message.text);
		Assert.True(Host.Run_Until(() => Host.Loaded_Levels.Count > 0, 2));
		Assert.Equal(new[] { 4 }, Host.Loaded_Levels.ToArray());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Outside_Event_6_The_Tutorial_Object_Switches_Off()
	{
		Build_Race(1, 1, () => Build_Tutorial(), 0);
		Host.Frame();
		Assert.False(Tutorial.activeSelf);
	}
}
