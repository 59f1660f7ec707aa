using UnityEngine;
using Xunit;

// Job 9: race loading (Load_Track, Load_LightMaps) in race level N + 3.
public class Race_Loading_Tests : Race_Level
{
	readonly Bundle_Server Server = new Bundle_Server();
	LightmapData Kept = new LightmapData();

	public override void Dispose()
	{
		Server.Dispose();
		base.Dispose();
	}

	// Race level 17 (Head To Head on track 14) with the links the downloads saved, a track loader and
	// three lightmap slots; the server has the track's bundles, less the one missing.
	void Build_Level(string missing = null)
	{
		Server.Put("Track_14", "GameObject Track_14");
		Server.Put("LM_14", "Texture2D LightmapFar-0\nTexture2D LightmapFar-1\nTexture2D LightmapFar-3");
		if (missing != null) Server.Put(missing, null);
		PlayerPrefs.SetString("Link_Track_14", Server.Url("Track_14"));
		PlayerPrefs.SetString("Link_LM_14", Server.Url("LM_14"));
		Host.Set_Level(17);
		Build_Race(2, 14, () =>
		{
			LightmapSettings.lightmaps = new LightmapData[] { null, null, Kept };
			GameObject g = Make("Track_Loader");
			g.AddComponent<Load_Track>();
			g.AddComponent<Load_LightMaps>();
		});
		Assert.Equal("Please Wait... Loading Track...", Status.Lap_Text.text);
	}

	// The lightmaps are counted from LightmapFar-0 to the first gap: the third slot keeps its own. The progress bars stay hidden.
	[Fact]
	public void A_Downloaded_Track_Loads_Takes_Its_Lightmaps_And_Enables_The_Lap_Selection()
	{
		Build_Level();
		Assert.True(Bundle_Server.Wait(() => Parts["Lap_Selection"].activeSelf));

		Assert.NotNull(GameObject.Find("Track_14(Clone)"));
		LightmapData[] maps = LightmapSettings.lightmaps;
		Assert.Equal("LightmapFar-0", maps[0].lightmapFar.name);
		Assert.Equal("LightmapFar-1", maps[1].lightmapFar.name);
		Assert.Same(Kept, maps[2]);
		Assert.False(Parts["Wait_AB"].activeSelf);
		for (int i = 0; i <= 13; i++) Assert.False(Parts["ProgressBar_" + i].activeSelf);
		Assert.Empty(Host.Errors);
	}

	// A missing track bundle says so and leaves the race waiting; missing lightmaps leave the
	// scene's own and the race goes on.
	[Theory]
	[InlineData("Track_14")]
	[InlineData("LM_14")]
	public void A_Missing_Track_Is_Reported_And_Missing_Lightmaps_Let_The_Race_Go_On(string missing)
	{
		Build_Level(missing);
		Assert.True(Bundle_Server.Wait(() => Server.Count(missing) == 1));
		float end = Time.time + 1;
		Assert.True(Bundle_Server.Wait(() => Time.time > end));

		bool track = missing == "LM_14";
		Assert.Equal(track, GameObject.Find("Track_14(Clone)") != null);
		Assert.Equal(track, Parts["Lap_Selection"].activeSelf);
		Assert.Equal(!track, Parts["Wait_AB"].activeSelf);
		if (!track) Assert.Equal("Track Loading Failed..", Status.Lap_Text.text);
		else Assert.Same(Kept, LightmapSettings.lightmaps[2]);
		Assert.Empty(Host.Errors);
	}
}
