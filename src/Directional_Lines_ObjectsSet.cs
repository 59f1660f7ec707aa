/*
 * After 0.1 seconds, turns off every line-colour trigger except the first, so the chain starts at
 * entry 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class Directional_Lines_ObjectsSet : MonoBehaviour {
	
	
	public List<GameObject> Chk_Points;
	
	private int i;
	
	// Use this for initialization
	void Start () {
		
		Invoke ("Disable_Chk_Points", 0.1f);
		
	}
	
	void Disable_Chk_Points (){
		// Starts at 1, so entry 0 stays enabled.
		for (i = 1; i < Chk_Points.Count; i++){
			Chk_Points[i].GetComponent<Directional_Line_Color>().enabled = false;
		}
	}
}
