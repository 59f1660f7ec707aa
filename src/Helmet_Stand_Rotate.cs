/*
 * Spins this object about y at speed degrees per second, set absolutely from elapsed game time.
 */
using UnityEngine;

public class Helmet_Stand_Rotate : MonoBehaviour
{
	public int speed;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		transform.localEulerAngles=new Vector3(0,speed*Time.time,0);
	}
}
