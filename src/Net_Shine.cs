/*
 * Sweeps the texture offset left at 0.1 per second, jumping back to 0.7 after passing -0.5.
 */
using UnityEngine;

public class Net_Shine : MonoBehaviour 
{
	float x;
	void Awake () 
	{
		x=0.7f;
	}
	void OnEnable () 
	{
		x = renderer.material.mainTextureOffset.x;	
	}

	void Update () 
	{
		x -= 0.1f * Time.deltaTime;
		renderer.material.mainTextureOffset = new Vector2 (x, 0);
		if (x < -0.5f)
		{
			x = 0.7f;
		}
	}
}
