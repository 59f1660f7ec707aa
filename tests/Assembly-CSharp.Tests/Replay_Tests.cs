using UnityEngine;
using Xunit;

// Job 17: replay.
public class Replay_Tests : Race_Track
{
	Replay_Manager_Player Player_Replay { get { return Main.GetComponent<Replay_Manager_Player>(); } }
	Replay_Manager_AI AI_Replay { get { return AI[0].GetComponent<Replay_Manager_AI>(); } }
	int Player_Recorded, AI_Recorded;

	// Races a Head To Head where recorded frame k has the player's bike at z k/2 turned k degrees and the
	// AI's at z k, then finishes it: the player arms the line at waypoint 0, the AI crosses it, then
	// the player, where the bike stands until the replay. A replay camera trigger stands at z 10; the
	// waypoints lie on the AI path, which the replay switches off.
	void Record_Race(int frames)
	{
		Build_Track(2, more: () =>
		{
			for (int i = 0; i < 4; i++) Parts[i.ToString()].transform.parent = Parts["AI_Path"].transform;
			GameObject trigger = Make("Camera_Trigger", Parts["_Replay_Triggers"], new Vector3(0, 0, 10), "Replay_Camera_Trigger");
			trigger.AddComponent<BoxCollider>().isTrigger = true;
			trigger.AddComponent<Replay_Camera_Change>().Enable_Head = true;
			Replay_Camera_Angle angle = trigger.AddComponent<Replay_Camera_Angle>();
			angle.Cam_Height_Change = true; angle.Cam_Height = 5; angle.Cam_Height_Smooth = 10;
		});
		Assert.True(Run_To_Racing());
		while (Player_Replay.Total_Frames < frames)
		{
			Player_Bike.transform.position = new Vector3(0, 0, Player_Replay.Total_Frames * 0.5f);
			Player_Bike.transform.eulerAngles = new Vector3(0, Player_Replay.Total_Frames, 0);
			AI[0].transform.position = new Vector3(3, 0, AI_Replay.Total_Frames);
			Host.Frame();
		}
		Player_Recorded = Player_Replay.Total_Frames;
		AI_Recorded = AI_Replay.Total_Frames;
		Ride(Player_Bike, 30);
		Ride(AI[0], 2);
		Ride(Player_Bike, 2);
		Assert.Equal("Showing_Result", Status.Race_Status);
	}

	// Runs one frame of playback and checks the bikes stand where the frame just played (at first frame 0)
	// was recorded, before the finish.
	void Play_Frame()
	{
		Host.Frame();
		int k = Mathf.Max(Player_Replay.FrameCount - 1, 0), a = Mathf.Max(AI_Replay.FrameCount - 1, 0);
		if (k < Player_Recorded)
		{
			Assert.Equal(new Vector3(0, 0, k * 0.5f), Player_Bike.transform.position);
			Assert.Equal(k, Player_Bike.transform.eulerAngles.y, 3);
		}
		if (a < AI_Recorded) Assert.Equal(new Vector3(3, 0, a), AI[0].transform.position);
	}

	[Fact]
	public void View_Replay_Plays_The_Race_Back_With_The_Replay_Cameras_Stop_Ends_It_A_Second_Plays_To_The_End_And_Next_Goes_To_The_Menu()
	{
		Record_Race(40);
		Tap(Parts["UI_View_Replay"], UI);
		Assert.Equal("Showing_Replay", Status.Race_Status);
		Assert.Same(Status.Audio_Replay, Main.audio.clip);
		Assert.True(Parts["Replay_Options"].activeSelf && !Parts["Result"].activeSelf);
		while (Player_Replay.FrameCount < 30) Play_Frame();
		// The bike passed the trigger at z 10: the head camera took over and the view eases up.
		Assert.False(Main.enabled);
		Assert.True(Bike.Cam_Head.activeSelf);
		Assert.True(Parts["Camera_Parent"].GetComponent<Follow_Rider_Bike>().height > 2.5f);

		Tap(Parts["UI_Stop"], UI);
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.Same(Status.Audio_Race, Main.audio.clip);
		Assert.True(Parts["Result"].activeSelf && !Parts["Replay_Options"].activeSelf);
		Vector3 stopped = Player_Bike.transform.position;
		Host.Run(0.5f);
		Assert.Equal(stopped, Player_Bike.transform.position);

		// View Replay again, with the main camera still off: it plays from the start to the result.
		Tap(Parts["UI_View_Replay"], UI);
		Assert.Equal("Showing_Replay", Status.Race_Status);
		Assert.Same(Status.Audio_Replay, Main.audio.clip);
		Assert.True(Player_Replay.FrameCount < 5);
		while (Status.Race_Status == "Showing_Replay" && Player_Replay.FrameCount < 100) Play_Frame();
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.True(Parts["Result"].activeSelf);
		Tap(Parts["UI_Next"], UI);
		Assert.Equal(new[] { 1 }, Host.Loaded_Levels);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Replay_Stops_At_The_Last_Recorded_Frame()
	{
		Record_Race(20);
		Tap(Parts["UI_View_Replay"], UI);
		while (Status.Race_Status == "Showing_Replay" && Player_Replay.FrameCount < 100) Play_Frame();
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.Equal(new Vector3(0, 0, 2), Player_Bike.transform.position);
		Assert.True(Parts["Result"].activeSelf);
		Assert.Empty(Host.Errors);
	}

	// Retry on the result screen reloads the race only with a temporary unlock, which no test holds.
	[Fact]
	public void Retry_Loads_Nothing_Without_A_Temporary_Unlock()
	{
		Record_Race(5);
		Host.Run(1);
		Tap(Parts["UI_Retry"], UI);
		Assert.Empty(Host.Loaded_Levels);
		Assert.Empty(Host.Errors);
	}
}
