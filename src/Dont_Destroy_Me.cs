using UnityEngine;

public class Dont_Destroy_Me : MonoBehaviour
{

	void Awake()
	{

		// Find returns an active object with this name, which can be a copy carried over from an
		// earlier scene.
		GameObject Duplicate_Check = GameObject.Find(gameObject.name);

		// If Find returned another object, that one is destroyed and this one is kept across loads instead.
		if (Duplicate_Check != gameObject)
		{
			Destroy(Duplicate_Check);
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}

	}
}
