// The host's part: the only members here that Unity does not have. A console host or a test drives
// the engine stand-in through them: reset the scene, build a level inside a load, mark prefabs, run
// frames, set input and platform, tap a collider through a camera, set what the physics engine reports.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const float Frame_Time = 1f / 60f;
		// Levels loaded, in order; exceptions that scripts threw (the engine logs them and goes on).
		public static readonly List<int> Loaded_Levels = new List<int>();
		public static readonly List<string> Errors = new List<string>();

		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			WWW.Clear_Cache();
			Loaded_Levels.Clear();
			Errors.Clear();
			Application.Platform = RuntimePlatform.WindowsPlayer;
			Application.Loaded_Level = 0;
			Application.Quit_Called = false;
			Application.targetFrameRate = -1;
			Screen.Width = 1280;
			Screen.Height = 720;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			QualitySettings.Level = 3;
			LightmapSettings.lightmaps = new LightmapData[0];
			Social.Leaderboard_Shown = 0;
			AdMobAndroid.Reset();
			GoogleUniversalAnalytics.Instance.Hits.Clear();
			FB.Reset();
			Store.Reset();
		}

		internal static void Report(string where, Exception e)
		{
			Errors.Add(where + ": " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(where + ": " + e);
		}

		// Builds a scene as Unity loads one: Awake and OnEnable come after the builder returns.
		public static void Load(Action builder) { Engine.Load(builder); }
		public static void Register_Level(int level, Action builder) { Engine.Levels[level] = builder; }
		public static void Set_Level(int level) { Application.Loaded_Level = level; }
		public static bool Quit_Called { get { return Application.Quit_Called; } }
		public static int Leaderboard_Shown { get { return Social.Leaderboard_Shown; } }

		// An object kept out of the scene, as a prefab asset: no callbacks and not found until instantiated.
		public static GameObject Prefab(GameObject g) { g.Prefab_Root = true; return g; }

		public static void Frame() { Engine.Frame(Frame_Time); }
		public static void Run(float seconds, float frame_Time = Frame_Time)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame_Time) Engine.Frame(frame_Time);
		}
		// Runs frames until the condition holds or the seconds run out; true if it held.
		public static bool Run_Until(Func<bool> condition, float seconds)
		{
			DateTime wall = DateTime.UtcNow.AddSeconds(Math.Max(seconds, 10));
			for (float t = 0; t < seconds; t += Frame_Time)
			{
				if (condition()) return true;
				Engine.Frame(Frame_Time);
				if (DateTime.UtcNow > wall) break;
			}
			return condition();
		}

		public static void Set_Platform(RuntimePlatform p) { Application.Platform = p; }

		// Keys and mouse buttons go down or up at the start of the next frame.
		public static void Press_Key(KeyCode k) { Input.Next_Down.Add(k); Input.Next_Up.Remove(k); }
		public static void Release_Key(KeyCode k) { Input.Next_Up.Add(k); Input.Next_Down.Remove(k); }
		public static void Press(Vector3 screen_Point)
		{
			Input.mousePosition = screen_Point;
			Input.Last_Touch_Position = screen_Point;
			Input.Touching = Input.Touch_Began = true;
			Press_Key(KeyCode.Mouse0);
		}
		public static void Move(Vector3 screen_Point) { Input.mousePosition = screen_Point; }
		public static void Release()
		{
			Input.Touching = false;
			Input.Touch_Ended = true;
			Release_Key(KeyCode.Mouse0);
		}
		public static void Set_Acceleration(Vector3 a) { Input.acceleration = a; }

		public static Vector3 Screen_Point(Collider c, Camera cam) { return cam.WorldToScreenPoint(c.bounds.center); }
		public static void Press(Collider c, Camera cam) { Press(Screen_Point(c, cam)); }
		// Press on the collider for one frame, release for the next.
		public static void Tap(Collider c, Camera cam)
		{
			Press(c, cam);
			Frame();
			Release();
			Frame();
		}

		// What the physics engine reports for a wheel: its rpm and the ground under it (null: in the air).
		public static void Set_Wheel(WheelCollider w, float rpm, Collider ground) { w.Rpm = rpm; w.Ground = ground; }
	}
}
