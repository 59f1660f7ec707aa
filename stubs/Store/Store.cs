// Stand-in for the platform's in-app store (the billing plug-in): every purchase and restore is
// recorded and answers unpaid, in the next frame. Only a test's own call to Answer_Paid (internal,
// visible to the test assembly alone) makes the answers paid; Host.Reset makes them unpaid again.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Assembly-CSharp.Tests")]

public static class Store
{
	public static readonly List<string> Requests = new List<string>();
	static bool Paid;

	public static void Purchase(string product_Id, Action<bool> callback) { Ask("Purchase " + product_Id, callback); }
	public static void Restore(string product_Id, Action<bool> callback) { Ask("Restore " + product_Id, callback); }

	static void Ask(string request, Action<bool> callback)
	{
		Requests.Add(request);
		bool paid = Paid;
		// Callbacks asked for in a frame run later in that frame; this one waits for the next.
		Engine.Later.Add(() => Engine.Later.Add(() => callback(paid)));
	}

	internal static void Answer_Paid() { Paid = true; }
	internal static void Reset() { Paid = false; Requests.Clear(); }
}
