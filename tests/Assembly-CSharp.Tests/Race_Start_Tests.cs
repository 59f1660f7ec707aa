using UnityEngine;
using Xunit;

// Job 10: race start.
public class Race_Start_Tests : Race_Level
{
	// A point on the lap strip, x along it (the knob runs 0..6 for laps 1..4).
	Vector3 Strip(float x)
	{
		return UI.WorldToScreenPoint(Parts["Lap_Strip"].transform.TransformPoint(new Vector3(x, 0, 0)));
	}

	Mesh Light(GameObject light)
	{
		return light.GetComponent<MeshFilter>().mesh;
	}

	[Fact]
	public void Head_To_Head_Goes_From_Lap_Selection_Through_The_Lights_To_Racing()
	{
		Build_Race(2);
		Host.Frame();
		Assert.True(Laps.gameObject.activeSelf);
		Assert.True(Player_Bike.rigidbody.isKinematic);
		Assert.True(Host.Run_Until(() => Parts["Lap_Details"].activeSelf, 3));
		Host.Press(Strip(3));
		Host.Frame();
		Host.Move(Strip(5));
		Host.Frame();
		Host.Release();
		Host.Frame();
		Assert.Equal(4, Status.Max_Laps);
		Assert.Equal("Laps : 4", Parts["Lap_Text"].GetComponent<TextMesh>().text);

		// The panel fades out 1.2 s after the tap, the lights count 1 s later, a red every 0.5 s.
		Tap(Parts["Lap_Selection_BG"], UI);
		Host.Run(2.9f);
		Assert.False(Laps.gameObject.activeSelf);
		Assert.Equal(Signal.Light_ON, Light(Signal.Light_1));
		Assert.Equal(Signal.Light_OFF, Light(Signal.Light_2));
		Assert.Equal("Stand", Status.Race_Status);
		Assert.True(Host.Run_Until(() => Status.Race_Status == "Racing", 2));
		Assert.Equal(Signal.Light_Green, Light(Signal.Light_3));
		Assert.False(Player_Bike.rigidbody.isKinematic);
		Assert.False(AI[0].rigidbody.isKinematic);
		Assert.True(Parts["HUD"].activeSelf);
		Host.Run(1.2f);
		Assert.Equal(1, Status.T_Seconds);
		Assert.Equal(4, Shown(Hud.Mesh_Max_Laps));
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(1, 0, 1, "Free Run", 0f, "Band_Free_Run")]
	[InlineData(2, 1, 1, "Head To Head", 0f, "Band_Head_To_Head")]
	[InlineData(3, 0, 1, "Speed Lap", 0f, "Band_Speed_Lap")]
	[InlineData(4, 3, 1, "Cup", -8f, "Band_Cup")]
	[InlineData(5, 3, 3, "Elimination", -8f, "Band_Elimination")]
	[InlineData(6, 0, 1, "Tutorial", -8f, null)]
	public void Each_Event_Sets_Its_Riders_Laps_Start_And_Band(int selected_Event, int ai, int laps, string name, float z, string band)
	{
		Build_Race(selected_Event);
		Host.Run(1.8f);
		Assert.Equal(name, Status.Event_Name);
		Assert.Equal(ai, Status.Max_AI);
		Assert.Equal(ai, AI.FindAll(a => a.activeSelf).Count);
		Assert.Equal(laps, Status.Max_Laps);
		Assert.Equal(z, Player_Bike.transform.position.z);
		Texture shown = Main.GetComponent<Result_UI>().Plane_Band.renderer.material.mainTexture;
		Assert.Equal(band, shown == null ? null : shown.name);
		// Free Run, Head To Head and Cup ask for the laps; the others start the lights at once.
		bool asks = selected_Event == 1 || selected_Event == 2 || selected_Event == 4;
		Assert.Equal(asks, Laps.gameObject.activeSelf);
		Assert.Equal(asks ? Signal.Light_OFF : Signal.Light_ON, Light(Signal.Light_1));
		Assert.Empty(Host.Errors);
	}

	// The knob follows the finger along the strip, pinned to its ends; lap n is chosen over
	// (1.5 (n - 1), 1.5 n], and the end at 0 lies in no span, so the last choice stays.
	[Theory]
	[InlineData(2f, 2)]
	[InlineData(6.3f, 4)]
	[InlineData(-0.3f, 3)]
	public void Dragging_The_Knob_Sets_The_Lap_Count(float x, int laps)
	{
		Build_Race(1);
		Host.Frame();
		Host.Press(Strip(4));
		Host.Frame();
		Host.Move(Strip(x));
		Host.Frame();
		Assert.Equal(Mathf.Clamp(x, 0, 6), Laps.Lap_Button.localPosition.x, 3);
		Assert.Equal(laps, Status.Max_Laps);
	}
}
