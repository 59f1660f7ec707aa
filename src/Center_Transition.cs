/*
 * Loads the scene at build index 1 as soon as this object wakes.
 */
using UnityEngine;

public class Center_Transition : MonoBehaviour 
{
	void Awake()
	{
		Application.LoadLevel(1);
	}
}
