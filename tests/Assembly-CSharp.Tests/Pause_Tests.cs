using UnityEngine;
using Xunit;

// Job 16: pause.
public class Pause_Tests : Race_Level
{
	// Races a Head To Head on a phone and pauses it with the back key (Escape), if asked with the head
	// camera on (UI_Camera switches the main camera off).
	void Race_And_Pause(bool head_Camera = false)
	{
		Host.Set_Platform(RuntimePlatform.Android);
		Build_Race(2);
		Assert.True(Run_To_Racing());
		if (head_Camera) Tap(Parts["UI_Camera"], UI);
		Assert.Equal(head_Camera, !Main.enabled);
		Host.Press_Key(KeyCode.Escape);
		Host.Frame();
		Host.Release_Key(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void Pause_Stops_Time_Music_And_Control_Switches_Are_Saved_And_Used_And_Resume_Runs_Time_Again()
	{
		Race_And_Pause(true);
		Assert.True(Parts["Pause_Menu"].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Player_Bike.audio.mute && AI[0].audio.mute);
		int seconds = Status.T_Seconds;
		float fraction = Status.T_Mili_Seconds;
		Host.Run(1);
		Assert.Equal(seconds, Status.T_Seconds);
		Assert.Equal(fraction, Status.T_Mili_Seconds);

		// Music off and on again, from the main camera's source.
		Tap(Parts["Button_Music"], UI);
		Assert.False(Main.audio.isPlaying);
		Tap(Parts["Button_Music"], UI);
		Assert.True(Main.audio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Music_Status"));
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

	// With the head camera on, Retry reloads the race level, Main Menu loads level 1, both through the
	// loading screen with time running.
	[Theory]
	[InlineData("Button_Rtry", 5)]
	[InlineData("Button_Main_Menu", 1)]
	public void Retry_And_Main_Menu_Load_Their_Level(string button, int level)
	{
		Host.Set_Level(5);
		Race_And_Pause(true);
		Tap(Parts[button], UI);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { level }, Host.Loaded_Levels);
		Assert.Empty(Host.Errors);
	}
}
