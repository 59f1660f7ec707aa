/*
 * Shows the selected bike's three ratings by putting one Data_Dots texture on each of three
 * planes, with the rating value used as the texture index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bike_Configurations : MonoBehaviour {

	public GameObject Plane_Acceleration;
	public GameObject Plane_Speed;
	public GameObject Plane_Turning;

	[HideInInspector]
	public int Selected_Bike;

	public List<Texture> Data_Dots;

	public List<int> Data_Acceleration;
	public List<int> Data_Top_Speed;
	public List<int> Data_Turning;

	int i;

	public void Set_Config_UI(){
		// Example: with Selected_Bike 2 and Data_Acceleration[2] equal to 4, the acceleration
		// plane gets Data_Dots[4].
		Plane_Acceleration.renderer.material.mainTexture = Data_Dots[Data_Acceleration[Selected_Bike]];
		Plane_Speed.renderer.material.mainTexture = Data_Dots[Data_Top_Speed[Selected_Bike]];
		Plane_Turning.renderer.material.mainTexture = Data_Dots[Data_Turning[Selected_Bike]];
	}
}
