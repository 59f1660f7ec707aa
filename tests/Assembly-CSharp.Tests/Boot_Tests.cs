/*
 * These tests check the boot and pass-through scenes. Each one builds or registers scenes through
 * Host and runs simulated time. It then asserts on the loaded level, the screen and quality
 * settings, and which named objects are still there.
 */
using UnityEngine;
using Xunit;

// Job 1: boot.
public class Boot_Tests : Scene_Test
{
	[Fact]
	public void Boot_Loads_The_Menu_Keeps_The_Screen_On_And_Keeps_Marked_Objects()
	{
		// Level 1 is registered empty, so after boot only objects carried across the load can
		// remain: Boot must be gone and Music kept.
		Host.Register_Level(1, () => { });
		Host.Load(() =>
		{
			Make("Boot").AddComponent<Touch_Windows>();
			GameObject settings = Make("Settings");
			settings.AddComponent<SleepTimeOut_Set>();
			settings.AddComponent<Android_Graphics_Settings>();
			Make("Music").AddComponent<Dont_Destroy_Me>();
			Make("Loading", tag: "Loading_Screen");
			Make("Promo").AddComponent<Promo_Video_Play>();
		});
		Host.Run(0.1f);

		Assert.Equal(new[] { 1 }, Host.Loaded_Levels.ToArray());
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.NotNull(GameObject.Find("Music"));
		Assert.Null(GameObject.Find("Boot"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A_Second_Kept_Object_Of_The_Same_Name_Removes_The_Other()
	{
		Host.Register_Level(1, () => Make("Music").AddComponent<Dont_Destroy_Me>());
		Host.Load(() => Make("Music").AddComponent<Dont_Destroy_Me>());
		GameObject first = GameObject.Find("Music");
		Application.LoadLevel(1);
		Host.Run(0.1f);

		// FindObjectsOfType counts Dont_Destroy_Me components, so Single means exactly one Music
		// was left after both scenes placed one.
		Assert.Single(GameObject.FindObjectsOfType(typeof(Dont_Destroy_Me)));
		// This uses UnityEngine.Object's == operator, which is true for a destroyed object even
		// though the test still holds the reference. So this asserts that the first Music was the
		// one removed.
		Assert.True(first == null);
		// The one that stayed is kept through the next load too.
		Application.LoadLevel(2);
		Host.Run(0.1f);
		Assert.NotNull(GameObject.Find("Music"));
	}

	[Fact]
	public void The_Pass_Through_Scene_Loads_The_Menu_And_Timed_Objects_Go()
	{
		Host.Load(() =>
		{
			Make("Center").AddComponent<Center_Transition>();
			GameObject cam = Make("Cam", tag: "MainCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<Camera_Aspect_Ratio>();
			cam.AddComponent<Dont_Destroy>();
		});
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1.6f, Camera.main.aspect);
		Host.Load(() => Make("Flash").AddComponent<Destroy_ME>());
		// Flash must still exist at 0.9 s and be gone by 1.1 s, so its timed removal falls between
		// the two checks.
		Host.Run(0.9f);
		Assert.NotNull(GameObject.Find("Flash"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Flash"));
	}
}
