/*
 * Drives the race HUD, which is built from digit meshes. Each physics step it copies speed, lap,
 * time, laps, racer count and position from Global_Status, derives the gear from speed, swaps the
 * MeshFilter meshes of the digit objects, and writes the gear back to Global_Status. Set_Values
 * must run first, since it builds the Gears thresholds that Set_Gear reads and also passes shift
 * speeds to the bike's Bike_Sound_Player. Digits_Digital and Digits_Normal are indexed directly by
 * the values shown, so each value must stay within its list.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGame_UI : MonoBehaviour {

	int Speed;
	int Current_Lap;
	int Time_Seconds;
	int Time_Minutes;
	int Current_Gear;
	
	[HideInInspector]
	public int Max_Laps;

	int Max_Speed;
	int Max_Gears;
	List<int> Gears;

	Global_Status GS;

	int i;

	int Unit_Speed;
	int set_gear_speed;

	int Max_Opponents;
	int Current_Position;

	public  List<Mesh> Digits_Digital;
	public  List<Mesh> Digits_Normal;

	int Seconds_Val_0;
	int Seconds_Val_1;
	int Minutes_Val_0;
	int Minutes_Val_1;
	int Speed_Val_0;
	int Speed_Val_1;
	int Speed_Val_2;
	public string Mili_Sec_Val;

	public List<GameObject> Mesh_Mili_Sec;
	public List<GameObject> Mesh_Seconds;
	public List<GameObject> Mesh_Minutes;
	public List<GameObject> Mesh_Speed;
	public GameObject Mesh_Gear;
	public GameObject Mesh_Current_Lap;
	public GameObject Mesh_Max_Laps;
	public GameObject Player_Position;
	public GameObject Opponents;

	float temp;
	float final;
	int val;
	[HideInInspector]
	public int Mili_Val_0;
	[HideInInspector]
	public int Mili_Val_1;

	GameObject Player_Bike;

	// Use this for initialization
	public void Set_Values(){
		Current_Lap = GS.Current_Lap;
		Max_Speed = GS.Max_Speed;
		Max_Gears = GS.Max_Gears;
		Max_Opponents = GS.Total_Racers;
		Max_Laps = GS.Max_Laps;
		Player_Bike = GS.Player_Bike;

		Gears = new List<int>();

		// Gears holds each gear's starting speed: Max_Speed 120 with 6 gears gives Unit_Speed 20
		// and thresholds 1, 21, 41, 61, 81, 101. The sound player receives all of these except the
		// first.
		Unit_Speed = Max_Speed/Max_Gears;

		Gears.Add (1);
		for(i=1;i<Max_Gears;i++){
			set_gear_speed = Gears[(i-1)]+Unit_Speed;
			Gears.Add(set_gear_speed);

			Player_Bike.GetComponent<Bike_Sound_Player>().Gear_Speed.Add(set_gear_speed);
		}
	}

	void Awake(){
		GS = Camera.main.GetComponent<Global_Status>();
	}

	/// <summary>
	/// Set_Gear runs before the displays so the gear mesh and the value written back to
	/// Global_Status match this step's speed rather than the previous one.
	/// </summary>
	void FixedUpdate () {
		Current_Lap = GS.Current_Lap;
		Speed = GS.speed_int;
		Time_Seconds= GS.T_Seconds;
		Time_Minutes = GS.T_Minutes;

		Mili_Sec_Val = GS.T_Mili_Seconds.ToString();

		// The milliseconds value is turned into a string, parsed back to a float, multiplied by
		// 100 and truncated, so 0.37 becomes 37 and is shown as two digits.
		temp = float.Parse(Mili_Sec_Val);
		final = temp*100;
		val = (int)final;

		Max_Laps = GS.Max_Laps;
		Max_Opponents = GS.Total_Racers;
		Current_Position = GS.Current_Position;

		Set_Gear();
		
		Show_UI_Speed();
		Show_UI_Gear();
		Show_UI_Mili_Seconds();
		Show_UI_T_Seconds();
		Show_UI_T_Minutes();
		Show_UI_Lap();
		// The position display is not drawn when Global_Status reports event 3.
		if(GS.Selected_Event != 3){
			Show_UI_Position();
		}

		//variables Passing
		GS.Current_Gear = Current_Gear;
	}

	void Show_UI_Position(){
		Player_Position.GetComponent<MeshFilter>().mesh = Digits_Normal[Current_Position];
		Opponents.GetComponent<MeshFilter>().mesh = Digits_Normal[Max_Opponents];
	}

	/// <summary>
	/// Mesh_Speed[0] is the ones digit, and places above the number use index 10 of Digits_Digital:
	/// 7 shows as 7 with two index-10 places, and 123 fills the slots with 3, 2, 1.
	/// </summary>
	void Show_UI_Speed(){
		if(Speed==0){
			Speed_Val_0=0;
			Speed_Val_1=10;
			Speed_Val_2=10;
			Mesh_Speed[0].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_0];
			Mesh_Speed[1].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_1];
			Mesh_Speed[2].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_2];
		}
		else if(Speed>0 && Speed<10){
			Speed_Val_0=Speed;
			Speed_Val_1=10;
			Speed_Val_2=10;
			Mesh_Speed[0].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_0];
			Mesh_Speed[1].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_1];
			Mesh_Speed[2].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_2];
		}
		else if(Speed>9 && Speed<=99){
			Speed_Val_0=Speed%10;
			Speed_Val_1=(Speed/10);
			Speed_Val_2=10;
			Mesh_Speed[0].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_0];
			Mesh_Speed[1].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_1];
			Mesh_Speed[2].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_2];
		}
		else if(Speed>99){
			Speed_Val_0=Speed%10;
			Speed_Val_1=((Speed/10)%10);
			Speed_Val_2=Speed/100;
			Mesh_Speed[0].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_0];
			Mesh_Speed[1].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_1];
			Mesh_Speed[2].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_2];
		}
		else if(Speed<0 && Speed>-10){
			// Reverse speeds from -1 to -9 show their absolute value, with blanks before it as
			// forward single digits have; -10 and below leave the display unchanged.
			Speed_Val_0=Speed*-1;
			Speed_Val_1=10;
			Speed_Val_2=10;
			Mesh_Speed[0].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_0];
			Mesh_Speed[1].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_1];
			Mesh_Speed[2].GetComponent<MeshFilter>().mesh = Digits_Digital[Speed_Val_2];
		}


	}
	/// <summary>
	/// Index 11 is used for speed zero and index 12 for reverse; gears 1 and up use their own digit
	/// mesh.
	/// </summary>
	void Show_UI_Gear(){
		if(Current_Gear==0){
			Mesh_Gear.GetComponent<MeshFilter>().mesh = Digits_Digital[11];
		}
		else if(Current_Gear==-1){
			Mesh_Gear.GetComponent<MeshFilter>().mesh = Digits_Digital[12];
		}
		else if(Current_Gear>0){
			Mesh_Gear.GetComponent<MeshFilter>().mesh = Digits_Digital[Current_Gear];
		}
	}

	void Show_UI_T_Seconds(){
		// Shows two digits with a leading zero: 7 seconds gives 7 and 0, and 42 gives 2 and 4;
		// negative values leave the meshes unchanged.
		if(Time_Seconds>=0 && Time_Seconds<=9){
			Seconds_Val_0 = Time_Seconds;
			Seconds_Val_1 = 0;

			Mesh_Seconds[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Seconds_Val_0];
			Mesh_Seconds[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Seconds_Val_1];
		}
		else if(Time_Seconds>=10){
			Seconds_Val_0 = Time_Seconds%10;
			Seconds_Val_1 = Time_Seconds/10;

			Mesh_Seconds[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Seconds_Val_0];
			Mesh_Seconds[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Seconds_Val_1];
		}

	}
	void Show_UI_Mili_Seconds(){
		// A val of 9 takes the other branch but produces the same digits, 9 and 0.
		if(val<9){
			Mili_Val_0 = val;
			Mili_Val_1 = 0;

			Mesh_Mili_Sec[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Mili_Val_0];
			Mesh_Mili_Sec[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Mili_Val_1];
		}
		else{
			Mili_Val_0 = val%10;
			Mili_Val_1 = val/10;

			Mesh_Mili_Sec[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Mili_Val_0];
			Mesh_Mili_Sec[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Mili_Val_1];
		}
	}
	void Show_UI_T_Minutes(){
		if(Time_Minutes>=0 && Time_Minutes<=9){
			Minutes_Val_0 = Time_Minutes;
			Minutes_Val_1 = 0;

			Mesh_Minutes[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Minutes_Val_0];
			Mesh_Minutes[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Minutes_Val_1];
		}
		else if(Time_Minutes>=10){
			Minutes_Val_0 = Time_Minutes%10;
			Minutes_Val_1 = Time_Minutes/10;

			Mesh_Minutes[0].GetComponent<MeshFilter>().mesh = Digits_Normal[Minutes_Val_0];
			Mesh_Minutes[1].GetComponent<MeshFilter>().mesh = Digits_Normal[Minutes_Val_1];
		}

	}
	void Show_UI_Lap(){
		Mesh_Current_Lap.GetComponent<MeshFilter>().mesh = Digits_Normal[Current_Lap];
		Mesh_Max_Laps.GetComponent<MeshFilter>().mesh = Digits_Normal[Max_Laps];


	}
	/// <summary>
	/// Picks the first threshold range that contains the speed. Gears needs at least six entries,
	/// so Max_Gears must be 6 or more for these lookups to stay in range. With the example
	/// thresholds, speed 50 gives gear 3, zero gives 0 and a negative speed gives -1.
	/// </summary>
	void Set_Gear(){
		if(Speed>0){
			if(Speed>=Gears[0] && Speed<Gears[1]){
				Current_Gear = 1;
			}
			else if(Speed>=Gears[1] && Speed<Gears[2]){
				Current_Gear = 2;
			}
			else if(Speed>=Gears[2] && Speed<Gears[3]){
				Current_Gear = 3;
			}
			else if(Speed>=Gears[3] && Speed<Gears[4]){
				Current_Gear = 4;
			}
			else if(Speed>=Gears[4] && Speed<Gears[5]){
				Current_Gear = 5;
			}
			else if(Speed>=Gears[5]){
				Current_Gear = 6;
			}
		}
		else if(Speed==0){
			Current_Gear=0;
		}
		else if(Speed<0){
			Current_Gear=-1;
		}
	}
}
