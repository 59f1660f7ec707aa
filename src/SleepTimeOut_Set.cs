/*
 * Stops the screen from dimming at Start, since -1 is Unity's SleepTimeout.NeverSleep, then
 * disables itself.
 */
using UnityEngine;


public class SleepTimeOut_Set : MonoBehaviour {

	void Start ()
	{
		Screen.sleepTimeout=-1;

		enabled = false;
	}

}
