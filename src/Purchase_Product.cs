using UnityEngine;

/// <summary>
/// Has no members; any component lookup of this type finds nothing to call.
/// </summary>
public class Purchase_Product : MonoBehaviour {	
		
}//main class
