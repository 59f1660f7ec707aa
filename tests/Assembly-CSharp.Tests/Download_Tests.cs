using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The track server: serves bundle files (the stand-in's plain format) from a local HTTP listener on a
// free port of 127.0.0.1; a held file sends its first half, then waits for Release.
sealed class Bundle_Server : IDisposable
{
	readonly HttpListener Listener = new HttpListener();
	readonly Dictionary<string, string> Files = new Dictionary<string, string>();
	readonly List<string> Answered = new List<string>();
	readonly SemaphoreSlim Gate = new SemaphoreSlim(0);
	public readonly HashSet<string> Held = new HashSet<string>();
	public readonly string Prefix;

	public Bundle_Server()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		Prefix = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		Listener.Prefixes.Add(Prefix);
		Listener.Start();
		Task.Run(Serve);
	}

	// Runs frames, each at least 1 ms of wall time so the listener can answer, until the condition holds
	// (false after 10 s of wall time).
	public static bool Wait(Func<bool> condition)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!condition())
		{
			if (DateTime.UtcNow > end) return false;
			Host.Frame();
			Thread.Sleep(1);
		}
		return true;
	}

	public string Url(string name) { return Prefix + name; }
	// A file to serve (null: none, the server answers 404), padded to 200 bytes.
	public void Put(string name, string content)
	{
		lock (Files) if (content == null) Files.Remove(name); else Files[name] = content.PadRight(200);
	}
	public void Release() { Gate.Release(); }
	// Requests answered so far, in order.
	public string[] Requests { get { lock (Answered) return Answered.ToArray(); } }
	public int Count(string name) { return Array.FindAll(Requests, r => r == name).Length; }

	async Task Serve()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext c;
			try { c = await Listener.GetContextAsync(); }
			catch (Exception) { return; }
			_ = Task.Run(() => Answer(c));
		}
	}

	void Answer(HttpListenerContext c)
	{
		string name = c.Request.Url.AbsolutePath.TrimStart('/');
		string content;
		lock (Files) Files.TryGetValue(name, out content);
		try
		{
			if (content == null) c.Response.StatusCode = 404;
			else
			{
				byte[] b = Encoding.UTF8.GetBytes(content);
				c.Response.ContentLength64 = b.Length;
				int half = Held.Contains(name) ? b.Length / 2 : 0;
				if (half > 0)
				{
					c.Response.OutputStream.Write(b, 0, half);
					c.Response.OutputStream.Flush();
					Gate.Wait(TimeSpan.FromSeconds(20));
				}
				c.Response.OutputStream.Write(b, half, b.Length - half);
			}
			c.Response.Close();
		}
		catch (Exception) { }
		lock (Answered) Answered.Add(name);
	}

	public void Dispose()
	{
		Gate.Release(10);
		Listener.Close();
	}
}

// Job 8: track downloads (Download_Track, Download_LightMaps, Download_Status_Record, Objects_Holder).
public class Download_Tests : Race_Level
{
	readonly Bundle_Server Server = new Bundle_Server();
	Download_Status_Record Record;
	Objects_Holder OH;
	readonly List<Download_Track> Tracks = new List<Download_Track>();

	public override void Dispose()
	{
		Server.Dispose();
		base.Dispose();
	}

	// The menu's downloads parent (kept across loads) with the given tracks (Track_Index from 0), each
	// chained to the next; the first starts by itself. The server gets each track's bundles, less those
	// missing.
	void Build_Menu(int[] numbers, params string[] missing)
	{
		Host.Set_Level(1);
		foreach (int n in numbers)
		{
			Server.Put("Track_" + n, "GameObject Track_" + n);
			Server.Put("LM_" + n, "Texture2D LightmapFar-0\nTexture2D LightmapFar-1");
		}
		Server.Put("Ping", "ok");
		foreach (string m in missing) Server.Put(m, null);
		Host.Load(() =>
		{
			GameObject ui = Make("Download_UI");
			OH = ui.AddComponent<Objects_Holder>();
			OH.Log = Text("Log", ui).GetComponent<TextMesh>();
			OH.Log_2 = Text("Log_2", ui);
			OH.Progress_Bar = Make("Progress_Bar", ui).transform;
			OH.Progress_Bar_BG = Make("Progress_Bar_BG", ui);
			OH.BG = Make("BG", ui);
			GameObject parent = Make("Downloads");
			parent.AddComponent<Dont_Destroy>();
			Record = parent.AddComponent<Download_Status_Record>();
			Record.Connection_Check_URL = Server.Url("Ping");
			for (int i = 0; i < numbers.Length; i++)
			{
				GameObject g = Make("Track_" + numbers[i], parent);
				Download_Track t = g.AddComponent<Download_Track>();
				Download_LightMaps lm = g.AddComponent<Download_LightMaps>();
				t.Track_Number = numbers[i];
				t.OH = OH;
				t.Target_Collider = g.AddComponent<BoxCollider>();
				t.BundleURL_Android = Server.Url("Track_" + numbers[i]);
				lm.BundleURL_Android = Server.Url("LM_" + numbers[i]);
				lm.Track_Index = i;
				if (i > 0) Tracks[i - 1].GetComponent<Download_LightMaps>().Next_Track = t;
				Tracks.Add(t);
				Record.Download_Track_List.Add(g);
				Record.Track_Record.Add(false);
			}
			Tracks[0].Auto_Start = true;
		});
	}

	[Fact]
	public void Two_Tracks_Download_In_Turn_Save_Their_Links_And_Are_Recorded_Done()
	{
		Build_Menu(new[] { 14, 15 });
		Assert.True(Bundle_Server.Wait(() => Record.Complete_Downloaded == 2));
		Host.Run(0.5f);

		Assert.Equal(new[] { "Track_14", "LM_14", "Track_15", "LM_15" }, Server.Requests);
		foreach (int n in new[] { 14, 15 })
		{
			Assert.Equal(Server.Url("Track_" + n), PlayerPrefs.GetString("Link_Track_" + n));
			Assert.Equal(Server.Url("LM_" + n), PlayerPrefs.GetString("Link_LM_" + n));
		}
		Assert.Equal(new[] { true, true }, Record.Track_Record.ToArray());
		Assert.All(Tracks, t => Assert.False(t.Target_Collider.enabled));
		Assert.Equal("Downloaded..", OH.Log.text);
		Assert.False(OH.Progress_Bar.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	// A missing track or lightmap bundle fails that track, the chain goes on to the next, and the
	// last track's check (failed or not) retries the failed one once the connection check answers
	// (10 s apart).
	[Theory]
	[InlineData("Track_14")]
	[InlineData("LM_14")]
	[InlineData("Track_15")]
	public void A_Failed_Track_Passes_To_The_Next_And_Is_Retried_Once_The_Connection_Answers(string missing)
	{
		bool last = missing == "Track_15";
		Build_Menu(new[] { 14, 15 }, missing, "Ping");
		Assert.True(Bundle_Server.Wait(() => Server.Count("Ping") == 1));
		Assert.Equal(new[] { last, !last }, Record.Track_Record.ToArray());
		Assert.Equal(1, Server.Count(missing));

		Server.Put(missing, missing == "LM_14" ? "Texture2D LightmapFar-0" : "GameObject " + missing);
		Server.Put("Ping", "ok");
		Assert.True(Bundle_Server.Wait(() => Record.Complete_Downloaded == 2));

		Assert.Equal(2, Server.Count("Ping"));
		Assert.True(Time.time > 10);
		Assert.Equal(2, Server.Count(missing));
		Assert.Equal(1, Server.Count(last ? "Track_14" : "Track_15"));
		Assert.Empty(Host.Errors);
	}

	// In a race level too, a failed lightmap bundle passes the chain on to the next track.
	[Fact]
	public void In_A_Race_Level_A_Failed_Lightmap_Passes_To_The_Next_Track()
	{
		Server.Held.Add("Track_14");
		Build_Menu(new[] { 14, 15 }, "LM_14");
		Host.Register_Level(4, () => Build_Race());
		Assert.True(Bundle_Server.Wait(() => Tracks[0].Download_Progress > 0));
		Application.LoadLevel(4);
		Server.Release();
		Assert.True(Bundle_Server.Wait(() => Record.Track_Record[1]));
		Assert.Equal(1, Server.Count("Track_15"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Menu_Progress_Text_And_Bar_Follow_Each_Stage()
	{
		Server.Held.Add("Track_14");
		Server.Held.Add("LM_14");
		Build_Menu(new[] { 14 });
		Assert.False(OH.Progress_Bar.gameObject.activeSelf);

		Assert.True(Bundle_Server.Wait(() => OH.Log.text == "1/2 [50 %]"));
		Assert.Equal(0.5f, OH.Progress_Bar.localScale.x);
		Assert.True(OH.Progress_Bar.gameObject.activeSelf);
		Assert.Equal("Downloading..", OH.Log_2.GetComponent<TextMesh>().text);
		Server.Release();
		Assert.True(Bundle_Server.Wait(() => OH.Log.text == "2/2 [50 %]"));
		Assert.Equal(0.5f, OH.Progress_Bar.localScale.x);
		Server.Release();
		Assert.True(Bundle_Server.Wait(() => Record.Complete_Downloaded == 1));
	}

	// Taken into a race level, the chain goes on: each done track's own bar shows full, a failed one's
	// stays empty, and the running one's follows its progress, the first half for the track and the
	// second for its lightmaps.
	[Fact]
	public void In_A_Race_Level_The_Bars_Show_The_Done_Tracks_And_Follow_The_Running_One()
	{
		Server.Held.Add("Track_15");
		Server.Held.Add("LM_15");
		Build_Menu(new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 }, "Track_5", "Ping");
		Host.Register_Level(4, () => Build_Race());
		Assert.True(Bundle_Server.Wait(() => Record.Complete_Downloaded == 12));
		Application.LoadLevel(4);

		Assert.True(Bundle_Server.Wait(() => Status != null && Status.ProgressBars[13].localScale.x == 0.25f && Status.Progressbar_BG.activeSelf));
		Assert.Equal("Downloading Track [ 14 / 14 ]", Status.T_Download_Status.text);
		Assert.Equal(new[] { 1f, 1f, 1f, 0f, 1f }, Status.ProgressBars.GetRange(0, 5).ConvertAll(b => b.localScale.x).ToArray());
		Assert.Equal(1, Status.ProgressBars[12].localScale.x);
		Assert.True(Status.ProgressBars[3].gameObject.activeSelf);
		Server.Release();
		Assert.True(Bundle_Server.Wait(() => Status.ProgressBars[13].localScale.x == 0.75f));
		Assert.Equal("Downloading Track [ 14/ 14 ]", Status.T_Download_Status.text);
		Server.Release();
		Assert.True(Bundle_Server.Wait(() => Record.Complete_Downloaded == 13));
		Assert.Empty(Host.Errors);
	}
}
