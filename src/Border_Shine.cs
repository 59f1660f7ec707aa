/*
 * Slides one shared vertical texture offset down over every listed object at 0.06 units per
 * second, wrapping from below -0.84 back to 0.3, about every 19 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Border_Shine : MonoBehaviour {

	public List<GameObject> Objects;

	private float y;

	private int i;
	private int Length;
	

	void Awake ( ) {

		Length = Objects.Count;

		y = 0.05f;

	}

	void Update () {

		y -= 0.06f * Time.deltaTime;
		
		for( i=0 ; i<Length ; i++)
		{
		
		Objects[i].renderer.material.mainTextureOffset = new Vector2 (0 , y);

		}

		if(y < -0.84f)
		{
		
			y = 0.3f;
		
		}
	}
}
