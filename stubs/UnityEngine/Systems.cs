// Stand-in for Unity 4's Time, Input, Application, Screen, QualitySettings, PlayerPrefs (a file on
// disk), LightmapSettings and Social: they keep what scripts set and what the host gives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			frameCount++;
		}
		internal static void Reset()
		{
			deltaTime = time = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		Escape, UpArrow, DownArrow, RightArrow, LeftArrow, V, Mouse0
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> Held = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> Next_Down = new HashSet<KeyCode>(), Next_Up = new HashSet<KeyCode>();
		internal static List<Touch> Touches = new List<Touch>();
		internal static bool Touching, Touch_Began, Touch_Ended;
		internal static Vector3 Last_Touch_Position;
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0, 0, -1);

		public static bool GetKey(KeyCode k) { return Held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return Down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return Up.Contains(k); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
		public static bool anyKeyDown { get { return Down.Count > 0; } }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int i) { return Touches[i]; }

		internal static void Begin_Frame()
		{
			Down.Clear();
			Up.Clear();
			foreach (KeyCode k in Next_Down) { Down.Add(k); Held.Add(k); }
			foreach (KeyCode k in Next_Up) { Up.Add(k); Held.Remove(k); }
			Next_Down.Clear();
			Next_Up.Clear();
			Touches.Clear();
			bool mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			if (mobile && (Touching || Touch_Ended))
			{
				Vector2 p = mousePosition;
				Touch t = new Touch();
				t.position = p;
				t.phase = Touch_Began ? TouchPhase.Began : !Touching ? TouchPhase.Ended : (p - (Vector2)Last_Touch_Position).magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				Touches.Add(t);
			}
			Last_Touch_Position = mousePosition;
			Touch_Began = Touch_Ended = false;
		}
		internal static void Reset()
		{
			Held.Clear(); Down.Clear(); Up.Clear(); Next_Down.Clear(); Next_Up.Clear(); Touches.Clear();
			Touching = Touch_Began = Touch_Ended = false;
			mousePosition = Vector3.zero;
			acceleration = new Vector3(0, 0, -1);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android
	}

	public static class Application
	{
		internal static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
		internal static int Loaded_Level;
		internal static bool Quit_Called;
		public static RuntimePlatform platform { get { return Platform; } }
		public static int loadedLevel { get { return Loaded_Level; } }
		public static int targetFrameRate = -1;
		public static void LoadLevel(int level) { Engine.Pending_Level = level; }
		public static AsyncOperation LoadLevelAsync(int level)
		{
			Engine.Pending_Level = level;
			Engine.Pending_Operation = new AsyncOperation();
			return Engine.Pending_Operation;
		}
		public static void Quit() { Quit_Called = true; PlayerPrefs.Save(); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		internal static int Width = 1280, Height = 720;
		/// <summary>
		/// These sizes are whatever the host sets, 1280 by 720 unless changed, rather than the real
		/// window size that Unity reports.
		/// </summary>
		public static int width { get { return Width; } }
		public static int height { get { return Height; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class QualitySettings
	{
		internal static int Level = 3;
		public static int GetQualityLevel() { return Level; }
		/// <summary>
		/// The second argument is ignored here; in Unity it decides whether expensive changes such
		/// as anti-aliasing are applied right away.
		/// </summary>
		public static void SetQualityLevel(int index, bool apply_Expensive_Changes) { Level = index; }
	}

	// Stored in a file (UNITY_PLAYERPREFS_FILE, else PlayerPrefs.txt in the temp folder) so values survive a restart.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> Values;
		static string Path_Of_File
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "PlayerPrefs.txt") : p;
			}
		}
		static Dictionary<string, object> All
		{
			get
			{
				if (Values != null) return Values;
				Values = new Dictionary<string, object>();
				if (!File.Exists(Path_Of_File)) return Values;
				foreach (string line in File.ReadAllLines(Path_Of_File))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]);
					if (p[0] == "i") Values[key] = int.Parse(p[2]);
					else if (p[0] == "f") Values[key] = float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture);
					else Values[key] = Unescape(p[2]);
				}
				return Values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
		static void Write()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> v in All)
			{
				string type = v.Value is int ? "i" : v.Value is float ? "f" : "s";
				string value = v.Value is float ? ((float)v.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Escape(v.Value.ToString());
				b.Append(type).Append('\t').Append(Escape(v.Key)).Append('\t').Append(value).Append('\n');
			}
			File.WriteAllText(Path_Of_File, b.ToString());
		}
		static T Get<T>(string key, T default_Value)
		{
			object v;
			return All.TryGetValue(key, out v) && v is T ? (T)v : default_Value;
		}
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int default_Value) { return Get(key, default_Value); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float default_Value) { return Get(key, default_Value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string default_Value) { return Get(key, default_Value); }
		// As in Unity, changes reach the file on Save (and on quit).
		public static void SetInt(string key, int value) { All[key] = value; }
		public static void SetFloat(string key, float value) { All[key] = value; }
		public static void SetString(string key, string value) { All[key] = value; }
		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static void DeleteKey(string key) { All.Remove(key); }
		public static void DeleteAll() { All.Clear(); }
		public static void Save() { Write(); }
	}

	public enum LightmapsMode { Single }

	public sealed class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
		public static LightmapsMode lightmapsMode = LightmapsMode.Single;
	}

	public static class Social
	{
		internal static int Leaderboard_Shown;
		/// <summary>
		/// Nothing is shown here: the call only counts how often it was made, whereas Unity opens
		/// the platform's leaderboard interface.
		/// </summary>
		public static void ShowLeaderboardUI() { Leaderboard_Shown++; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard
	{
	}
}
