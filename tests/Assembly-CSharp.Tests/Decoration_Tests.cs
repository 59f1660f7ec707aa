/*
 * These tests build a menu of shining, sliding, floating and zooming decorations, plus rotation
 * and placement helpers, then run frames. They check texture offsets, transforms and swapped
 * textures against values worked from the speeds set here. The last test checks that placement
 * tools land on a ground box and that a height is stored in PlayerPrefs by object name, then
 * applied and removed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job 20: decorations and ground placement.
public class Decoration_Tests : Scene_Test
{
	GameObject Border, Glow, Net, Text_1, Text_2, Slide, Icon, Next, Previous, Label, Plane, Place;
	BG_Flip_In_Split Flip;

	/// <summary>
	/// Shown gives the object a MeshRenderer, which Offset later reads through renderer.material.
	/// </summary>
	static GameObject Shown(string name, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<MeshRenderer>();
		return g;
	}

	static Vector2 Offset(GameObject g) { return g.renderer.material.mainTextureOffset; }

	/// <summary>
	/// Decorations loads one scene that holds every decoration, and fills the fields with the
	/// objects the tests inspect.
	/// </summary>
	void Decorations()
	{
		Host.Load(() =>
		{
			GameObject menu = Make("Menu");
			menu.AddComponent<Border_Shine>().Objects.Add(Border = Shown("Border", menu));
			(Glow = Shown("Glow")).AddComponent<Glow_Border_Animation>().Speed = 0.5f;
			(Net = Shown("Net")).renderer.material.mainTextureOffset = new Vector2(0.7f, 0);
			Net.AddComponent<Net_Shine>();
			menu.AddComponent<Texts_Shine>().Objects.Add(Text_1 = Shown("Text_1", menu));
			Text_Shine_Scroll tss = menu.AddComponent<Text_Shine_Scroll>();
			tss.Target_Object = Text_2 = Shown("Text_2", menu);
			tss.Shine_Speed = 0.2f;
			Plane_BG_Slide slide = menu.AddComponent<Plane_BG_Slide>();
			slide.Objects.Add(Slide = Shown("BG", menu));
			slide.Speed_X = slide.Speed_Y = 0.1f;
			(Icon = Make("Icon", menu)).AddComponent<Icons_Floating>().Start_Time = 1.5f;
			Buttons_Zoom zoom = menu.AddComponent<Buttons_Zoom>();
			zoom.Button_Next = (Next = Make("Next", menu)).transform;
			zoom.Button_Previous = (Previous = Make("Previous", menu)).transform;
			zoom.Speed_Up = 0.1f;
			zoom.Speed_Down = 0.05f;
			GameObject wheel = Make("Wheel");
			// The wheel is turned 30° about z so that NO_Rotate on its child Label has a tilt to
			// cancel. The test expects Label's world angles to come out at zero.
			wheel.transform.eulerAngles = new Vector3(0, 0, 30);
			(Label = Make("Label", wheel)).AddComponent<NO_Rotate>();
			// Place_3 hangs under the turned wheel, and the test compares world positions. So
			// Plane has to follow Place_3's world point, not its local one.
			Place = Make("Place_3", wheel, new Vector3(5, 2, 0));
			(Plane = Make("Plane")).AddComponent<Plane_Position>().Position_Number = Place.transform;
			Flip = Make("Flip").AddComponent<BG_Flip_In_Split>();
			foreach (List<Transform> l in new[] { Flip.Part_1, Flip.Part_2, Flip.Part_3 }) l.Add(Make("Part").transform);
			foreach (List<GameObject> l in new[] { Flip.Side_1_Up, Flip.Side_1_Middle, Flip.Side_1_Down, Flip.Side_2_Up, Flip.Side_2_Middle, Flip.Side_2_Down }) l.Add(Shown("Side"));
			foreach (List<Texture> l in new[] { Flip.BG_1, Flip.BG_2, Flip.BG_3, Flip.BG_4 }) l.Add(new Texture());
		});
	}

	[Fact]
	public void Decorations_Move_Over_Frames()
	{
		Decorations();
		// After 2 s, Text_2 should read 0.4, which is Shine_Speed 0.2 times 2 s. Net should fall
		// from 0.7 to 0.5, a drop of 0.1 a second. Next should be zoomed on x only, with Previous
		// at the same scale.
		Host.Run(2);

		Assert.Equal(-0.07f, Offset(Border).y, 3);
		Assert.Equal(-1f, Offset(Glow).y, 3);
		Assert.Equal(0.5f, Offset(Net).x, 3);
		Assert.Equal(0.5f, Offset(Text_1).x, 3);
		Assert.Equal(0.4f, Offset(Text_2).x, 3);
		Assert.Equal(0.1f, Offset(Slide).x, 2);
		Assert.Equal(-0.16f, Offset(Slide).y, 3);
		Assert.InRange(Icon.transform.localPosition.z, 6.5f, 8.5f);
		Assert.Equal(1.05f, Next.transform.localScale.x, 2);
		Assert.Equal(Next.transform.localScale, Previous.transform.localScale);
		Assert.Equal(1f, Next.transform.localScale.y);
		Assert.Equal(Vector3.zero, Label.transform.eulerAngles);
		Assert.Equal(Place.transform.position, Plane.transform.position);
		Assert.InRange(Flip.Part_1[0].localEulerAngles.x, 30, 80);
		Assert.Same(Flip.BG_2[0], Flip.Side_2_Up[0].renderer.material.mainTexture);
		Assert.Same(Flip.BG_1[0], Flip.Side_1_Down[0].renderer.material.mainTexture);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Sweeps_Restart_And_Bobs_And_Slides_Turn_At_Their_Edges()
	{
		Decorations();
		float low = 0, high = 0;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		// 930 frames make 15.5 s at 60 frames a second, the time the expected values below are
		// worked from. For example, Net's sweep restarts at 0.7 at 12 s and loses 0.1 a second
		// over the 3.5 s left, so it reads 0.35.
		for (int i = 0; i < 930; i++)
		{
			Host.Frame();
			// These track the icon's lowest and highest z and the slide's offset bounds over the
			// whole run, so the bobbing range and the slide's turning points can be checked
			// afterwards.
			low = Mathf.Min(low, Icon.transform.localPosition.z);
			high = Mathf.Max(high, Icon.transform.localPosition.z);
			// Offset returns a Vector2, widened to a Vector3 with z 0. Since min and max both
			// start at zero, a bound that never crossed zero would read 0.
			min = Vector3.Min(min, Offset(Slide));
			max = Vector3.Max(max, Offset(Slide));
		}

		Assert.Equal(0.3f - 0.06f * (15.5f - 14.85f), Offset(Border).y, 0.01);
		Assert.Equal(0.7f - 0.1f * (15.5f - 12f), Offset(Net).x, 0.01);
		Assert.Equal(1f - 0.25f * (15.5f - 10f), Offset(Text_1).x, 0.01);
		Assert.InRange(high, 15, 15.5f);
		Assert.InRange(low, -15.5f, -15);
		Assert.True(min == new Vector3(-0.2f, -0.16f, 0) && max == new Vector3(0.15f, 0.15f, 0));
		Assert.Same(Flip.BG_3[0], Flip.Side_1_Middle[0].renderer.material.mainTexture);
		Assert.Same(Flip.BG_4[0], Flip.Side_2_Down[0].renderer.material.mainTexture);
		// Each loop of the slide ends at its bottom right corner: at about 11 s, 24 s and 38 s.
		int corners = 0;
		// 1500 more frames run from 15.5 s to 40.5 s. That passes the corners at about 24 s and 38
		// s but not the one at 11 s, hence two.
		for (int i = 0; i < 1500; i++)
		{
			Host.Frame();
			if (Offset(Slide) == new Vector2(-0.2f, 0.15f)) corners++;
		}
		Assert.Equal(2, corners);
	}

	[Fact]
	public void Placement_Tools_Land_On_The_Ground_And_Store_And_Apply_The_Height()
	{
		Ray_Test marker = null;
		Host.Load(() =>
		{
			// A box 1 high centred at y -0.5 puts its top face at y 0, which is where the pole is
			// expected to land.
			Button("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
			marker = Make("Marker_7", null, new Vector3(0, 10, 0)).AddComponent<Ray_Test>();
			Make("Pole", null, new Vector3(5, 20, 0)).AddComponent<Lightpoles_Position_Y_Ground>();
		});
		Host.Frame();
		Assert.Equal(0, GameObject.Find("Pole").transform.position.y);

		// The test waits for marker.Done within a limit of 10. It then expects the marker just
		// under 1 above the ground, that height saved under Path_ plus the object's name, and the
		// tool disabled.
		Assert.True(Host.Run_Until(() => marker.Done, 10));
		float y = marker.transform.localPosition.y;
		Assert.InRange(y, 0.98f, 1f);
		Assert.Equal(y, PlayerPrefs.GetFloat("Path_Marker_7"));
		Assert.False(marker.enabled);

		// The marker is destroyed and a new object with the same name is made higher up.
		// Set_Pos_In_Editor is expected to find the saved height by name, apply it, and delete the
		// key.
		Object.Destroy(marker.gameObject);
		Host.Frame();
		GameObject again = Make("Marker_7", null, new Vector3(0, 30, 0));
		again.AddComponent<Set_Pos_In_Editor>();
		Host.Frame();
		Assert.Equal(new Vector3(0, y, 0), again.transform.localPosition);
		Assert.False(PlayerPrefs.HasKey("Path_Marker_7"));
		// A second run, with no saved height, leaves the object where it stands.
		again.transform.localPosition = new Vector3(0, 30, 0);
		again.AddComponent<Set_Pos_In_Editor>();
		Host.Frame();
		Assert.Equal(30, again.transform.localPosition.y);
		Assert.Empty(Host.Errors);
	}
}
