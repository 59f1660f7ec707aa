/*
 * A trigger that sends each entering object's Track_Scale a target scale, speed and direction.
 * When Allow_Send_Data is 1, the collider's tag is read as the track number, stored in PlayerPrefs
 * under "Selected_Track", and passed to Track_Details_Show to animate the previews.
 */
using UnityEngine;

public class Track_Detector : MonoBehaviour 
{
	Track_Scale TS;
	public float Target_Scale , Scale_Speed;
	public int Scale_Direction;
	//================================

	void Start()
	{
		Application.targetFrameRate = 60;
		TDS = Track_Pivot.GetComponent<Track_Details_Show>();
	}

	float Temp;
	Track_Details_Show TDS;
	public GameObject Track_Pivot;
	public int Allow_Send_Data;
	int Selected_Track;
	//================================
	void OnTriggerEnter(Collider C)
	{
		TS = C.gameObject.GetComponent<Track_Scale>();
		TS.Target_Scale = Target_Scale;
		TS.Scale_Speed = Scale_Speed;
		TS.Scale_Direction = Scale_Direction;

		if(Allow_Send_Data == 1)
		{
			// The tag must parse as a number, such as "3". float.Parse throws otherwise, and the
			// cast truncates any fraction.
			Temp = float.Parse(C.tag);
			Selected_Track = (int)Temp;

			TDS.Selected_Track = Selected_Track;

			PlayerPrefs.SetInt("Selected_Track",Selected_Track);
			PlayerPrefs.Save();

			TDS.Animate_Pictures();
		}
	}
}
