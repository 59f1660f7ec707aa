/*
 * Shows LB_Obj only when running as an iPhone player; every other platform hides it at Awake.
 */
using UnityEngine;

public class LB_Enable : MonoBehaviour {


	public GameObject LB_Obj;
	
	
	void Awake () {
	
	if(Application.platform==RuntimePlatform.IPhonePlayer)
	{
		LB_Obj.SetActive(true);
	}
	else
	{
		LB_Obj.SetActive(false);
		}
	
	
	}
	
	
}
