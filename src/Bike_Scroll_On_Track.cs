/*
 * Scrolls the texture of every listed track mesh vertically at 0.04 units per second, so one full
 * tile passes in 25 seconds; the X offset is forced to 0 each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bike_Scroll_On_Track : MonoBehaviour {

	public List<GameObject> Track_Mesh;

	private float Speed = 0.04f;
	
	private List <float> Current_Offset;
	
	private int i;
	
	void Awake () {
	
		Current_Offset = new List<float>();
	
		for( i=0 ; i<Track_Mesh.Count ; i++)
		{
		
			// Awake adds one entry per mesh, so Update's indexing needs Track_Mesh to keep the
			// same count.
			Current_Offset.Add(Track_Mesh[i].renderer.material.mainTextureOffset.y);
		
		}
	}
	
	
	void Update () {
	
		for( i=0 ; i<Track_Mesh.Count ; i++)
		{
			Current_Offset[i] = Track_Mesh[i].renderer.material.mainTextureOffset.y;
		
			Current_Offset[i] += Speed * Time.deltaTime;

			Track_Mesh[i].renderer.material.mainTextureOffset = new Vector2(0 , Current_Offset[i]);
		}
	
	}
}
