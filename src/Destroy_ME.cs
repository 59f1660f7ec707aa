/*
 * Destroys its own GameObject one second after it wakes.
 */
using UnityEngine;

public class Destroy_ME : MonoBehaviour {
	
	float Destroy_Delay = 1;
	void Awake (){
		Destroy (gameObject, Destroy_Delay);
	}
}
