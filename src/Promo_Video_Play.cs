/*
 * When this object wakes, finds the object tagged Loading_Screen and deactivates it.
 */
using UnityEngine;

public class Promo_Video_Play : MonoBehaviour 
{

	public GameObject Loading_Object;
	void Awake()
	{
		Loading_Object = GameObject.FindWithTag("Loading_Screen");
		Loading_Object.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	
	}
}
