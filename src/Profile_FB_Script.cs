/*
 * Runs the Facebook part of the profile screen. Awake keeps the picture's starting texture and
 * starts SDK initialisation, after which Set_Values shows login or logout, share and invite to
 * match the session. While logged in, it requests the first name and a 256×256 picture and retries
 * failed requests after 10 s. The name is also stored in PlayerPrefs under Player_Name. FB_Logout
 * undoes this: it restores the starting picture, deletes that key and enables
 * Transition_Switch_Backward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Profile_FB_Script : MonoBehaviour
{
	public GameObject Invite_Button,Share_Button,Login_Button,Logout_Button,User_Name,User_Profile_Picture,Log_Object;
	IDictionary<string, string> Player_Name;
	bool IsPicFetched,IsNameFetched;
	Texture Default_Pic;
	void Awake () 
	{
		// Kept so FB_Logout can put it back; it is read before any picture request can replace it.
		Default_Pic = User_Profile_Picture.renderer.material.mainTexture;
		FB_Initialization ();
	}
	void FB_Initialization()
	{
		FB.Init(Set_Values,When_Hidden);
	}
	void Set_Values()
	{
		if(FB.IsLoggedIn) 
		{
			Logout_Button.SetActive (true);
			Login_Button.SetActive (false);
			Invite_Button.SetActive (true);
			Share_Button.SetActive (true);
			// Share and Invite are shown here before the profile arrives, whereas after a fresh
			// login they wait for Enable_All_Buttons.
			FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, Show_User_Name);
			FB.API(Util.GetPictureURL("me", 256, 256), Facebook.HttpMethod.GET, Show_Profile_Picture);

		} 
		else 
		{
			Logout_Button.SetActive (false);
			Login_Button.SetActive (true);
			Invite_Button.SetActive (false);
			Share_Button.SetActive (false);
		}		
		enabled = false;
	}
	void When_Hidden(bool Result)
	{
	}
	public void FB_Login()
	{
		FB.Login("email", Login_CallBack);
	}
	void Login_CallBack(FBResult Login_Result)
	{
		// A result that carries an error changes no button.
		if (Login_Result.Error == null) 
		{
			if(FB.IsLoggedIn) 
			{
				Logout_Button.SetActive (true);
				Login_Button.SetActive (false);
				FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, Show_User_Name);
				FB.API(Util.GetPictureURL("me", 256, 256), Facebook.HttpMethod.GET, Show_Profile_Picture);
			}
			else
			{
				Logout_Button.SetActive (false);
				Login_Button.SetActive (true);
			}
		}

	}
	void Show_Profile_Picture(FBResult Prof_Pic)
	{
		if (Prof_Pic.Error != null)
		{
			// Asked again after a wait, the same as the name request below.
			StartCoroutine(Ask_Again(Util.GetPictureURL("me", 256, 256, null), Show_Profile_Picture));
			return;
		}
		IsPicFetched = true;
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
			StartCoroutine(Ask_Again("/me?fields=id,first_name", Show_User_Name));
			return;
		}
		IsNameFetched = true;
		Player_Name = Util.DeserializeJSONProfile (U_Name.Text);
		User_Name.GetComponent<TextMesh>().text = "Welcome : "+Player_Name["first_name"];
		// FB_Logout deletes this key again.
		PlayerPrefs.SetString ("Player_Name",Player_Name["first_name"]);
		PlayerPrefs.Save ();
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
	public void FB_Share()
	{
		FB.Feed(
			linkCaption: "Hey, SuperBike GT is an Awesome game, You should try this..",
			picture: "http://www.gamestudio.example/images/ingame/logo.png",
			linkName: "Check out this game",
			link: "https://play.google.com/store/apps/details?id=com.ixdelio.pirateislandgold");
	}
	public void FB_Invite()
	{
		FB.AppRequest(
			message: "Hey, this is an Awesome game. Join me Now..",
			title: "Invite your friends to Join You");
	}
	public void FB_Logout()
	{
		// The buttons are reset at once. IsPicFetched and IsNameFetched stay true, so after a
		// later login the first callback to succeed shows Share and Invite.
		FB.Logout();
		Login_Button.SetActive (true);
		Logout_Button.SetActive (false);
		Invite_Button.SetActive (false);
		Share_Button.SetActive (false);
		Transition_Switch_Backward T = gameObject.GetComponent<Transition_Switch_Backward> ();
		User_Profile_Picture.renderer.material.mainTexture = Default_Pic;
		PlayerPrefs.DeleteKey ("Player_Name");
		// Transition_Switch_Backward must be on this GameObject; it is enabled after the picture
		// and the saved name are cleared.
		T.enabled = true;
		User_Name.GetComponent<TextMesh>().text = "Hello : Guest";
	}
}
