/*
 * Holds leaderboard data: an ID, a name and a time hidden from the inspector, plus four inspector
 * lists of track and event IDs and names. It has no behavior of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class Leaderboard_Script : MonoBehaviour {


	[HideInInspector]
	public string Leaderboard_ID;
	[HideInInspector]
	public string Leaderboard_Name;
	[HideInInspector]
	public int Player_Time;
		
	//IOS Private Parameters

	private static UnityEngine.SocialPlatforms.ILeaderboard m_Leaderboard = null;
	
	
	//Leaderboard Parameters List

	public List<string> Track_Names_ID;
	public List<string> Event_Names_ID;
	public List<string> Track_Names_Name;
	public List<string> Event_Names_Name;
	
	
	
	

}
