/*
 * Tests of the profile screen and of Facebook_Try on its own screen. Each test sets FB's switches
 * before the build: the first name a login returns, a failed or cancelled login, or a number of
 * failing API calls. It then taps buttons and advances Host time, and checks the name text, the
 * picture width, which buttons are shown, the saved Player_Name and the counted FB feeds, requests
 * and API calls. The first three tests share Open_Profile_And_Log_In; the last two share
 * Build_Facebook_Try.
 */
using UnityEngine;
using Xunit;

// Job 19: profile and Facebook.
public class Profile_Tests : Menu_Test
{
	/// <summary>
	/// Builds the menu, opens the profile and taps Login, so a test's FB switches must be set
	/// before this is called.
	/// </summary>
	void Open_Profile_And_Log_In()
	{
		FB.Local_First_Name = "Ana";
		Build_Menu();
		Tap("BG_Profile", 4);
		Tap("Button_Login", 0.1f);
	}

	[Fact]
	public void Login_Shows_The_Name_And_Picture_Then_Share_Invite_Leaderboard_And_Logout_Goes_Back()
	{
		Open_Profile_And_Log_In();
		Assert.Equal("Welcome : Ana", O["User_Name"].GetComponent<TextMesh>().text);
		// The menu's profile picture arrives 256 wide, while Facebook_Try's arrives 64 wide.
		Assert.Equal(256, O["User_Profile_Picture"].renderer.material.mainTexture.width);
		Assert.Equal("Ana", PlayerPrefs.GetString("Player_Name"));
		Assert.False(O["Login_Button"].activeSelf);
		Tap("Button_Share");
		Tap("Button_Invite");
		Tap("Button_Leaderboard");
		// Each of the three taps is counted once: one feed, one app request and one leaderboard
		// shown.
		Assert.Single(FB.Feeds);
		Assert.Single(FB.App_Requests);
		Assert.Equal(1, Host.Leaderboard_Shown);

		Tap("Button_Logout");
		Assert.False(FB.IsLoggedIn);
		Assert.False(PlayerPrefs.HasKey("Player_Name"));
		Assert.Equal("Hello : Guest", O["User_Name"].GetComponent<TextMesh>().text);
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);
		// Logout alone does not leave the profile; only after these 4 seconds is the main menu
		// shown and the profile hidden.
		Host.Run(4);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Profile");
		Assert.Empty(Host.Errors);
	}

	// A failed or cancelled login leaves Login shown, and no login is asked again until it is tapped.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void A_Failed_Or_Cancelled_Login_Leaves_Login_Shown_Until_It_Is_Tapped_Again(bool failed)
	{
		FB.Fail_Login = failed;
		FB.Cancel_Login = !failed;
		Open_Profile_And_Log_In();
		// The switches are cleared after the first attempt, so any second login would succeed;
		// still being logged out with no API call proves that no retry happens until Login is
		// tapped.
		FB.Fail_Login = FB.Cancel_Login = false;
		Host.Run(0.1f);
		Assert.False(FB.IsLoggedIn);
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Logout_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);
		Assert.Empty(FB.API_Calls);
		Tap("Button_Login", 0.1f);
		Assert.True(FB.IsLoggedIn);
	}

	// A fetch error asks again after a wait, not at once.
	[Fact]
	public void A_Fetch_Error_Asks_Again_After_A_Wait()
	{
		// The first two calls fail. By 5 s only those 2 calls have been made, and the retries come
		// only after the further 5.1 s wait, making 4 calls in all. Only then is the name saved
		// and Share and Invite shown.
		FB.Failing_API_Calls = 2;
		Open_Profile_And_Log_In();
		Host.Run(5);
		Assert.Equal(2, FB.API_Calls.Count);
		Host.Run(5.1f);
		Assert.Equal(4, FB.API_Calls.Count);
		Assert.Equal("Ana", PlayerPrefs.GetString("Player_Name"));
		Assert.True(O["Share_Button"].activeSelf);
		Assert.True(O["Invite_Button"].activeSelf);
	}

	// Facebook_Try on its own screen, after FB.Init has called back.
	Facebook_Try Build_Facebook_Try()
	{
		FB.Local_First_Name = "Ana";
		// Filled inside the load closure, so it is only set once Host.Load has run the builder.
		Facebook_Try fb = null;
		Host.Load(() =>
		{
			GameObject g = Make("Facebook");
			foreach (string k in new[] { "Invite_Button", "Share_Button", "Login_Button", "User_Profile_Picture" }) Shown(k, g);
			Add(Text("User_Name", g));
			Add(Text("Log_Object", g));
			fb = g.AddComponent<Facebook_Try>();
			Wire(fb);
		});
		// One frame lets the component start and FB.Init call back before the test uses it.
		Host.Frame();
		return fb;
	}

	[Fact]
	public void Facebook_Try_Logs_In_After_A_Cancel_Shows_The_Name_And_A_Small_Picture_Then_Shares_And_Invites()
	{
		FB.Cancel_Login = true;
		Facebook_Try fb = Build_Facebook_Try();
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);

		// A cancel shows Login again and asks no second login by itself.
		fb.Call_Login();
		Host.Frame();
		// The cancel is cleared only after the failed attempt, so a login seen afterwards would
		// have to come from the code asking again by itself.
		FB.Cancel_Login = false;
		Host.Run(0.1f);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("Login Failed.. Try Again", O["Log_Object"].GetComponent<TextMesh>().text);
		Assert.True(O["Login_Button"].activeSelf);

		fb.Call_Login();
		Host.Run(0.1f);
		Assert.Equal("Hello : Ana", O["User_Name"].GetComponent<TextMesh>().text);
		// Facebook_Try's picture is 64 wide, unlike the menu's 256.
		Assert.Equal(64, O["User_Profile_Picture"].renderer.material.mainTexture.width);
		Assert.False(O["Login_Button"].activeSelf);
		Assert.True(O["Share_Button"].activeSelf);
		Assert.True(O["Invite_Button"].activeSelf);
		fb.Share_Game();
		fb.Invite_Friends();
		Assert.Single(FB.Feeds);
		Assert.Single(FB.App_Requests);
		Assert.Empty(Host.Errors);
	}

	// A session already open at start fetches the profile, asking again after a wait when a fetch
	// fails, and then offers Share and Invite.
	[Fact]
	public void Facebook_Try_With_A_Session_Fetches_The_Profile()
	{
		// The session is opened before the screen is built, so Facebook_Try starts already logged
		// in and fetches without a tap.
		FB.Login();
		Host.Frame();
		FB.Failing_API_Calls = 1;
		Build_Facebook_Try();
		Host.Run(5);
		// With one failing call, two calls are made by 5 s and neither Login nor Share shows yet;
		// the retry after the wait makes the third call and fills in the name.
		Assert.Equal(2, FB.API_Calls.Count);
		Assert.False(O["Login_Button"].activeSelf || O["Share_Button"].activeSelf);
		Host.Run(5.1f);
		Assert.Equal(3, FB.API_Calls.Count);
		Assert.Equal("Hello : Ana", O["User_Name"].GetComponent<TextMesh>().text);
		Assert.True(O["Share_Button"].activeSelf && O["Invite_Button"].activeSelf);
		Assert.Empty(Host.Errors);
	}
}
