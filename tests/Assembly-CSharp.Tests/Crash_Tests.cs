using UnityEngine;
using Xunit;

// Job 15: crash and respawn.
public class Crash_Tests : Race_Level
{
	// Races a Head To Head with the player's bike between waypoints 0 and 1, riding at the given front-wheel rpm.
	GameObject Ride_At(float rpm)
	{
		Build_Race(2, more: () => Player_Prefab.transform.Find("Rider").gameObject.AddComponent<Ragdoll_Rider>());
		Assert.True(Run_To_Racing());
		Player_Bike.transform.position = new Vector3(0, 0, 45);
		Host.Set_Wheel(Bike.Collider_Front, rpm, Road);
		Host.Frame();
		return Player_Bike;
	}

	[Fact]
	public void An_AI_Bike_Throws_The_Rider_And_A_New_Bike_On_The_Road_Races_On_With_Every_Reference_Moved_To_It()
	{
		GameObject old = Ride_At(0);
		GameObject rider = old.GetComponent<Ragdoll_Apply>().Rider;
		AI[0].transform.position = old.transform.position;
		Host.Frame();
		Assert.Null(rider.transform.parent);
		Assert.False(rider.rigidbody.isKinematic);
		Assert.True(rider.rigidbody.velocity.z > 0 && rider.rigidbody.velocity.y > 0);
		Assert.False(old.GetComponent<Bike_Control>().enabled);
		Assert.True(AI[0].collider.isTrigger);

		// As the physics engine would: the bike rolls on, the AI rides away, the rider flies and lands
		// tilted beside the road, where its first contact sets it upright.
		old.transform.position = new Vector3(4, 0, 50);
		AI[0].transform.position = new Vector3(3, 0, 40);
		rider.transform.position = new Vector3(6, 3, 50);
		rider.transform.eulerAngles = new Vector3(40, 90, 20);
		Host.Frame();
		rider.transform.position = new Vector3(6, 0.4f, 50);
		Host.Frame();
		Assert.Equal(Quaternion.Euler(0, 90, 0), rider.transform.rotation);

		Host.Run(4);
		GameObject bike = Player_Bike;
		Assert.True(old == null && rider == null);
		Assert.NotNull(bike);
		// On the road under the track point nearest the old bike, turned along the track.
		Assert.Equal(new Vector3(0, 0, 50), bike.transform.position);
		Assert.Equal(Quaternion.identity, bike.transform.rotation);
		Assert.Same(Bike, Status.BScript);
		Assert.Same(bike, Status.Racers_Bikes[0]);
		Assert.Same(bike, Main.GetComponent<Replay_Manager_Player>().Player_Bike);
		Assert.Same(bike, Parts["MiniMap"].GetComponent<Mini_Map>().Bike_Player);
		Assert.Same(bike.transform, Parts["MiniMap_Camera"].GetComponent<Follow_Rider_Bike>().target);
		Assert.Same(Bike.Look_Obj, Parts["Camera_Parent"].GetComponent<Follow_Rider_Bike>().target);
		Assert.Same(bike.transform, Parts["Bike_Player_Instantiate"].GetComponent<SplineAnimatorClosestPoint>().target);
		Host.Run(3);
		Assert.False(AI[0].collider.isTrigger);

		Host.Press_Key(KeyCode.UpArrow);
		Host.Run(0.5f);
		Assert.Equal(100, Bike.Collider_Rear.motorTorque);
		Assert.Equal("Racing", Status.Race_Status);
		Assert.Empty(Host.Errors);
	}

	// An obstacle throws the rider only above a tenth of Max_Speed (120): speed 12 does not, 13 does.
	[Theory]
	[InlineData(220, false)]
	[InlineData(240, true)]
	public void An_Obstacle_Throws_The_Rider_Only_Above_A_Tenth_Of_Max_Speed(float rpm, bool thrown)
	{
		GameObject bike = Ride_At(rpm);
		Make("Barrel", null, bike.transform.position, "Obstacles").AddComponent<BoxCollider>();
		Host.Frame();
		Assert.Equal(thrown, bike.GetComponent<Ragdoll_Apply>().Rider.transform.parent == null);
		Assert.Equal(!thrown, Bike.enabled);
		Assert.Empty(Host.Errors);
	}
}
