using UnityEngine;
using Xunit;

// Job 11: riding the player's bike. The bike: torque 100, brake 60, Max_Speed 120 in 6 gears,
// Min_Turn 10, Max_Turn 40, Max_Lean 30; front wheel radius 0.3, so rpm 1000 is speed 56.52.
public class Riding_Tests : Race_Level
{
	// A touch that stays on a plane of the HUD (shown once the race runs).
	void Touch(string plane)
	{
		Host.Press(Parts[plane].collider, UI);
	}

	[Fact]
	public void Keys_Drive_Steer_And_Lean_The_Bike_And_The_HUD_Shows_It()
	{
		Build_Race(2);
		Assert.True(Run_To_Racing());
		Host.Set_Wheel(Bike.Collider_Front, 1000, Road);
		Host.Press_Key(KeyCode.UpArrow);
		Host.Press_Key(KeyCode.LeftArrow);
		Host.Run(1.1f);
		Assert.Equal(100, Bike.Collider_Rear.motorTorque);
		Assert.Equal(56, Bike.speed_int);
		// The limit narrows with speed: 30 - 56.52 / (120 / 30) + 10; the wheel eases from 90 toward 90 - limit.
		Assert.Equal(25.87f, Bike.Current_Turn, 2);
		Assert.InRange(Bike.Front_Wheel.localEulerAngles.y, 64.2f, 75);
		Assert.InRange(Player_Bike.transform.eulerAngles.z, 15, 30);
		Assert.Equal("Left", Player_Bike.GetComponent<Rider_Animation>().Current_Anim);
		// Speed 56 (digit 10 is blank), gear 3 (steps of 20 from 1), 1 s, lap 1 of 1, first of two.
		Assert.Equal(new[] { 6, 5, 10 }, Hud.Mesh_Speed.ConvertAll(d => Shown(d, true)).ToArray());
		Assert.Equal(3, Shown(Hud.Mesh_Gear, true));
		Assert.Equal(1, Shown(Hud.Mesh_Seconds[0]));
		Assert.Equal(1, Shown(Hud.Mesh_Current_Lap));
		Assert.Equal(1, Shown(Hud.Mesh_Max_Laps));
		Assert.Equal(1, Shown(Hud.Player_Position));
		Assert.Equal(2, Shown(Hud.Opponents));
		// The engine pitch of gear 3 (0.8) rises with speed.
		Assert.Equal(0.8f + 56.52f * 0.01f, Player_Bike.audio.pitch, 3);

		Host.Release_Key(KeyCode.UpArrow);
		Host.Release_Key(KeyCode.LeftArrow);
		Host.Press_Key(KeyCode.DownArrow);
		Host.Run(0.5f);
		Assert.Equal(0, Bike.Collider_Rear.motorTorque);
		Assert.Equal(60, Bike.Collider_Rear.brakeTorque);
		Assert.InRange(Bike.Front_Wheel.localEulerAngles.y, 80, 90);
		Host.Set_Wheel(Bike.Collider_Front, 0, Road);
		Host.Run(0.1f);
		Assert.Equal(-50, Bike.Collider_Rear.motorTorque);

		// Off the road the bike drags, and on it again it does not.
		Host.Set_Wheel(Bike.Collider_Front, 1000, Grass);
		Host.Run(0.1f);
		Assert.True(Status.Is_OffRoad);
		Assert.Equal(0.8f, Player_Bike.rigidbody.drag);
		Host.Set_Wheel(Bike.Collider_Front, 1000, Road);
		Host.Run(0.1f);
		Assert.False(Status.Is_OffRoad);
		Assert.Equal(0.05f, Player_Bike.rigidbody.drag);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Touch_Planes_Drive_Steer_And_Switch_The_Camera()
	{
		Host.Set_Platform(RuntimePlatform.Android);
		PlayerPrefs.SetInt("Input_Type", 1);
		Build_Race(2);
		Assert.True(Run_To_Racing());
		Host.Set_Wheel(Bike.Collider_Front, 1000, Road);
		Touch("UI_Accel");
		Host.Run(0.5f);
		Assert.Equal(100, Bike.Collider_Rear.motorTorque);
		Assert.Equal(Bike.Tex_Accel_Down, Parts["UI_Accel"].renderer.material.mainTexture);
		Host.Move(Host.Screen_Point(Parts["UI_Right"].collider, UI));
		Host.Run(1);
		Assert.Equal(25.87f, Bike.Current_Turn, 2);
		Assert.InRange(Bike.Front_Wheel.localEulerAngles.y, 105, 115.87f);
		Assert.InRange(Player_Bike.transform.eulerAngles.z, 330, 345);
		Host.Release();
		Host.Frame();
		Assert.False(Bike.Right_Status);
		Host.Frame();
		Assert.Equal(0, Bike.Collider_Rear.motorTorque);

		Tap(Parts["UI_Camera"], UI);
		Assert.True(Bike.Cam_Head.activeSelf);
		Assert.False(Main.enabled);
		Tap(Parts["UI_Camera"], UI);
		Assert.False(Bike.Cam_Head.activeSelf);
		Assert.True(Main.enabled);

		// A finger that slides off the arrow before it lifts straightens the bike as well.
		Touch("UI_Left");
		Host.Run(0.5f);
		Host.Move(UI.WorldToScreenPoint(Parts["Lap_Text"].transform.position));
		Host.Release();
		Host.Run(2);
		Assert.Equal(0, Bike.IsTurning);
		Assert.InRange(Bike.Front_Wheel.localEulerAngles.y, 89, 91);
		Assert.InRange(Player_Bike.transform.eulerAngles.z, 0, 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tilt_Steers_And_Leans_The_Bike_And_Tilts_The_Camera()
	{
		Host.Set_Platform(RuntimePlatform.Android);
		Build_Race(3);
		Assert.True(Run_To_Racing());
		Host.Set_Wheel(Bike.Collider_Front, 1000, Road);
		Host.Set_Acceleration(new Vector3(0.5f, 0, 0));
		Host.Run(1);
		// The tilt widens the limit by Min_Turn * 0.5 * 1.1.
		Assert.Equal(25.87f - 10 + 5.5f, Bike.Current_Turn, 2);
		Assert.InRange(Player_Bike.transform.eulerAngles.z, 330, 345);
		Assert.InRange(Main.transform.localEulerAngles.z, 335, 340);
		Assert.Empty(Host.Errors);
	}

	// UI_Reverse drives backwards at half torque only from a standstill, down to -Max_Rev_Speed (10).
	[Theory]
	[InlineData(0, -50)]
	[InlineData(-300, 0)]
	[InlineData(500, 0)]
	public void Reverse_Only_From_A_Standstill(float rpm, float torque)
	{
		Host.Set_Platform(RuntimePlatform.Android);
		PlayerPrefs.SetInt("Input_Type", 1);
		Build_Race(3);
		Run_To_Racing();
		Host.Set_Wheel(Bike.Collider_Front, rpm, Road);
		Host.Frame();
		Touch("UI_Reverse");
		Host.Run(0.2f);
		Assert.Equal(torque, Bike.Collider_Rear.motorTorque);
	}

	// At a standstill a turn plane opens the steering to Max_Turn * 3 either way.
	[Theory]
	[InlineData("UI_Left")]
	[InlineData("UI_Right")]
	public void A_Turn_Plane_At_A_Standstill_Opens_The_Steering_To_Three_Max_Turn(string plane)
	{
		Host.Set_Platform(RuntimePlatform.Android);
		PlayerPrefs.SetInt("Input_Type", 1);
		Build_Race(3);
		Run_To_Racing();
		Touch(plane);
		Host.Run(0.1f);
		Assert.Equal(120, Bike.Current_Turn);
	}

	// Gears step by Max_Speed / Max_Gears from 1; standing is neutral (glyph 11), backwards reverse (12).
	[Theory]
	[InlineData(0, 0, 11)]
	[InlineData(-100, -1, 12)]
	[InlineData(400, 2, 2)]
	public void The_Gear_Follows_The_Speed(float rpm, int gear, int glyph)
	{
		Build_Race(3);
		Host.Set_Wheel(Bike.Collider_Front, rpm, Road);
		Host.Run(0.1f);
		Assert.Equal(gear, Status.Current_Gear);
		Assert.Equal(glyph, Shown(Hud.Mesh_Gear, true));
	}
}
