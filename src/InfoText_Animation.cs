/*
 * Types a string into this object's TextMesh one character at a time. Once every character is
 * shown it enables Wrong_Way_Flash, then clears the text and disables the flash Stay_Duration
 * seconds later.
 */
using UnityEngine;

public class InfoText_Animation : MonoBehaviour {
	string T;
	float Animate_Speed;
	TextMesh TM;
	float Stay_Duration;

	string Showing_Text;
	int Index;
	int Target_Length;

	void Awake () {
		TM = gameObject.GetComponent<TextMesh>();

		gameObject.GetComponent<Wrong_Way_Flash>().enabled = false;
		TM.renderer.material.color = Color.white;
	}
	void Start () {
		TM.text = string.Empty;
	}

	public void Animate_Text(string Target_Text, float Speed, float Duration){
		T = Target_Text;
		// Speed is in characters per second: Speed 20 gives one character every 0.05 s, with the
		// first appearing 0.1 s after the call.
		Animate_Speed = 1/Speed;
		Stay_Duration = Duration;

		Showing_Text = string.Empty;
		Index = 0;
		Target_Length = T.Length;

		// Calling this again before the previous run ends replaces that run's repeat.
		CancelInvoke("Current_Animation");
		InvokeRepeating("Current_Animation", 0.1f, Animate_Speed);
	}

	void Current_Animation(){
		if(Index<Target_Length){
			Showing_Text = Showing_Text+string.Empty+T[Index];
			TM.text = Showing_Text;
			Index++;
		} else {
			CancelInvoke("Current_Animation");
			gameObject.GetComponent<Wrong_Way_Flash>().enabled = true;
			Invoke ("Blank_Text", Stay_Duration);
		}
	}
	void Blank_Text(){
		TM.text = string.Empty;
		gameObject.GetComponent<Wrong_Way_Flash>().enabled = false;
	}
}
