using UnityEngine;
using Xunit;

// Job 10: race start.
public class Race_Start_Tests : Race_Level
{
	[Fact]
	public void Head_To_Head_Goes_From_Lap_Selection_Through_The_Lights_To_Racing()
	{
		Build_Race(2);
		Assert.True(Run_To_Racing());
		Assert.Empty(Host.Errors);
	}
}
