/*
 * Tests selecting events and tracks on the menu level that Menu_Test builds, where a tap on a card
 * saves its number to PlayerPrefs, shows its details and enables Next. Check_Chosen holds the
 * assertions every successful choice shares, Track_Screen and Drag reach and swipe the track
 * strip, and Carousel builds its own small scene. In the carousel tests the wheel's rotation is
 * set by hand, because the physics step that would turn it is not simulated.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job 5: event and track selection on the menu level, and the track carousel.
public class Selection_Tests : Menu_Test
{
	/// <summary>
	/// Next counts as unlocked exactly when its box collider is enabled, since a disabled collider
	/// cannot be tapped.
	/// </summary>
	bool Next_Unlocked { get { return O["Button_Next"].GetComponent<BoxCollider>().enabled; } }

	/// <summary>
	/// Checks the saved number, the glow border placed 10 units toward the camera (-z) from the
	/// card's world position, the detail background scaled to the given width, Next enabled, and a
	/// spawned Sound_Light clone.
	/// </summary>
	void Check_Chosen(string key, int number, string card, string details, float width)
	{
		Assert.Equal(number, PlayerPrefs.GetInt(key));
		Assert.True(O["Glow_Border"].activeSelf && O[details].activeSelf && O["Info_Next"].activeSelf);
		Assert.Equal(GameObject.Find(card).transform.position - new Vector3(0, 0, 10), O["Glow_Border"].transform.position);
		Assert.Equal(width, O["Detail_BG"].transform.localScale.x);
		Assert.True(Next_Unlocked);
		Assert.NotNull(GameObject.Find("Sound_Light(Clone)"));
	}

	[Theory]
	[InlineData("BG_Free_Run", 1, 100f)]
	[InlineData("BG_Head_To_Head", 2, 100f)]
	[InlineData("BG_Cup", 4, 110f)]
	[InlineData("BG_Speed_Lap", 3, 70f)]
	[InlineData("BG_Elimination", 5, 95f)]
	public void A_Tapped_Event_Is_Saved_Shown_And_Unlocks_Next(string name, int number, float width)
	{
		Build_Menu();
		// A stale value of 3 is saved first, so the next assertion shows that tapping Single
		// Player resets it to 1.
		PlayerPrefs.SetInt("Selected_Event", 3);
		Tap("BG_Single_Player", 4);
		Assert.Equal(1, PlayerPrefs.GetInt("Selected_Event"));
		Assert.False(Next_Unlocked || O["Event_Details"].activeSelf || O["Info_Next"].activeSelf);

		Tap(name);

		Check_Chosen("Selected_Event", number, name, "Event_Details", width);
		Assert.NotEqual("", O["Event_Details"].GetComponent<TextMesh>().text);
		// Previous undoes the choice: the glow and the event details hide again.
		Tap("Button_Previous");
		Assert.False(O["Glow_Border"].activeSelf || O["Event_Details"].activeSelf);
		Assert.Empty(Host.Errors);
	}

	// The track strip at x 0, reached from the main menu.
	void Track_Screen()
	{
		Build_Menu();
		Tap("BG_Multi_Player", 4);
	}

	/// <summary>
	/// World x of the strip; it starts at 0, which the press and drag tests compare against.
	/// </summary>
	float Strip_X { get { return O["Obj_Track_Selection"].transform.position.x; } }

	Vector3 At(int track)
	{
		// Screen position of a track card, projected through the UI camera onto its collider.
		return Host.Screen_Point(O["Track_" + track].collider, UI);
	}

	[Theory]
	[InlineData(1, 100f)] [InlineData(2, 120f)] [InlineData(3, 100f)] [InlineData(4, 110f)] [InlineData(5, 95f)]
	[InlineData(6, 120f)] [InlineData(7, 110f)] [InlineData(8, 125f)] [InlineData(9, 100f)] [InlineData(10, 125f)]
	[InlineData(11, 100f)] [InlineData(12, 90f)] [InlineData(13, 90f)] [InlineData(14, 85f)] [InlineData(15, 90f)]
	public void A_Tapped_Track_Is_Saved_Shown_And_Unlocks_Next(int number, float width)
	{
		Track_Screen();
		Assert.Null(O["Text_TS"].transform.parent);
		Assert.False(Next_Unlocked);

		// Tracks is indexed from 0, while track numbers and the saved value start at 1.
		Tap(Tracks[number - 1]);

		Check_Chosen("Selected_Track", number, Tracks[number - 1], "Track_Detail", width);
		// Besides moving, the glow border is reparented under the tapped card.
		Assert.Same(O["Track_" + number].transform, O["Glow_Border"].transform.parent);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Press_And_Release_On_Different_Cards_Selects_Nothing()
	{
		Track_Screen();
		// Pressing on card 1 and lifting over card 6 is not a tap on either, so nothing is saved
		// and the strip does not scroll.
		Host.Press(At(1));
		Host.Frame();
		Host.Move(At(6));
		Host.Frame();
		Host.Release();
		Host.Frame();

		Assert.False(PlayerPrefs.HasKey("Selected_Track"));
		Assert.False(O["Track_Detail"].activeSelf || Next_Unlocked);
		Assert.Equal(0, Strip_X);
	}

	/// <summary>
	/// Holds the finger for the given time before lifting, then runs 2 s so any glide after release
	/// settles before the position is read.
	/// </summary>
	void Drag(Vector3 from, float dx, float seconds)
	{
		Host.Press(from);
		Host.Frame();
		Host.Move(from + new Vector3(dx, 0, 0));
		Host.Run(seconds);
		Host.Release();
		Host.Run(2);
	}

	[Fact]
	public void Dragging_Scrolls_The_Strip_Within_Its_Bounds()
	{
		Track_Screen();
		// Rightward at the left bound: the strip stays, and the swipe ends on its card unchosen.
		Drag(At(8), 40, 0.1f);
		Assert.Equal(0, Strip_X);
		Assert.False(PlayerPrefs.HasKey("Selected_Track"));

		// Two long leftward swipes: the first lands between -300 and -250, and the second cannot
		// pass -300 or move the strip right, so the left bound lies near -300.
		Drag(new Vector3(1000, 600, 0), -800, 1);
		float x = Strip_X;
		Assert.InRange(x, -300, -250);
		Drag(new Vector3(1000, 600, 0), -800, 1);
		Assert.InRange(Strip_X, -300, x);

		Drag(new Vector3(200, 600, 0), 200, 0.5f);
		Assert.InRange(Strip_X, -280, 0);
		Assert.Empty(Host.Errors);
	}

	// The carousel: a wheel (rigidbody, Track_Input) holding one item on its right, the front
	// detector at its top, the details pivot, UI_Next and UI_Previous, and the loading screen.
	Track_Details_Show Carousel(string tag, out GameObject item, out GameObject wheel)
	{
		// The scene is built inside the Host.Load lambda, which cannot assign out parameters, so
		// the pieces go through these locals and are copied out afterwards.
		Track_Details_Show tds = null;
		GameObject it = null, w = null;
		Host.Load(() =>
		{
			UI = Make_Camera("Cam_UI", new Vector3(0, 0, -20));
			Make("FX_Normal").AddComponent<AudioSource>();
			Make("FX_Heavy").AddComponent<AudioSource>();
			GameObject loading = Make("Loading", tag: "Loading_Screen");
			Loading_Screen ls = loading.AddComponent<Loading_Screen>();
			ls.Loading_Circle = Make("Circle", loading).transform;
			ls.T = Text("Percent", loading);
			w = Make("Wheel");
			w.AddComponent<Rigidbody>();
			Track_Input ti = w.AddComponent<Track_Input>();
			ti.Cam_UI = UI.gameObject;
			ti.Torque_Factor = 0.1f;
			ti.Plane_Next = Button("UI_Next", null, new Vector3(8, -4, 0));
			ti.Plane_Back = Button("UI_Previous", null, new Vector3(-8, -4, 0));
			// The item sits at x 3 on the wheel; turning the wheel 90 degrees about z carries (3,
			// 0) to (0, 3), the detector's position.
			it = Button("Item", w, new Vector3(3, 0, 0));
			it.tag = tag;
			it.AddComponent<Track_Scale>();
			GameObject pivot = Make("Pivot");
			tds = pivot.AddComponent<Track_Details_Show>();
			tds.Plane_1 = Button("Plane_1", pivot, new Vector3(0, 0, 50));
			tds.Plane_2 = Button("Plane_2", pivot, new Vector3(0, 0, 50));
			tds.Plane_3 = Button("Plane_3", pivot, new Vector3(0, 0, 50));
			tds.Plane_Track_Name = Button("Track_Name", pivot, new Vector3(0, 0, 50));
			// Sixteen textures per list, so every track number up to 15 is a valid index.
			foreach (List<Texture> l in new[] { tds.Tex_Image_1, tds.Tex_Image_2, tds.Tex_Image_3, tds.Tex_Track_Name })
				for (int i = 0; i < 16; i++) l.Add(new Texture());
			tds.Color_Speed = 10;
			tds.Color_Start = tds.Color_Target_1 = tds.Color_Target_2 = tds.Color_Target_3 = Color.white;
			tds.Color_End = Color.black;
			tds.Lock = Make("Lock", pivot);
			tds.Next_Button = ti.Plane_Next;
			GameObject front = Button("Detector", null, new Vector3(0, 3, 0));
			front.collider.isTrigger = true;
			Track_Detector td = front.AddComponent<Track_Detector>();
			td.Target_Scale = 1.5f;
			td.Scale_Speed = 5;
			td.Scale_Direction = 1;
			td.Allow_Send_Data = 1;
			td.Track_Pivot = pivot;
		});
		Host.Set_Platform(RuntimePlatform.Android);
		Host.Frame();
		item = it;
		wheel = w;
		return tds;
	}

	[Fact]
	public void The_Item_Turned_To_The_Front_Is_Selected_And_Next_Loads_The_Race()
	{
		GameObject item, wheel;
		Track_Details_Show tds = Carousel("4", out item, out wheel);
		Assert.False(GameObject.Find("Loading") != null || PlayerPrefs.HasKey("Selected_Track"));
		// An upward swipe from y 200 to y 500 must leave the wheel spinning with negative z
		// angular velocity.
		Host.Press(new Vector3(640, 200, 0));
		Host.Frame();
		Host.Move(new Vector3(640, 500, 0));
		Host.Run(0.2f);
		Host.Release();
		Host.Frame();
		Assert.True(wheel.rigidbody.angularVelocity.z < 0);

		// What the physics engine does with that spin: the wheel turns the item up into the detector.
		wheel.transform.rotation = Quaternion.Euler(0, 0, 90);
		Host.Frame();
		// The detector takes the track number from the item's tag, here "4".
		Assert.Equal(4, PlayerPrefs.GetInt("Selected_Track"));
		Assert.Same(tds.Tex_Track_Name[4], tds.Plane_Track_Name.renderer.material.mainTexture);
		Host.Run(0.3f);
		// After 0.3 s the planes have faded toward black; 1.5 s later they show the track's images
		// and are back near white, and the item has grown toward its 1.5 target scale.
		Assert.True(tds.Plane_1.renderer.material.color.r < 0.2f);
		Host.Run(1.5f);
		Assert.Same(tds.Tex_Image_3[4], tds.Plane_3.renderer.material.mainTexture);
		Assert.True(tds.Plane_3.renderer.material.color.r > 0.9f);
		Assert.InRange(item.transform.localScale.x, 1.4f, 1.5f);
		Assert.False(tds.Lock.activeSelf);

		Tap("UI_Next");
		// With the lock hidden, Next loads level 4.
		Assert.Equal(new[] { 4 }, Host.Loaded_Levels.ToArray());
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("7", "UI_Next", 7, -1)]
	[InlineData("6", "UI_Previous", 6, 2)]
	public void The_Tag_Gives_The_Track_Number_And_Only_Some_Tracks_Unlock_Next(string tag, string button, int number, int level)
	{
		GameObject item, wheel;
		Track_Details_Show tds = Carousel(tag, out item, out wheel);
		wheel.transform.rotation = Quaternion.Euler(0, 0, 90);
		Host.Run(1);
		Assert.Equal(number, PlayerPrefs.GetInt("Selected_Track"));
		Assert.Same(tds.Tex_Image_1[number], tds.Plane_1.renderer.material.mainTexture);
		// Track 7 shows the lock and Next loads nothing, while for track 6 Previous loads level 2.
		Assert.Equal(level < 0, tds.Lock.activeSelf);

		Tap(button);
		Assert.Equal(level < 0 ? new int[0] : new[] { level }, Host.Loaded_Levels.ToArray());
	}
}
