/*
 * Animates the race start lights. Set_Counter waits one second, then starts a timer and lowers the
 * light rig. Each Interval turns one more light on, and at four Intervals all three turn green and
 * Global_Status.Initiate_Race is called once. A second later the rig rises and the script disables
 * itself.
 */
using UnityEngine;

public class Race_Start_Signal : MonoBehaviour {
	public Transform Light_Obj;
	public Mesh Light_ON;
	public Mesh Light_OFF;
	public Mesh Light_Green;
	public GameObject Light_1,Light_2,Light_3;
	public float Interval;
	public float Down_Pos,Up_Pos;

	private float Light_1_Time,Light_2_Time,Light_3_Time,Light_4_Time;

	private Global_Status Global_Script;
	
	private float T;

	private int Signal_Dir; //0=down , 1=up , 2=hold
	private bool Allow_Count;

	private Vector3 Signal_Pos;
	private bool Initiate_Call;

	void Awake()
	{
		Global_Script = Camera.main.GetComponent<Global_Status>();
	}


	void Start () {

				Signal_Pos=Light_Obj.localPosition;
				Signal_Pos.y=Up_Pos;
				Light_Obj.localPosition=Signal_Pos;


				// Thresholds are multiples of Interval: with Interval 1, the lights come on at 1,
				// 2 and 3 seconds, turn green at 4, and the rig starts rising at 5.
				Light_1_Time=Interval;
				Light_2_Time=Interval*2;
				Light_3_Time=Interval*3;
				Light_4_Time=Interval*4;

				Light_1.GetComponent<MeshFilter>().mesh=Light_OFF;
				Light_2.GetComponent<MeshFilter>().mesh=Light_OFF;
				Light_3.GetComponent<MeshFilter>().mesh=Light_OFF;

				// Hold (2) with the counter stopped keeps the rig up and the lights off until
				// Start_Count runs.
				Signal_Dir=2;
				Allow_Count=false;

				T=0f;

				Initiate_Call=false;
	}
				
	
	// Update is called once per frame
	void Update () {

			

			// For a positive Interval, T of 0 matches none of the ranges below, so nothing changes
			// before counting starts.
			if(Allow_Count)
				T=T+Time.deltaTime;

			if(T >= Light_1_Time && T < Light_2_Time)
			{

				Light_1.GetComponent<MeshFilter>().mesh=Light_ON;

			}

			else if(T >= Light_2_Time && T < Light_3_Time)
			{
					
					Light_2.GetComponent<MeshFilter>().mesh=Light_ON;

			}

			else if(T >= Light_3_Time && T < Light_4_Time)
			{
				
					Light_3.GetComponent<MeshFilter>().mesh=Light_ON;

			}

			else if(T >= Light_4_Time && T < Light_4_Time+1.0f)
			{
				
					Light_1.GetComponent<MeshFilter>().mesh=Light_Green;
					Light_2.GetComponent<MeshFilter>().mesh=Light_Green;
					Light_3.GetComponent<MeshFilter>().mesh=Light_Green;

				// Initiate_Call makes the race start fire once, although this range stays true for
				// a whole second of frames.
				if(!Initiate_Call)
				{
					Initiate_Call=true;
					Global_Script.Initiate_Race();
				}

			}

			else if(T >= Light_4_Time+1)
			{

				Signal_Dir=1;
				// Stopping the count freezes T past the last threshold, so this branch keeps
				// matching each frame and only the rise continues.
				Allow_Count=false;

			}



			if(Signal_Dir==0) //down
			{
					
					Signal_Pos=Light_Obj.localPosition;
					// Each frame moves a fraction of the remaining gap, so the rig slows as it
					// nears Down_Pos.
					Signal_Pos.y=Mathf.Lerp(Signal_Pos.y,Down_Pos,Time.deltaTime*1.5f);
					Light_Obj.localPosition=Signal_Pos;
			}
			else if(Signal_Dir==1) //up
			{
					
					Signal_Pos=Light_Obj.localPosition;
					Signal_Pos.y=Mathf.Lerp(Signal_Pos.y,Up_Pos,Time.deltaTime);
					Light_Obj.localPosition=Signal_Pos;

					// The 0.1 margin ends the rise, because this kind of Lerp approach never
					// reaches Up_Pos exactly.
					if(Light_Obj.localPosition.y >= Up_Pos-0.1f) //disable this script when it reaches at the top
					{
						enabled=false;
					}
			}



		
	}


	public void Set_Counter()
	{	

		Invoke("Start_Count",1);

	}


	void Start_Count()
	{	

		Allow_Count=true;
		Signal_Dir=0;

	}



} //main class
