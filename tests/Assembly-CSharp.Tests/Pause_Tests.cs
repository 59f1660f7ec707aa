using UnityEngine;
using Xunit;

// Job 16: pause.
public class Pause_Tests : Race_Level
{
	// Races a Head To Head on a phone and pauses it with the back key (Escape).
	void Race_And_Pause()
	{
		Host.Set_Platform(RuntimePlatform.Android);
		Build_Race(2);
		Assert.True(Run_To_Racing());
		Host.Press_Key(KeyCode.Escape);
		Host.Frame();
		Host.Release_Key(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void Pause_Stops_Time_A_Control_Switch_Is_Saved_And_Used_And_Resume_Runs_Time_Again()
	{
		Race_And_Pause();
		Assert.True(Parts["Pause_Menu"].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Player_Bike.audio.mute && AI[0].audio.mute);
		int seconds = Status.T_Seconds;
		float fraction = Status.T_Mili_Seconds;
		Host.Run(1);
		Assert.Equal(seconds, Status.T_Seconds);
		Assert.Equal(fraction, Status.T_Mili_Seconds);

		// Tilt (the default) to touch: saved, the arrows shown, and the bike no longer steers by tilt.
		Tap(Parts["Button_Controls_BG"], UI);
		Assert.Equal(1, PlayerPrefs.GetInt("Input_Type"));
		Assert.Equal(1, Bike.Input_Type);
		Assert.True(Pause.Arrow_Left.activeSelf && Brake_2.activeSelf && !Brake_1.activeSelf);

		Tap(Parts["Button_Resume"], UI);
		Assert.False(Parts["Pause_Menu"].activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Pause.enabled);
		Host.Set_Wheel(Bike.Collider_Front, 400, Road);
		Host.Set_Acceleration(new Vector3(0.5f, 0, 0));
		Host.Run(1);
		Assert.True(Status.T_Seconds > seconds);
		Assert.Equal(0, Bike.IsTurning);
		Assert.Empty(Host.Errors);
	}

	// Resume unmutes the bikes with sound on; switched off in the pause it is saved and they stay muted.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Resume_Unmutes_The_Bikes_Only_With_Sound_On(bool switch_Off)
	{
		Race_And_Pause();
		if (switch_Off) Tap(Parts["Button_Sound"], UI);
		Tap(Parts["Button_Resume"], UI);
		Assert.Equal(switch_Off ? 0 : 1, PlayerPrefs.GetInt("Sound_Status", 1));
		Assert.Equal(switch_Off, Player_Bike.audio.mute);
		Assert.Equal(switch_Off, AI[0].audio.mute);
		Assert.Empty(Host.Errors);
	}

	// Retry reloads the race level, Main Menu loads level 1, both through the loading screen with time running.
	[Theory]
	[InlineData("Button_Rtry", 5)]
	[InlineData("Button_Main_Menu", 1)]
	public void Retry_And_Main_Menu_Load_Their_Level(string button, int level)
	{
		Host.Set_Level(5);
		Race_And_Pause();
		Tap(Parts[button], UI);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { level }, Host.Loaded_Levels);
		Assert.Empty(Host.Errors);
	}
}
