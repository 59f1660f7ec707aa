/*
 * Fills the results board from Global_Status when Calculate_Result is called. Awake looks up eight
 * fixed rows by name. A normal finish lists every racer and hides unused rows. An eliminated
 * player sees no rows. Selected_Event 3 shows a single row. The retry button is hidden for one
 * second each time, and an interstitial ad is shown once one is ready.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_UI : MonoBehaviour 
{
	Global_Status Global_Script;
	int i;

	public List<GameObject> Racer_Name,Racer_Time,Racer_Positions,Racer_Flags;

	public Texture Band_Free_Run,Band_Head_To_Head,Band_Cup,Band_Speed_Lap,Band_Elimination;

	public GameObject Plane_Band;

	public TextMesh Position_Text;

	void Enable_Button_Retry()
	{
		Global_Script.Button_Retry.SetActive(true);
	}

	void Awake()
	{
		Racer_Name = new List<GameObject>();
		Racer_Time = new List<GameObject>();
		Racer_Positions = new List<GameObject>();
		Racer_Flags = new List<GameObject>();

		// Rows are found as Name_1..Name_8, Time_1..Time_8 and so on. Index 0 holds the objects
		// ending in _1.
		for(i=0;i<8;i++)
		{
			Racer_Name.Add(GameObject.Find("Name_"+(i+1)));
			Racer_Time.Add(GameObject.Find("Time_"+(i+1)));
			Racer_Positions.Add(GameObject.Find("Position_"+(i+1)));
			Racer_Flags.Add(GameObject.Find("Flag_"+(i+1)));
		}

		Global_Script = Camera.main.GetComponent<Global_Status>();
		Global_Script.Button_Retry.SetActive(false);
	}

	public void Calculate_Result()
	{
		Global_Script.Button_Retry.SetActive(false);
		Invoke("Enable_Button_Retry",1);

		if(Global_Script.Selected_Event != 3 && Global_Script.Player_Eliminated != true)
		{
			for(i=0;i<Global_Script.Racers_Name.Count;i++)
			{
				Racer_Name[i].GetComponent<TextMesh>().text = Global_Script.Racers_Name[i];
				// Each time is shown as minutes : seconds : milliseconds taken from three parallel
				// lists.
				Racer_Time[i].GetComponent<TextMesh>().text = Global_Script.Racers_Time_Minutes[i] + " : " + Global_Script.Racers_Time_Seconds[i] + " : " + Global_Script.Racers_Time_Mili_Seconds[i];
			}

			if((Global_Script.Total_Racers - 1) < Racer_Name.Count)
			{
				// With Total_Racers 5, rows at indices 5 to 7 are hidden.
				for(i=Global_Script.Total_Racers;i<Racer_Name.Count;i++)
				{
					Racer_Name[i].SetActive(false);
					Racer_Time[i].SetActive(false);
					Racer_Positions[i].SetActive(false);
					Racer_Flags[i].SetActive(false);
				}
			}
		}
		else 
		{
			if(Global_Script.Player_Eliminated == true)
			{
				// An eliminated player gets no table, only Position_Text.
				for(i=0;i<Racer_Name.Count;i++)
				{
					Racer_Name[i].SetActive(false);
					Racer_Time[i].SetActive(false);
					Racer_Positions[i].SetActive(false);
					Racer_Flags[i].SetActive(false);
				}
			}

			if(Global_Script.Selected_Event == 3)
			{
				// Selected_Event 3 shows only the first row: the player's rider name and time, or
				// Racers_Name[0] with dashes when Event_3_Eliminated is set.
				if(Global_Script.Event_3_Eliminated == false)
				{
					Racer_Name[0].GetComponent<TextMesh>().text = Global_Script.Player_Bike.GetComponent<Bike_Control>().Rider_Name;
					Racer_Time[0].GetComponent<TextMesh>().text = Global_Script.Racers_Time_Minutes[0] + " : " + Global_Script.Racers_Time_Seconds[0] + " : " + Global_Script.Racers_Time_Mili_Seconds[0];

				}
				else
				{
					Racer_Name[0].GetComponent<TextMesh>().text = Global_Script.Racers_Name[0];
					Racer_Time[0].GetComponent<TextMesh>().text = "-- : -- : --" ;

				}

				for(i=1;i<Racer_Name.Count;i++)
				{
					Racer_Name[i].SetActive(false);
					Racer_Time[i].SetActive(false);
					Racer_Positions[i].SetActive(false);
					Racer_Flags[i].SetActive(false);
				}
			}
		}

			Position_Text.text = Global_Script.Final_Current_Position.ToString();

		Show_Iterstial();
  	}

	/// <summary>
	/// Checks every 0.3 s until an interstitial is ready, then displays it.
	/// </summary>
	void Show_Iterstial()
	{
		if(AdMobAndroid.isInterstitalReady() == true)
		{
			AdMobAndroid.displayInterstital();
		}
		else
		{
			Invoke("Show_Iterstial",0.3f);
		}
	}
}
