/*
 * Returns a spawn point on the first surface below this object, or above it if nothing lies below,
 * found by raycasts from its position.
 */
using UnityEngine;

public class Player_Position_Definer : MonoBehaviour {

	[HideInInspector]
	public Vector3 New_Instantiate_Position;
	private RaycastHit H;

	public Vector3 Get_Exact_Position()
	{
		 if(Physics.Raycast(transform.position,-Vector3.up,out H))
		{
			New_Instantiate_Position=H.point;
		}
		 else if(Physics.Raycast(transform.position,Vector3.up,out H))
		{
			New_Instantiate_Position=H.point;
		}
		
		// If neither ray hits, the last stored position is returned, which is Vector3.zero on
		// first use.
		return New_Instantiate_Position;
	}



	}
