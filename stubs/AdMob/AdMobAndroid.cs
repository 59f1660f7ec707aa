// Stand-in for the AdMob Android plug-in: no ad is ever ready; banner and interstitial calls are recorded.
using System.Collections.Generic;

public enum AdMobAndroidAd { phone320x50, BANNER }

public enum AdMobAdPlacement { TopLeft, kADMOB_AD_PLACEMENT_BOTTOM_CENTER }

public static class AdMobAndroid
{
	public static readonly List<string> Calls = new List<string>();
	public static bool isInterstitalReady() { return false; }
	public static void displayInterstital() { Calls.Add("displayInterstital"); }
	public static void destroyBanner() { Calls.Add("destroyBanner"); }
	public static void createBanner(string ad_Unit_Id, AdMobAndroidAd size, AdMobAdPlacement placement) { Calls.Add("createBanner " + size + " " + placement); }
	internal static void Reset() { Calls.Clear(); }
}
