/*
 * Drives race scenes through the elimination and speed-lap events and checks race status, HUD
 * texts, indicators and saved best times. Each test builds a track for an event number and an AI
 * count and runs to racing. It then moves bikes or sets times and steps the host clock. Every
 * Host.Run advances the same clock, so each wait counts from the end of the one before it.
 * PlayerPrefs keys written before Build_Track are the stored record that the race is compared
 * against.
 */
using UnityEngine;
using Xunit;

// Job 14: the Elimination (event 5) and Speed Lap (event 3) rules.
public class Event_Rules_Tests : Race_Track
{
	[Fact]
	public void Elimination_Takes_The_Last_Placed_AI_And_Then_The_Last_Placed_Player()
	{
		// Event 5 with two AI bikes; the countdown timings below only hold once Run_To_Racing has
		// succeeded.
		Build_Track(5, 2);
		Assert.True(Run_To_Racing());
		Bike_Control_AI first = AI[0].GetComponent<Bike_Control_AI>(), second = AI[1].GetComponent<Bike_Control_AI>();
		// At 20.5 s the countdown reads 29, and 10 s later the warning is up, so the warning shows
		// inside the last 20 s of the cycle.
		Host.Run(20.5f);
		Assert.Equal("Next Elimination in : 29", Text("Elimination_CountDown"));
		Assert.False(Shown("Elimination_Warning"));
		Host.Run(10);
		Assert.True(Shown("Elimination_Warning"));

		// The player and AI 2 go ahead: AI 1 is last when the countdown runs out.
		Ride(Player_Bike, 20);
		Ride(AI[1], 10);
		// Half a second lets positions update; with the player first, the warning is expected
		// hidden even inside the last 20 s.
		Host.Run(0.5f);
		Assert.Equal(1, Status.Current_Position);
		Assert.False(Shown("Elimination_Warning"));
		// 21 s covers the rest of the cycle; the eliminated AI is capped at Max_Speed 30, its
		// collider is off, and its indicator and the information text change.
		Assert.True(Host.Run_Until(() => first.IsEliminated, 21));
		Assert.Equal(30, first.Max_Speed);
		Assert.False(AI[0].collider.enabled);
		Assert.Equal("Eliminated_Indicator", Parts["AI_Indicator_1"].renderer.material.mainTexture.name);
		Assert.Equal("AI 1 Eliminated..", Text("Information_Text"));

		// AI 2 passes the player, and the warning shows in the last 20 s.
		Ride(AI[1], 25);
		// After 11 s AI 2 is ahead, so the player is second and last of the two still racing, and
		// the warning shows again.
		Host.Run(11);
		Assert.Equal(2, Status.Current_Position);
		Assert.True(Shown("Elimination_Warning"));
		// At the next cycle end the player, not AI 2, is taken, and the countdown is hidden.
		Assert.True(Host.Run_Until(() => Status.Player_Eliminated, 20));
		Assert.False(second.IsEliminated);
		Assert.Equal("Hard Luck..!! You are Eliminated", Text("Information_Text"));
		Assert.Equal("Eliminated_Indicator", Parts["Player_Indicator"].renderer.material.mainTexture.name);
		Assert.False(Shown("Elimination_CountDown"));
		// 5.1 s after the player is out the result screen is up, with its first name row not
		// shown.
		Host.Run(5.1f);
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.False(Shown("Name_1"));
		Assert.Empty(Host.Errors);
	}

	// With one AI the player in front wins when it is out, named first in the table; behind, the
	// player is out in second place.
	[Theory]
	[InlineData(20, true)]
	[InlineData(-20, false)]
	public void Elimination_Of_The_Last_AI_Wins_The_Race(float player_Z, bool won)
	{
		// With one AI, whichever of the two is behind when the first cycle ends is taken; 51 s
		// covers that cycle.
		Build_Track(5, 1);
		Assert.True(Run_To_Racing());
		Ride(Player_Bike, player_Z);
		Assert.True(Host.Run_Until(() => Status.Player_Eliminated || Status.Max_AI == 0, 51));
		// Max_AI dropping to 0 means the AI went out and the player won.
		Assert.Equal(won, Status.Max_AI == 0);
		Assert.Equal(won ? "Congratulations..! You won the Race.." : "Hard Luck..!! You are Eliminated", Text("Information_Text"));
		// The result follows in 5 s, and no countdown or warning runs on under it.
		Host.Run(15.1f);
		Assert.Equal("Showing_Result", Status.Race_Status);
		// A win puts the player's name in row 1 and position 1; a loss leaves Name_1 empty and
		// position 2.
		Assert.Equal(won ? "Player_Guest" : "", Text("Name_1"));
		Assert.Equal(won ? "1" : "2", Status.GetComponent<Result_UI>().Position_Text.text);
		Assert.False(Shown("Elimination_CountDown"));
		Assert.False(Shown("Elimination_Warning"));
	}

	[Fact]
	public void Speed_Lap_Under_The_Target_Saves_The_New_Best_Time()
	{
		// A stored best of 0 min 10 s with fraction 5, which the target shows as 00:10:50.
		PlayerPrefs.SetInt("Best_Minutes_1", 0);
		PlayerPrefs.SetInt("Best_Seconds_1", 10);
		PlayerPrefs.SetFloat("Best_Mili_Seconds_1", 5);
		Build_Track(3, 0);
		Assert.True(Run_To_Racing());
		Assert.True(Shown("Target_Text"));
		Assert.Equal("Target - 00:10:50", Text("Target_Text"));
		// One lap under 10 s overwrites all three best keys with the current time.
		Lap(Player_Bike);
		Assert.Equal(0, PlayerPrefs.GetInt("Best_Minutes_1"));
		Assert.Equal(Status.Current_Seconds, PlayerPrefs.GetInt("Best_Seconds_1"));
		Assert.Equal(Status.Current_Mili_Seconds, PlayerPrefs.GetFloat("Best_Mili_Seconds_1"));
		Assert.True(Status.Current_Seconds < 10);

		// The message types out, then flashes while it is held.
		const string message = "Congratulations..!! New Best Record Submitted for This track...";
		// Assert.StartsWith takes the prefix first, so this checks the shown text is a prefix of
		// the full message, 10 to 30 characters long after 2 s.
		Host.Run(2);
		Assert.StartsWith(Text("Information_Text"), message);
		Assert.InRange(Text("Information_Text").Length, 10, 30);
		// By 6.8 s the whole message is shown, the flash is enabled and the green channel has
		// dropped below 0.9.
		Host.Run(4.8f);
		Assert.Equal(message, Text("Information_Text"));
		Assert.True(Parts["Information_Text"].GetComponent<Wrong_Way_Flash>().enabled);
		Assert.InRange(Parts["Information_Text"].renderer.material.color.g, 0, 0.9f);

		// A solo run has a single result row, with minutes and seconds both 00.
		Host.Run(1.3f);
		Assert.Equal("Showing_Result", Status.Race_Status);
		Assert.Equal("Player_Guest", Text("Name_1"));
		Assert.Equal("00 : 00 : " + Status.Racers_Time_Mili_Seconds[0], Text("Time_1"));
		Assert.False(Shown("Name_2"));
		Assert.Empty(Host.Errors);
	}

	// Against the best 2:45 with a stored fraction 5; a tie is no record.
	[Theory]
	[InlineData(1, 59, 9, true)]
	[InlineData(3, 0, 0, false)]
	[InlineData(2, 44, 9, true)]
	[InlineData(2, 46, 0, false)]
	[InlineData(2, 45, 4, true)]
	[InlineData(2, 45, 5, false)]
	public void Speed_Lap_Record_Compares_Minutes_Then_Seconds_Then_The_Fraction(int minutes, int seconds, int fraction, bool record)
	{
		// Only the fraction is stored beforehand, so Best_Minutes_1 exists afterwards only if
		// Set_Player_Time wrote a record. For example, 2:45.4 beats 2:45.5, 2:45.5 ties and saves
		// nothing, and 2:46.0 loses even with fraction 0 because seconds decide first.
		PlayerPrefs.SetFloat("Best_Mili_Seconds_1", 5);
		Build_Track(3, 0);
		// One frame starts Status and Hud before their time fields are overwritten.
		Host.Frame();
		Status.T_Minutes = minutes;
		Status.T_Seconds = seconds;
		Hud.Mili_Val_1 = fraction;
		Status.Set_Player_Time();
		Assert.Equal(record, PlayerPrefs.HasKey("Best_Minutes_1"));
	}

	[Fact]
	public void Speed_Lap_Second_Off_Road_Trip_Eliminates_And_Restarts_The_Level()
	{
		// Level 5 is the current level, so the restart is seen as level 5 loading again.
		Host.Set_Level(5);
		Build_Track(3, 0);
		Assert.True(Run_To_Racing());
		WheelCollider wheel = Bike.Collider_Front;
		// One second on grass with the front wheel counts the first off-road trip.
		Host.Set_Wheel(wheel, 0, Grass);
		Host.Run(1);
		Assert.Equal(1, Status.Off_Road_Count);
		// Back on road does not eliminate; the second grass contact eliminates within 0.1 s.
		Host.Set_Wheel(wheel, 0, Road);
		Host.Run(0.1f);
		Assert.False(Status.Event_3_Eliminated);
		Host.Set_Wheel(wheel, 0, Grass);
		Host.Run(0.1f);
		Assert.True(Status.Event_3_Eliminated);
		// Elimination caps Max_Speed at 40, hides the HUD and reloads level 5 within 8.1 s.
		Assert.Equal(40, Bike.Max_Speed);
		Assert.False(Shown("HUD"));
		Assert.True(Host.Run_Until(() => Host.Loaded_Levels.Contains(5), 8.1f));
		Assert.Empty(Host.Errors);
	}
}
