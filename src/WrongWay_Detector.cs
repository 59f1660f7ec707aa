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

		// The player is riding the wrong way when this yaw exceeds the bike's yaw, taken round
		// the circle, by more than 160 and less than 220 degrees: 270 - 80 and 0 - 180 both count.
		float Yaw_Difference = Mathf.Repeat (transform.eulerAngles.y - Bike_Follower.eulerAngles.y, 360);
		if (Yaw_Difference > 160) {
			if (Yaw_Difference < 220) {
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
