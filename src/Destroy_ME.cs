using UnityEngine;

public class Destroy_ME : MonoBehaviour {
	
	float F = 1;
	void Awake (){
		// Removes the object one second after it is created.
		Destroy (gameObject, F);
	}
}
