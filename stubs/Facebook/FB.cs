// Stand-in for the Facebook SDK for Unity: a local session. Init calls back, Login logs in a local user
// whose profile comes from this stand-in's settings (Local_Id, Local_First_Name), API answers the
// profile and picture queries from them, Feed and AppRequest are recorded. Callbacks come in the next frame.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool is_Game_Shown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	readonly string Result_Text, Result_Error;
	readonly Texture2D Result_Texture;
	public FBResult(string text, string error = null) : this(text, error, null) { }
	internal FBResult(string text, string error, Texture2D texture) { Result_Text = text; Result_Error = error; Result_Texture = texture; }
	public string Text { get { return Result_Text; } }
	public string Error { get { return Result_Error; } }
	public Texture2D Texture { get { return Result_Texture; } }
}

public static class FB
{
	// The local user's profile, and failures a test may ask for.
	public static string Local_Id = "1000", Local_First_Name = "Player";
	public static bool Fail_Login, Cancel_Login;
	public static int Failing_API_Calls;
	public static readonly List<string> Feeds = new List<string>(), App_Requests = new List<string>(), API_Calls = new List<string>();
	static bool Logged_In;

	public static bool IsLoggedIn { get { return Logged_In; } }

	public static void Init(InitDelegate on_Init_Complete, HideUnityDelegate on_Hide_Unity = null)
	{
		Host_Later(() => on_Init_Complete());
	}

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		Host_Later(() =>
		{
			if (Fail_Login) { if (callback != null) callback(new FBResult("", "Login failed")); return; }
			Logged_In = !Cancel_Login;
			if (callback != null) callback(new FBResult(Logged_In ? "{\"is_logged_in\":true}" : "{\"cancelled\":true}"));
		});
	}

	public static void Logout() { Logged_In = false; }

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null)
	{
		API_Calls.Add(query);
		Host_Later(() =>
		{
			FBResult r;
			if (Failing_API_Calls > 0) { Failing_API_Calls--; r = new FBResult("", "Network error"); }
			else if (!Logged_In) r = new FBResult("", "Not logged in");
			else r = Answer(query);
			if (callback != null) callback(r);
		});
	}

	// The profile fields asked for, or the picture at the size the query gives.
	static FBResult Answer(string query)
	{
		Uri uri = new Uri("http://local" + query);
		Dictionary<string, string> args = new Dictionary<string, string>();
		foreach (string pair in uri.Query.TrimStart('?').Split('&'))
		{
			string[] kv = pair.Split('=');
			if (kv.Length == 2) args[kv[0]] = Uri.UnescapeDataString(kv[1]);
		}
		if (uri.AbsolutePath.EndsWith("/picture"))
		{
			int w, h;
			Texture2D t = new Texture2D(args.ContainsKey("width") && int.TryParse(args["width"], out w) ? w : 50, args.ContainsKey("height") && int.TryParse(args["height"], out h) ? h : 50);
			t.name = "Picture of " + Local_Id;
			return new FBResult("", null, t);
		}
		Dictionary<string, string> profile = new Dictionary<string, string>();
		string fields = args.ContainsKey("fields") ? args["fields"] : "id,first_name";
		foreach (string f in fields.Split(','))
		{
			if (f == "id") profile["id"] = Local_Id;
			else if (f == "first_name") profile["first_name"] = Local_First_Name;
		}
		return new FBResult(JsonSerializer.Serialize(profile));
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "") { Feeds.Add(link); }

	public static void AppRequest(string message, string title = "") { App_Requests.Add(message); }

	static void Host_Later(Action a) { Engine.Later.Add(a); }

	internal static void Reset()
	{
		Logged_In = Fail_Login = Cancel_Login = false;
		Failing_API_Calls = 0;
		Local_Id = "1000";
		Local_First_Name = "Player";
		Feeds.Clear();
		App_Requests.Clear();
		API_Calls.Clear();
	}
}

public static class Util
{
	// The Graph API path of a user's picture, with the size and type asked for.
	public static string GetPictureURL(string facebook_Id, int? width = null, int? height = null, string type = null)
	{
		List<string> query = new List<string>();
		if (width != null) query.Add("width=" + width);
		if (height != null) query.Add("height=" + height);
		if (type != null) query.Add("type=" + Uri.EscapeDataString(type));
		return "/" + facebook_Id + "/picture" + (query.Count > 0 ? "?" + string.Join("&", query) : "");
	}

	// The profile's top-level fields, as text.
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		Dictionary<string, string> profile = new Dictionary<string, string>();
		using (JsonDocument d = JsonDocument.Parse(response))
			foreach (JsonProperty p in d.RootElement.EnumerateObject())
				profile[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
		return profile;
	}
}
