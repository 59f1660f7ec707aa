/*
 * Its Awake is empty, so adding this component has no effect.
 */
using UnityEngine;

public class Profile_Web_Check : MonoBehaviour {

	void Awake () {

						
						

	}
}
