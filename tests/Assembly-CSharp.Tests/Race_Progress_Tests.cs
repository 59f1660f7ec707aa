using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the AI, progress and event-rule tests: the race level with a finish line
/// (Finish, Race_Time_On_End) that waypoint 0 arms as the track's first waypoint does, and bikes
/// ridden by moving them, as the physics engine would.
/// </summary>
public abstract class Race_Track : Race_Level
{
	protected void Build_Track(int selected_Event, int ai_Count = 3, Action more = null)
	{
		Build_Race(selected_Event, 1, () =>
		{
			Parts["Finish"].AddComponent<Race_Time_On_End>();
			BoxCollider line = Parts["Finish"].AddComponent<BoxCollider>();
			line.size = new Vector3(20, 4, 1);
			line.isTrigger = true;
			Parts["0"].GetComponent<WayPoint_Config>().End_Trigger = true;
			if (more != null) more();
		}, ai_Count);
	}

	// Puts the bike at z on its own lane and runs the physics steps that see it there.
	protected static void Ride(GameObject bike, float z)
	{
		bike.transform.position = new Vector3(bike.transform.position.x, 0, z);
		Host.Run(0.05f);
	}

	// What a level text shows; whether a level object is shown.
	protected string Text(string name) { return Parts[name].GetComponent<TextMesh>().text; }
	protected bool Shown(string name) { return Parts[name].activeInHierarchy; }

	// A trigger box across the road at z.
	protected static GameObject Trigger(string name, float z)
	{
		GameObject g = Make(name, null, new Vector3(0, 1, z));
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.size = new Vector3(20, 4, 1);
		c.isTrigger = true;
		return g;
	}

	// The front wheel rpm the physics engine reports at a speed (km/h) of a 0.3 m wheel.
	protected static float Rpm(float speed) { return speed / (0.3f * 3.14f * 60 / 1000 * 0.91f); }

	// Rides the bike through the waypoints and back to just before the line, then across it.
	protected static void Lap(GameObject bike, bool cross = true)
	{
		for (int i = 0; i < 4; i++) Ride(bike, 30 * (i + 1));
		Ride(bike, -5);
		if (cross) Ride(bike, 2);
	}
}

// Job 13: race progress and finish.
public class Race_Progress_Tests : Race_Track
{
	[Fact]
	public void Player_Passes_The_AI_Wins_A_Two_Lap_Race_And_The_Table_Shows_Both_In_Order()
	{
		Build_Track(2);
		Assert.True(Run_To_Racing());
		Status.Max_Laps = 2;
		GameObject me = Player_Bike, ai = AI[0];
		Ride(ai, 30);
		Ride(me, 20);
		Host.Run(0.2f);
		Assert.Equal(2, Status.Current_Position);
		Ride(me, 30);
		Ride(me, 45);
		Host.Run(0.2f);
		Assert.Equal(1, Status.Current_Position);
		Assert.Equal(1, Shown(Hud.Player_Position));
		Assert.Equal(new Vector3(0, 30, 45), Parts["Player_Indicator"].transform.position);
		Assert.Equal(new Vector3(3, 15, 30), Parts["AI_Indicator_1"].transform.position);
		Assert.False(Parts["AI_Indicator_2"].activeSelf);

		// Lap 1: the waypoints count no lap; the line does.
		Lap(me, false);
		Assert.Equal(1, Status.Current_Lap);
		Ride(me, 2);
		Assert.Equal(2, Status.Current_Lap);
		Assert.Equal(1, Status.Racers_Completed_Laps[0]);
		// A lap up, though the AI's next waypoint is the higher.
		Host.Run(0.2f);
		Assert.Equal(1, Status.Current_Position);
		Lap(ai);
		Assert.Equal(1, Status.Racers_Completed_Laps[1]);

		// Lap 2: the player finishes first and rides on under autoplay until the AI is in.
		Lap(me);
		Assert.Equal("Autoplay", Status.Race_Status);
		Lap(ai);
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.Equal("Player_Guest", Text("Name_1"));
		Assert.Equal("AI 1", Text("Name_2"));
		Assert.Equal(Status.Racers_Time_Minutes[0] + " : " + Status.Racers_Time_Seconds[0] + " : " + Status.Racers_Time_Mili_Seconds[0], Text("Time_1"));
		Assert.Matches(@"^\d\d : \d\d : \d\d$", Text("Time_2"));
		Assert.False(Parts["Name_3"].activeSelf);
		Assert.Equal("1", Status.GetComponent<Result_UI>().Position_Text.text);
		Assert.Empty(Host.Errors);
	}

	// An AI that has finished and crosses the line again counts once, so the player's finish
	// waits for the other AI.
	[Fact]
	public void A_Finished_AI_Crossing_Again_Is_Counted_Once()
	{
		Build_Track(4, 2);
		Assert.True(Run_To_Racing());
		Status.Max_Laps = 1;
		Ride(Player_Bike, 30);
		Lap(AI[0]);
		Lap(AI[0]);
		Assert.Equal(1, Status.Total_AI_Crossed);
		Assert.Single(Status.Racers_Name);
		Lap(Player_Bike);
		Assert.Equal("Autoplay", Status.Race_Status);
		Assert.Empty(Host.Errors);
	}

	// Laps first, then the next waypoint, then the distance to it: AI 1 is a lap up far behind,
	// AI 2 a waypoint ahead, the player 5 m from waypoint 1 and AI 3 20 m from it.
	[Fact]
	public void Ranking_Goes_By_Laps_Then_Next_Waypoint_Then_Distance()
	{
		Build_Track(4);
		Assert.True(Run_To_Racing());
		Status.Racers_Completed_Laps[1] = 1;
		Status.Racers_Next_Waypoint[2] = 2;
		Status.Racers_Next_Waypoint[0] = Status.Racers_Next_Waypoint[3] = 1;
		Player_Bike.transform.position = new Vector3(0, 0, 55);
		AI[0].transform.position = new Vector3(3, 0, -20);
		AI[1].transform.position = new Vector3(6, 0, 50);
		AI[2].transform.position = new Vector3(0, 0, 40);
		Host.Run(1);
		Assert.Equal(new[] { 1, 2, 0, 3 }, Status.Positions);
		Assert.Equal(3, Status.Current_Position);
		Assert.Equal(3, Shown(Hud.Player_Position));
	}

	// The track's direction (yaw 0) with its wrong-way detector and sign.
	Transform Build_Detector()
	{
		Transform detector = null;
		Build_Track(2, 1, () =>
		{
			detector = Make("Track_Direction").transform;
			detector.gameObject.AddComponent<WrongWay_Detector>().Bike_Follower = Make("Bike_Follower", detector.gameObject, Vector3.zero).transform;
			Make("Wrong_Way", Parts["Camera_UI"]);
		});
		return detector;
	}

	// Wrong way while the track's yaw exceeds the bike's, round the circle, by more than 160 and
	// less than 220 degrees.
	[Theory]
	[InlineData(150, 0, false)]
	[InlineData(270, 80, true)]
	[InlineData(0, 180, true)]
	[InlineData(300, 60, false)]
	public void Wrong_Way_Is_Flagged_Within_Its_Window(float track, float bike, bool wrong)
	{
		Transform detector = Build_Detector();
		Host.Frame();
		detector.eulerAngles = new Vector3(0, track, 0);
		Player_Bike.transform.eulerAngles = new Vector3(0, bike, 0);
		Host.Frame();
		Assert.Equal(wrong, Status.Wrong_Way);
		Assert.Equal(wrong, GameObject.Find("Wrong_Way") != null);
	}

	// Crossing the line on the last lap the wrong way neither finishes nor counts a lap.
	[Fact]
	public void A_Wrong_Way_Crossing_Counts_No_Lap()
	{
		Build_Detector();
		Assert.True(Run_To_Racing());
		Player_Bike.transform.eulerAngles = new Vector3(0, 180, 0);
		Lap(Player_Bike);
		Assert.True(Status.Wrong_Way);
		Assert.Equal(1, Status.Current_Lap);
		Assert.Equal(0, Status.Racers_Completed_Laps[0]);
		Assert.Equal(1, Shown(Hud.Mesh_Current_Lap));
		Assert.Equal("Racing", Status.Race_Status);
	}

	Directional_Line_Color First, Second;
	Directional_Arrows_Hide Arrows;
	GameObject Plane;

	// The trajectory line with two colour triggers (z 10 and 40, safe speed 50) and the arrows with
	// their fade trigger (z 20), on the settings given.
	void Build_Directions(int trajectory, int arrows)
	{
		PlayerPrefs.SetInt("Trejectory_Status", trajectory);
		PlayerPrefs.SetInt("Directional_Status", arrows);
		Build_Track(2, 1, () =>
		{
			Parts["Directional_Lines"].AddComponent<MeshRenderer>();
			First = Trigger("Line_Check_1", 10).AddComponent<Directional_Line_Color>();
			Second = Trigger("Line_Check_2", 40).AddComponent<Directional_Line_Color>();
			First.IsFirst = true;
			First.Safe_Speed = Second.Safe_Speed = 50;
			First.Next_Trigger = Second.gameObject;
			Second.Next_Trigger = First.gameObject;
			Make("Line_Checks").AddComponent<Directional_Lines_ObjectsSet>().Chk_Points.AddRange(new[] { First.gameObject, Second.gameObject });
			Plane = Make("Arrows", null, null, "Directional_Plane");
			Plane.AddComponent<MeshRenderer>();
			Arrows = Trigger("Arrows_Check", 20).AddComponent<Directional_Arrows_Hide>();
			Arrows.Col_Trans = Color.clear;
		});
		Assert.True(Run_To_Racing());
	}

	[Fact]
	public void Trajectory_Line_Reddens_Over_The_Safe_Speed_And_The_Arrows_Fade_After_Their_Trigger()
	{
		Build_Directions(1, 1);
		Renderer line = Parts["Directional_Lines"].renderer;
		Host.Set_Wheel(Bike.Collider_Front, Rpm(80), Road);
		Host.Run(3);
		Assert.InRange(line.material.color.g, 0, 0.2f);
		Ride(Player_Bike, 10);
		Assert.False(First.enabled);
		Assert.True(Second.enabled);
		Assert.Equal(Color.white, Plane.renderer.material.color);
		Ride(Player_Bike, 20);
		Assert.True(Host.Run_Until(() => !Arrows.enabled, 3));
		Assert.True(Plane.renderer.material.color == Color.clear);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Trajectory_And_Arrows_Switched_Off_Are_Hidden()
	{
		Build_Directions(0, 0);
		Assert.False(Parts["Directional_Lines"].activeSelf);
		Assert.False(Plane.activeSelf);
		Assert.False(First.enabled);
		Assert.False(Arrows.enabled);
	}
}
