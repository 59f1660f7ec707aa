/*
 * Builds a garage scene in code and checks bike swapping, stat textures, the lock, sounds and
 * level loading through taps seen by the UI camera. Build creates every object inside Host.Load
 * and then runs one frame, so the scripts' first frame finds their fields already set. Swap and
 * Assert_Shown work on the Bike_Selection and Bike_Configurations that Build keeps. Garage_Tests
 * writes PlayerPrefs before Build so the values are in place when the scene starts, then taps and
 * asserts on the selected bike, loaded levels and audio.
 */
using UnityEngine;
using Xunit;

// The garage scene of jobs 6 and 7: the lift with ten bikes, doors, TV, stat planes, buttons, lock,
// beeps, the loading screen and the purchase panel, seen through the UI camera.
public abstract class Garage_Scene : Scene_Test
{
	protected Camera Cam;
	protected Bike_Selection Garage;
	protected Bike_Configurations Config;
	/// <summary>
	/// Handles the tests need after Build; Tips and Lock_Collider are not read by the tests here.
	/// </summary>
	protected GameObject Panel, Tips, Please_Wait, Button_Purchase, Button_Restore, Lock_Collider, Helmet, Road;

	protected void Build()
	{
		// All objects are made inside the load callback and one Host.Frame follows, so the first
		// frame runs on a fully wired scene.
		Host.Load(() =>
		{
			Cam = Make_Camera("Cam_UI", Vector3.zero, "MainCamera");
			GameObject g = Make("Garage");
			Garage = g.AddComponent<Bike_Selection>();
			Config = g.AddComponent<Bike_Configurations>();
			Garage.UI_Cam = Cam.gameObject;
			Garage.Animate_Speed = 2;
			Garage.Pos_Down = -1;
			Garage.Pos_Up = 0.3f;
			Garage.Door_Speed = 2;
			Garage.Rotate_Speed = 10;
			Garage.Platform = Make("Platform", null, new Vector3(0, 0, 20)).transform;
			Garage.Door_1 = Make("Door_1").transform;
			Garage.Door_2 = Make("Door_2").transform;
			Garage.TV = Button("TV", null, new Vector3(0, 0, 30));
			Garage.Bike_Tex = new Texture[10];
			// Ten bikes under the platform, with only the first two active at start. Stats cycle
			// through 0 to 4, so bike n gets dots (n-1)%5, n%5 and (n+1)%5. Bike 2 therefore gets
			// dots 1, 2 and 3, as the first test checks after one swap.
			for (int i = 0; i < 10; i++)
			{
				Garage.Bikes.Add(Make("Bike_" + (i + 1), Garage.Platform.gameObject));
				Garage.Bikes[i].SetActive(i < 2);
				Garage.Bike_Tex[i] = new Texture2D(8, 8);
				Config.Data_Acceleration.Add(i % 5);
				Config.Data_Top_Speed.Add((i + 1) % 5);
				Config.Data_Turning.Add((i + 2) % 5);
			}
			// Five dot textures, one for each stat value 0 to 4.
			for (int i = 0; i < 5; i++) Config.Data_Dots.Add(new Texture2D(4, 4));
			Config.Plane_Acceleration = Button("Plane_Acceleration", null, new Vector3(0, 0, 30));
			Config.Plane_Speed = Button("Plane_Speed", null, new Vector3(0, 0, 30));
			Config.Plane_Turning = Button("Plane_Turning", null, new Vector3(0, 0, 30));
			// The arrow buttons are not stored in fields; tests find them by name.
			Button("Button_Right", null, new Vector3(6, -4, 10));
			Button("Button_Left", null, new Vector3(-6, -4, 10));
			Garage.Button_Back = Button("Button_Back", null, new Vector3(-6, 4, 10));
			Garage.Button_Race = Button("Button_Start_Race", null, new Vector3(6, 4, 10));
			Garage.Lock = Make("Lock");
			// The lock collider is a child of Lock, so showing or hiding Lock does the same to the
			// collider.
			Lock_Collider = Button("Lock_Collider", Garage.Lock, new Vector3(0, -4, 10));
			Make("FX_Normal").AddComponent<AudioSource>();
			Make("FX_Heavy").AddComponent<AudioSource>();
			// The loader is found by name in the unknown-track test, which expects it active.
			Loading_Screen loading = Make("Loading", tag: "Loading_Screen").AddComponent<Loading_Screen>();
			loading.Loading_Circle = Make("Circle").transform;
			loading.T = Text("Percent");
			Helmet = Make("Helmet_Stand");
			Helmet.AddComponent<Helmet_Stand_Rotate>().speed = 30;
			Road = Button("Road", null, new Vector3(0, -10, 40));
			// The road is the scroller's track mesh; the first test expects its texture offset y
			// to have grown.
			Make("Road_Scroll").AddComponent<Bike_Scroll_On_Track>().Track_Mesh.Add(Road);

			// The purchase panel gets its input script wired to the UI camera, tips, wait object
			// and both button colliders.
			Panel = Make("IAP");
			Garage.Obj_IAP = Panel;
			Purchase_Input input = Panel.AddComponent<Purchase_Input>();
			Panel.AddComponent<Purchase_Product>();
			input.Cam_UI = Cam;
			input.Tips_Parent = Tips = Make("Tips");
			input.Please_Wait = Please_Wait = Make("Please_Wait", Panel);
			Button_Purchase = Button("Button_Purchase", Panel, new Vector3(-2, 0, 5));
			Button_Restore = Button("Button_Restore", Panel, new Vector3(2, 0, 5));
			input.Button_Purchase = Button_Purchase.GetComponent<BoxCollider>();
			input.Button_Restore = Button_Restore.GetComponent<BoxCollider>();
		});
		Host.Frame();
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so hidden buttons cannot be found or tapped.
	/// </summary>
	protected GameObject Find(string name) { return GameObject.Find(name); }

	// Taps a lift button and runs the swap until Back shows again (the swap hides it).
	protected void Swap(string button)
	{
		// Back is expected hidden one frame after the tap, and the swap counts as done when it
		// returns, within 10 s.
		Tap(Find(button), Cam);
		Host.Frame();
		Assert.False(Garage.Button_Back.activeSelf);
		Assert.True(Host.Run_Until(() => Garage.Button_Back.activeSelf, 10));
	}

	/// <summary>
	/// bike is 1-based while Selected_Bike is 0-based. Only that bike may be active, the TV shows
	/// its texture, and Lock and Start Race are never both shown.
	/// </summary>
	protected void Assert_Shown(int bike, bool locked)
	{
		Assert.Equal(bike - 1, PlayerPrefs.GetInt("Selected_Bike"));
		for (int i = 0; i < 10; i++) Assert.Equal(i == bike - 1, Garage.Bikes[i].activeSelf);
		Assert.Same(Garage.Bike_Tex[bike - 1], Garage.TV.renderer.material.mainTexture);
		Assert.Equal(locked, Garage.Lock.activeSelf);
		Assert.Equal(!locked, Garage.Button_Race.activeSelf);
	}
}

// Job 6: the garage.
public class Garage_Tests : Garage_Scene
{
	[Fact]
	public void Taps_Swap_The_Bike_Show_Its_Stats_And_Lock_And_Start_Race_Loads_The_Track()
	{
		// Saved track 3 is expected to load level 5.
		PlayerPrefs.SetInt("Selected_Track", 3);
		Build();
		Assert_Shown(1, false);
		Assert.Equal(1f, Find("FX_Normal").audio.volume);

		Swap("Button_Right");
		Assert_Shown(2, false);
		Assert.True(Find("FX_Normal").audio.isPlaying);
		Assert.Same(Config.Data_Dots[1], Config.Plane_Acceleration.renderer.material.mainTexture);
		Assert.Same(Config.Data_Dots[2], Config.Plane_Speed.renderer.material.mainTexture);
		Assert.Same(Config.Data_Dots[3], Config.Plane_Turning.renderer.material.mainTexture);
		// Door positions after a completed swap.
		Assert.Equal(4.4f, Garage.Door_1.localPosition.x);
		Assert.Equal(-3.1f, Garage.Door_2.localPosition.x);

		Swap("Button_Right");
		// Bike 3 is locked, so Start Race is hidden.
		Assert_Shown(3, true);

		Swap("Button_Left");
		Assert_Shown(2, false);
		// The helmet and road are expected to have moved over the time run so far.
		Assert.NotEqual(0f, Helmet.transform.localEulerAngles.y);
		Assert.True(Road.renderer.material.mainTextureOffset.y > 0);

		Tap(Garage.Button_Race, Cam);
		Assert.Equal(new[] { 5 }, Host.Loaded_Levels.ToArray());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Left_From_Bike_1_Wraps_To_Locked_Bike_10_And_Right_Back_To_1()
	{
		Build();
		// Left from bike 1 wraps to bike 10 (index 9), which is locked; Right from 10 wraps back
		// to 1.
		Swap("Button_Left");
		Assert_Shown(10, true);
		Swap("Button_Right");
		Assert_Shown(1, false);
	}

	/// <summary>
	/// Sample pairs of saved track and expected level; track 3 and level 5 are covered in the first
	/// test.
	/// </summary>
	[Theory]
	[InlineData(1, 4)]
	[InlineData(2, 6)]
	[InlineData(9, 7)]
	[InlineData(15, 18)]
	public void Start_Race_Loads_The_Level_Of_The_Saved_Track(int track, int level)
	{
		PlayerPrefs.SetInt("Selected_Track", track);
		Build();
		Tap(Garage.Button_Race, Cam);
		Assert.Equal(new[] { level }, Host.Loaded_Levels.ToArray());
	}

	[Fact]
	public void An_Unknown_Track_Shows_The_Loader_And_Loads_Nothing()
	{
		// 16 is past the fifteen tracks.
		PlayerPrefs.SetInt("Selected_Track", 16);
		Build();
		Tap(Garage.Button_Race, Cam);
		Host.Run(0.5f);
		Assert.True(Find("Loading").activeSelf);
		Assert.Empty(Host.Loaded_Levels);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Back_And_Escape_Load_The_Menu(bool escape)
	{
		Build();
		if (escape)
		{
			// The key is held for one frame and then released, with a frame after each change.
			Host.Press_Key(KeyCode.Escape);
			Host.Frame();
			Host.Release_Key(KeyCode.Escape);
			Host.Frame();
		}
		else Tap(Garage.Button_Back, Cam);
		// Both ways are expected to load level 1.
		Assert.Equal(new[] { 1 }, Host.Loaded_Levels.ToArray());
	}

	[Fact]
	public void With_Sound_Off_The_Beeps_Are_Silent()
	{
		// Sound_Status 0 is saved before the scene starts, so the beep volume is 0 and nothing
		// plays.
		PlayerPrefs.SetInt("Sound_Status", 0);
		Build();
		Tap(Find("Button_Right"), Cam);
		Assert.Equal(0f, Find("FX_Normal").audio.volume);
		Assert.False(Find("FX_Normal").audio.isPlaying);
	}
}
