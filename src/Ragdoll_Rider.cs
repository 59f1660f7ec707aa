using UnityEngine;

public class Ragdoll_Rider : MonoBehaviour {

	
	void OnCollisionEnter() {

			// Only a freed ragdoll is uprighted; a kinematic rider still sits on the bike.
			if(!rigidbody.isKinematic)
			{
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0); //fix Xa and Za after first collision only , do not fix while it is not colliden or applied ragdoll	
			}
		
	}
	
	
	}
