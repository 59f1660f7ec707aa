/*
 * Loads a scene asynchronously while spinning a circle and showing the load progress as a whole
 * percentage in a TextMesh.
 */
using UnityEngine;
using System.Collections;

public class Loading_Screen : MonoBehaviour {
	public Transform Loading_Circle;
	public float Speed;
	public GameObject T; // Text Object to show loading percentage 


	public void Show_Loading_Screen(int Lvl_To_Load)
	{

	StartCoroutine (Show_Loading (Lvl_To_Load));

	}

	IEnumerator Show_Loading (int Level_To_Load)
	{
	
			AsyncOperation AO;
			AO = Application.LoadLevelAsync (Level_To_Load);
			AO.priority = 5;
		
			while (AO.progress <= 1) 
			{
				
				// The angle grows with Time.time, so a Speed of 90 turns the circle 90 degrees per
				// second, and it stands still while Time.timeScale is 0.
				Loading_Circle.eulerAngles = new Vector3 (0, 0, Speed * Time.time);
				T.GetComponent<TextMesh> ().text = ((int)(AO.progress * 100)).ToString ();
				yield return null;
			}
		
	}

	
}
