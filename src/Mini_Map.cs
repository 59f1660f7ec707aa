/*
 * Places mini-map markers for the player and AI bikes each frame, using the bikes' local x and z
 * and a fixed height. Start reads the player bike from Global_Status. Half a second later, AI
 * markers beyond Max_AI are hidden, or all of them when Selected_Event is 1. Other scripts call
 * the elimination methods to swap a marker to Eliminated_Indicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mini_Map : MonoBehaviour 
{
	public GameObject Bike_Player,Player_Indicator;
	Global_Status GS;
	public List<GameObject> AI_Indicator;
	public Texture Eliminated_Indicator;

	public GameObject Minimap_Cam;

	int i;
	//===========================
	void Awake()
	{
		GS = Camera.main.GetComponent<Global_Status>();
	}
	void Start () 
	{
		// GS was set in Awake, so the player bike can be read here.
		Bike_Player = GS.Player_Bike;

		GS = Camera.main.GetComponent<Global_Status>();

		Invoke("Set_Indicator",0.5f);
	}
	
	void Update () 
	{
		Player_Indicator.transform.position  = new Vector3(Bike_Player.transform.localPosition.x,30,Bike_Player.transform.localPosition.z);

		if(GS.Selected_Event != 1)
		{
			for(i=0;i<GS.AI_Bikes.Count;i++)
			{
				// AI markers sit at heights 15, 16, 17 and so on by index, each above the one
				// before. AI_Indicator needs at least as many entries as GS.AI_Bikes.
				AI_Indicator[i].transform.position = new Vector3(GS.AI_Bikes[i].transform.localPosition.x,10+(i+5),GS.AI_Bikes[i].transform.localPosition.z);
			}
		}
	}

	void Set_Indicator()
	{
		if(GS.Selected_Event == 1)
		{
			for(i=0;i<AI_Indicator.Count;i++)
			{
				AI_Indicator[i].SetActive(false);
			}
		}
		else
		{
			for(i=GS.Max_AI;i<AI_Indicator.Count;i++)
			{
				AI_Indicator[i].SetActive(false);
			}
		}
	}

	public void Elimination_Occurd(int Elimination_Number)
	{
		// Elimination_Number is an index into AI_Indicator, matching the order of GS.AI_Bikes.
		AI_Indicator[Elimination_Number].renderer.material.mainTexture = Eliminated_Indicator ;
		AI_Indicator[Elimination_Number].renderer.material.color = Color.white;
	}

	public void Player_Eliminated()
	{
		Player_Indicator.renderer.material.mainTexture = Eliminated_Indicator;
	}
}
