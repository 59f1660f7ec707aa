/*
 * Drives a Facebook sign-in screen. Awake starts SDK initialisation, and Set_Values then either
 * shows the login button or, for an existing session, requests the first name and a 64×64 profile
 * picture; Login_CallBack makes the same two requests after a login. The two request callbacks can
 * arrive in either order. Each sets its own flag and calls Enable_All_Buttons only if the other
 * flag is already set, so Share and Invite appear once both results are in. A failed request is
 * retried through the Ask_Again coroutine, and progress messages go to the Log_Object text mesh
 * throughout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Facebook_Try : MonoBehaviour 
{
	public GameObject Invite_Button,Share_Button,Login_Button,User_Name,User_Profile_Picture,Log_Object;
	IDictionary<string, string> Player_Name;
	/// <summary>
	/// Each flag is set true by its callback on success and is never reset in this class.
	/// </summary>
	bool IsPicFetched,IsNameFetched;

	void Awake () {
		Log_Object.GetComponent<TextMesh>().text = "Initialization Started..Please Wait..";
		IsPicFetched = false;
		IsNameFetched = false;
		// All three buttons start hidden so none can be pressed before FB.Init finishes;
		// Set_Values or the callbacks show them later.
		Login_Button.SetActive (false);
		Invite_Button.SetActive (false);
		Share_Button.SetActive (false);
		// Set_Values runs once initialisation completes; When_Hidden receives the SDK's hide flag
		// and only reports it in the log.
		FB.Init(Set_Values,When_Hidden);
	}

	void Set_Values()
	{
		Log_Object.GetComponent<TextMesh>().text =  "Facebook Initialization Completed..";
		if(FB.IsLoggedIn) 
		{
			Log_Object.GetComponent<TextMesh>().text = "You are already logged in..";
			// The existing session's profile is fetched as after a login; Share and Invite follow.
			FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, Show_User_Name);
			FB.API(Util.GetPictureURL("me", 64, 64), Facebook.HttpMethod.GET, Show_Profile_Picture);
		} 
		else 
		{
			Log_Object.GetComponent<TextMesh>().text = "Login is enabled now..";
			// Login is offered only when no session exists.
			Login_Button.SetActive (true);
		}
	}
	void When_Hidden(bool Result)
	{
		if(Result) 
		{
			Log_Object.GetComponent<TextMesh>().text = "Hidden is True";
		} 
		else 
		{
			Log_Object.GetComponent<TextMesh>().text = "Hidden is False";
		}
	}
	public void Call_Login()
	{
		// Asks for the "email" permission; Login_CallBack judges success by FB.IsLoggedIn, not by
		// the result object.
		FB.Login("email", Login_CallBack);
	}
	void Login_CallBack(FBResult Login_Result)
	{
		if (FB.IsLoggedIn) 
		{
			Log_Object.GetComponent<TextMesh>().text = "Login Successful.. Fetching Profile Details.. Please Wait..";
			Login_Button.SetActive (false);
			FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, Show_User_Name);
			FB.API(Util.GetPictureURL("me", 64, 64), Facebook.HttpMethod.GET, Show_Profile_Picture);
		}
		else
		{
			Log_Object.GetComponent<TextMesh>().text = "Login Failed.. Try Again";
			// Showing the button again lets the player retry the login.
			Login_Button.SetActive (true);
		}

	}
	void Show_Profile_Picture(FBResult Prof_Pic)
	{
		if (Prof_Pic.Error != null)
		{
			Log_Object.GetComponent<TextMesh>().text = "Failed to load profile picture. Trying Again.";
			// This method is passed back as the callback, so a lasting failure repeats every 10 s
			// until a request succeeds.
			StartCoroutine(Ask_Again(Util.GetPictureURL("me", 64, 64, null), Show_Profile_Picture));
			return;
		}
		IsPicFetched = true;
		Log_Object.GetComponent<TextMesh>().text = "Profile Picture Fetched Successfully..";
		User_Profile_Picture.renderer.material.mainTexture = Prof_Pic.Texture;
		if (IsNameFetched)
		{
			Enable_All_Buttons ();
		}
	}
	void Show_User_Name(FBResult U_Name)
	{
		if (U_Name.Error != null)
		{
			Log_Object.GetComponent<TextMesh>().text = "Failed to Fetch Profile Name.. Trying Again.";
			StartCoroutine(Ask_Again("/me?fields=id,first_name", Show_User_Name));
			return;
		}
		IsNameFetched = true;
		Log_Object.GetComponent<TextMesh>().text = "User Name Fetched Successfully.";
		Player_Name = Util.DeserializeJSONProfile (U_Name.Text);
		// Reads the first_name field that the query asked for; the id field is fetched but not
		// used here.
		User_Name.GetComponent<TextMesh>().text = "Hello : "+Player_Name["first_name"];
		if (IsPicFetched)
		{
			Enable_All_Buttons ();
		}
	}
	// A failed request is asked again after 10 s, not at once, so a lasting failure does not flood
	// the network.
	IEnumerator Ask_Again(string Query, FacebookDelegate Callback)
	{
		yield return new WaitForSeconds(10f);
		FB.API(Query, Facebook.HttpMethod.GET, Callback);
	}
	void Enable_All_Buttons()
	{
		Share_Button.SetActive (true);
		Invite_Button.SetActive (true);
	}
	public void Share_Game()
	{
		// Opens the feed dialog with a fixed caption, picture and link; no callback is passed, so
		// the outcome is not observed.
		FB.Feed(
			linkCaption: "Hey, SuperBike GT is an Awesome game, You should try this..",
			picture: "http://www.gamestudio.example/images/ingame/logo.png",
			linkName: "Check out this game",
			link: "https://play.google.com/store/apps/details?id=com.ixdelio.pirateislandgold");
	}
	public void Invite_Friends()
	{
		// Opens the friend request dialog; like Share_Game, it passes no callback.
		FB.AppRequest(
			message: "Hey, this is an Awesome game. Join me Now..",
			title: "Invite your friends to Join You");
	}
}
