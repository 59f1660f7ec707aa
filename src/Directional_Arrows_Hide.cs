/*
 * Fades the plane tagged Directional_Plane toward Col_Trans after the player's bike enters this
 * trigger, then disables itself. If the saved Directional_Status is 0, the plane is hidden at
 * Start and nothing fades.
 */
using UnityEngine;

public class Directional_Arrows_Hide : MonoBehaviour {

	GameObject Directional_Plane;
	bool Allow;

	public Color Col_Trans;
	Color Current_Color;

	bool Allow_Arrow;
	// Use this for initialization
	void Awake () {
		Directional_Plane = GameObject.FindWithTag("Directional_Plane");
		Allow = false;
	}

	void OnTriggerEnter(Collider C){
		if(C.collider.tag=="Player_Bike" && Allow_Arrow){
			Allow = true;
		}
	}

	void Start(){
		if(PlayerPrefs.GetInt("Directional_Status",1)==0){
			Directional_Plane.SetActive(false);
			Allow_Arrow = false;
			enabled=false;
		} else {
			Allow_Arrow = true;
		}
	}
	
	void Update () {
		if(Allow){
			Current_Color = Directional_Plane.renderer.material.color;
			// Each frame covers 8*deltaTime of the remaining gap, so the fade slows as it nears
			// Col_Trans.
			Current_Color = Color.Lerp (Current_Color,Col_Trans, Time.deltaTime*8);
			Directional_Plane.renderer.material.color = Current_Color;

			if(Current_Color == Col_Trans){
				Allow = false;
				enabled=false;
			}
		}
	}
}
