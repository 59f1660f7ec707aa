using UnityEngine;

public class Race_Time_On_End : MonoBehaviour {



	private Global_Status Global_Data;

	private int Max_AI;
	private int i;


	// Use this for initialization
	void Start () {
		
		Global_Data = Camera.main.GetComponent<Global_Status>();	
		
	}
	

	void OnTriggerEnter(Collider C)
	{
		

		// The player branch compares laps before adding, so the finishing crossing is the one
		// after Current_Lap reaches Max_Laps.
		if(C.tag=="Player_Bike") { //player collider is 'bike body crash'
			

			if(Global_Data.Current_Lap>=Global_Data.Max_Laps && !Global_Data.Wrong_Way)
			{
				
				Global_Data.Racers_Name.Add(C.GetComponent<Bike_Control>().Rider_Name);
				
				Global_Data.Player_Crossed=true;
					
				Global_Data.Set_Player_Time();
				
				// Event 1 ends immediately when the player finishes.
				if(Global_Data.Selected_Event!=1) //if not wars ,else end instantly
				{

						if(Global_Data.Total_AI_Crossed>=Global_Data.Max_AI) //if all crossed
						{
							// Events 5 and 3 do not show results here even when all AI have
							// crossed.
							if(Global_Data.Selected_Event!=5 && Global_Data.Selected_Event!=3 )
							{
								Global_Data.Show_Result(); //end the race
							}
						}
						
						else 
						{
							// Player finished while AI are still racing.
							Global_Data.Race_End();
						}
				}
				else
				{
					
					Global_Data.Show_Result(); //end the race
					
				}
				
				Global_Data.Start_Elimination=false;
				
				
			}

			// A crossing made riding the wrong way counts no lap.
			else if(!Global_Data.Wrong_Way)
			{

				Global_Data.Current_Lap+=1;
				Global_Data.Racers_Completed_Laps[C.GetComponent<Bike_Control>().Racer_Number]++;

			}

				
		}


		if(C.tag=="Bike_AI") { //counting laps for ais
			
		

				// AI laps are counted on every crossing, unlike the player branch.
				Global_Data.Racers_Completed_Laps[C.GetComponent<Bike_Control_AI>().Racer_Number]+=1;
			
			// A finished AI that rides on and crosses again is not counted twice.
			if(Global_Data.Racers_Completed_Laps[C.GetComponent<Bike_Control_AI>().Racer_Number]>=Global_Data.Max_Laps && !C.gameObject.GetComponent<Bike_Control_AI>().IsCrossed)
			{
				
				Global_Data.Total_AI_Crossed+=1;
				
				// Finished AI slow to a speed of 40 but keep driving.
				C.gameObject.GetComponent<Bike_Control_AI>().Max_Speed=40;
				
				C.gameObject.GetComponent<Bike_Control_AI>().IsCrossed=true;
				
				Global_Data.Racers_Name.Add(C.GetComponent<Bike_Control_AI>().Rider_Name);
				
					Global_Data.Set_AI_Time();
			

				
			}
			
			// Event 5 never ends here.
			if(Global_Data.Player_Crossed && Global_Data.Total_AI_Crossed>=Global_Data.Max_AI && Global_Data.Selected_Event!=5) //show result if player and all ai crossed until championship
			{
				Global_Data.Show_Result(); //end the race
			}
			
		}

		
		
	}
	
	

	
} //main class
