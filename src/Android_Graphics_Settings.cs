/*
 * Sets quality level 2 at Awake, skipping expensive changes such as anti-aliasing.
 */
using UnityEngine;

public class Android_Graphics_Settings : MonoBehaviour {

	void Awake () {
	
		QualitySettings.SetQualityLevel (2, false);
	
	}

}
