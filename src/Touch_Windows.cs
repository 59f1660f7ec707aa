using UnityEngine;

public class Touch_Windows : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Loads scene index 1 right away, so this object only serves as a start-up redirect.
		Application.LoadLevel(1);
	}
}
