using UnityEngine;

public class WrongWay_Detector : MonoBehaviour {
	public Transform Target;
	public GameObject WrongWay_Image;
	Global_Status GS;
	public Transform Bike_Follower;
	private Vector3 New_Angle;

	void Awake () {
		WrongWay_Image = GameObject.Find ("Wrong_Way");
	}

	void Start () {
		GS = Camera.main.GetComponent<Global_Status> ();
		Target = Camera.main.GetComponent<Global_Status> ().Player_Bike.transform;
		WrongWay_Image.SetActive (false);
	}

	void Update () {
		// Fetches the bike again if the reference has been destroyed.
		if (!Target)
			Target = Camera.main.GetComponent<Global_Status> ().Player_Bike.transform;

		New_Angle = Bike_Follower.eulerAngles;
		New_Angle.y = Target.eulerAngles.y;
		Bike_Follower.eulerAngles = New_Angle;

		// The player is riding the wrong way only when this yaw exceeds the bike's yaw by more
		// than 160 and less than 220 degrees. For example, 270 - 80 = 190 counts. A negative
		// difference never counts, because both angles lie in 0 to 360.
		if (transform.eulerAngles.y - Bike_Follower.eulerAngles.y  > 160) {
			if (transform.eulerAngles.y - Bike_Follower.eulerAngles.y < 220) {
				GS.Wrong_Way = true;
				WrongWay_Image.SetActive (true);
			}
			else {
				GS.Wrong_Way = false;
				WrongWay_Image.SetActive (false);
			}
		}
		else {
			GS.Wrong_Way = false;
			WrongWay_Image.SetActive (false);
		}
	}
}
