using UnityEngine;
using Xunit;

// Job 12: AI riders.
public class AI_Tests : Race_Track
{
	Bike_Control_AI Rider { get { return AI[0].GetComponent<Bike_Control_AI>(); } }

	[Fact]
	public void AI_Follows_Its_Director_Through_Two_Waypoints_And_Takes_Their_Speeds()
	{
		Build_Track(2, 1, () => { Parts["0"].GetComponent<WayPoint_Config>().T_Speed = 50; Parts["1"].GetComponent<WayPoint_Config>().T_Speed = 80; });
		Assert.True(Run_To_Racing());
		Rider.Steer_Director.position = AI[0].transform.position + new Vector3(10, 0, 10);
		Host.Frame();
		Assert.Equal(45, Rider.Collider_Front.transform.localEulerAngles.y, 1);

		// Below waypoint 0's speed it drives on; over waypoint 1's by more than 5 it brakes.
		Through(30, 50, 1, 40);
		Assert.Equal(100, Rider.Collider_Rear.motorTorque);
		Assert.Equal(40 * 0.015f, AI[0].audio.pitch, 2);
		Through(60, 80, 2, 90);
		Assert.Equal(0, Rider.Collider_Rear.motorTorque);
		Assert.Equal(60, Rider.Collider_Rear.brakeTorque);
		Assert.Empty(Host.Errors);
	}

	// Rides the AI through the waypoint at z, checks the speed and next waypoint it took, then
	// runs a frame at the given speed.
	void Through(float z, int speed, int next, float at)
	{
		Ride(AI[0], z);
		Assert.Equal(speed, Rider.Max_Speed);
		Assert.Equal(next, Status.Racers_Next_Waypoint[1]);
		Host.Set_Wheel(Rider.Collider_Front, Rpm(at), Road);
		Host.Frame();
	}

	// A rider within the 8 m ray ahead: below its top speed (60) the AI eases to a tenth of its
	// torque, at it the AI brakes; one farther ahead is not seen.
	[Theory]
	[InlineData(5, 40, 10, 0)]
	[InlineData(5, 62, 0, 60)]
	[InlineData(12, 40, 100, 0)]
	public void AI_Backs_Off_Behind_A_Rider_Its_Ray_Meets(float ahead, float speed, float motor, float brake)
	{
		Build_Track(2, 1);
		Assert.True(Run_To_Racing());
		// The player's body box spans its wheels, as a real bike's does.
		Player_Bike.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1, 2.4f);
		Player_Bike.transform.position = AI[0].transform.position + new Vector3(0, 0.2f, ahead);
		Host.Set_Wheel(Rider.Collider_Front, Rpm(speed), Road);
		Host.Run(0.1f);
		Assert.Equal(motor, Rider.Collider_Rear.motorTorque);
		Assert.Equal(brake, Rider.Collider_Rear.brakeTorque);
	}

	// Ground off the main road puts the AI down under its stable point (3, 3, 10); so does a fall.
	[Theory]
	[InlineData("Grass", 0, 10)]
	[InlineData("Road", 0, 0)]
	[InlineData("Road", -60, 10)]
	public void AI_Is_Put_Back_On_The_Road_From_Its_Stable_Point(string ground, float y, float z)
	{
		Build_Track(2, 1);
		Assert.True(Run_To_Racing());
		AI[0].transform.position = new Vector3(3, y, 0);
		Host.Set_Wheel(Rider.Collider_Front, 0, ground == "Road" ? Road : Grass);
		Host.Frame();
		Assert.Equal(new Vector3(3, 0, z), AI[0].transform.position);
	}

	[Fact]
	public void AI_Lifts_Objects_At_One_Trigger_And_Sets_Them_Down_At_Another()
	{
		Transform a = null, b = null;
		Build_Track(2, 1, () =>
		{
			a = Make("Lifted_1", null, new Vector3(0, 1, 50)).transform;
			b = Make("Lifted_2", null, new Vector3(3, 1, 50)).transform;
			Set_Waypoint_Up up = Trigger("Lift_Up", 10).AddComponent<Set_Waypoint_Up>();
			Set_Waypoint_Down down = Trigger("Lift_Down", 20).AddComponent<Set_Waypoint_Down>();
			up.Obj = down.Obj = a;
			up.Obj_2 = down.Obj_2 = b;
		});
		Assert.True(Run_To_Racing());
		Ride(AI[0], 10);
		Assert.Equal(201, a.position.y);
		Assert.Equal(201, b.position.y);
		Ride(Player_Bike, 20);
		Assert.Equal(201, a.position.y);
		Ride(AI[0], 20);
		Assert.Equal(1, a.position.y);
		Assert.Equal(1, b.position.y);
	}
}
