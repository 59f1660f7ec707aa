/*
 * Keeps this GameObject alive across scene loads.
 */
using UnityEngine;

public class Dont_Destroy : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
}
