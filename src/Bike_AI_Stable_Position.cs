using UnityEngine;

/// <summary>
/// Sits on an AI rider's steer director; Pos_Vect is the point its respawn rays are cast from.
/// </summary>
public class Bike_AI_Stable_Position : MonoBehaviour {
	public Transform Pos_Vect;
}
