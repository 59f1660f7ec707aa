using System;
using UnityEngine;

// Builds the boot scene (an object with Touch_Windows), runs frames through the engine stand-in and
// prints the levels the game loaded.
public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Host.Load(() => new GameObject("Boot").AddComponent<Touch_Windows>());
		Host.Run(0.5f);
		foreach (int level in Host.Loaded_Levels) Console.WriteLine("Level " + level + " was loaded.");
		foreach (string error in Host.Errors) Console.WriteLine("Error: " + error);
	}
}
