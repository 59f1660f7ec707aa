using UnityEngine;
using Xunit;

// Job 19: profile and Facebook.
public class Profile_Tests : Menu_Test
{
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
		Assert.Equal(256, O["User_Profile_Picture"].renderer.material.mainTexture.width);
		Assert.Equal("Ana", PlayerPrefs.GetString("Player_Name"));
		Assert.False(O["Login_Button"].activeSelf);
		Tap("Button_Share");
		Tap("Button_Invite");
		Tap("Button_Leaderboard");
		Assert.Single(FB.Feeds);
		Assert.Single(FB.App_Requests);
		Assert.Equal(1, Host.Leaderboard_Shown);

		Tap("Button_Logout");
		Assert.False(FB.IsLoggedIn);
		Assert.False(PlayerPrefs.HasKey("Player_Name"));
		Assert.Equal("Hello : Guest", O["User_Name"].GetComponent<TextMesh>().text);
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);
		Host.Run(4);
		Assert_Menu_On("Obj_Main_Menu", "Obj_Profile");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A_Failed_Login_Leaves_The_Buttons_As_They_Were()
	{
		FB.Fail_Login = true;
		Open_Profile_And_Log_In();
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Logout_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);
		Assert.Empty(FB.API_Calls);
	}

	[Fact]
	public void A_Fetch_Error_Asks_Again()
	{
		FB.Failing_API_Calls = 2;
		Open_Profile_And_Log_In();
		Assert.Equal(4, FB.API_Calls.Count);
		Assert.Equal("Ana", PlayerPrefs.GetString("Player_Name"));
		Assert.True(O["Share_Button"].activeSelf);
		Assert.True(O["Invite_Button"].activeSelf);
	}

	[Fact]
	public void Facebook_Try_Logs_In_Shows_The_Name_And_A_Small_Picture_Then_Shares_And_Invites()
	{
		FB.Local_First_Name = "Ana";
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
		Host.Frame();
		Assert.True(O["Login_Button"].activeSelf);
		Assert.False(O["Share_Button"].activeSelf);

		fb.Call_Login();
		Host.Run(0.1f);
		Assert.Equal("Hello : Ana", O["User_Name"].GetComponent<TextMesh>().text);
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
}
