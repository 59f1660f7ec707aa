using UnityEngine;

/// <summary>
/// Locks world rotation to zero each frame, whatever the parent does.
/// </summary>
public class NO_Rotate : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.eulerAngles = new Vector3(0,0,0);
	}
}
