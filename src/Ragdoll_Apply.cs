using UnityEngine;

public class Ragdoll_Apply : MonoBehaviour {
	
	private Bike_Control BScript;
	
	public Transform Normal_COM;

	public GameObject Rider;

	private GameObject New_Player_Bike;

	private Global_Status GS;

	private int i;

	void Awake()
	{
		GS = Camera.main.GetComponent<Global_Status> ();
		BScript = gameObject.GetComponent<Bike_Control> ();
	}
		
	
	/// <summary>
	/// Keeps the rider attached and non-colliding until a crash.
	/// </summary>
	public void Set_Values()
	{
		Rider.rigidbody.isKinematic=true; //ragdoll off
		Rider.GetComponent<BoxCollider> ().enabled = false;
		
	}
	
	/// <summary>
	/// Detaches the rider as a physics body, throws it forward, and respawns the player bike four
	/// seconds later.
	/// </summary>
	public void Ragdoll()
	{

		Rider.rigidbody.interpolation=RigidbodyInterpolation.Interpolate;
		Rider.GetComponent<BoxCollider> ().enabled = true;
		// Without this the freed rider would collide with its own bike at once.
		Physics.IgnoreCollision(transform.collider,Rider.collider); //ignore Physics between bike body and Rider
		
		gameObject.GetComponent<Rider_Animation>().IsRagdoll=true;
		
		Rider.transform.parent = null; //get out of parent
		

		Rider.rigidbody.isKinematic=false;
		Rider.rigidbody.mass=2.5f;

		// Forward force grows with speed; at speed 50 it is 1550.
		Rider.rigidbody.AddForce(transform.forward*(1500+BScript.speed)); //add force to rider
		Rider.rigidbody.AddForce(transform.up*100); //add force to rider
		
		rigidbody.drag=0.15f;
		rigidbody.angularDrag=0.0f;
		// A heavy bike with low drag keeps rolling rather than being knocked about by the rider.
		rigidbody.mass=1000;
		rigidbody.centerOfMass=Normal_COM.localPosition;

		
		Invoke("Instantiate_New",4);
		
	}
	
	public void Instantiate_New()
	{
		GS.Set_Enable_Collision(); // setting up the values

		BScript.Cam_Head.SetActive(false); // head cam false ,

		GameObject.FindWithTag("MainCamera").camera.enabled=true; // camera main cam

		// The new bike spawns at the ground point under Player_Position and takes the rotation of
		// Player_New_Instantiate.
		New_Player_Bike = Instantiate(GS.Player_Bikes[GS.Selected_Bike],GS.Player_Position.GetComponent<Player_Position_Definer>().Get_Exact_Position(),GS.Player_New_Instantiate.transform.rotation) as GameObject; // intstantiate the bike

		New_Player_Bike.SetActive(true); // active the bike 

		// Every system holding the old bike is repointed to the new one before the old objects are
		// destroyed.
		GS.Player_Bike = New_Player_Bike;// player bike

		GS.GetComponent<Replay_Manager_Player>().Assign_Values();

		// Slot 0 of the racer list is always the player bike.
		GS.Racers_Bikes[0]=New_Player_Bike; // bike 0 is player bike

		
		if(GS.Sound_Status)
			GS.Player_Bike.audio.Play();
		else
			GS.Player_Bike.audio.mute=true;



		GS.Mini_Map_Cam.GetComponent<Follow_Rider_Bike>().target=New_Player_Bike.transform; 
		
		GameObject.Find("MiniMap").GetComponent<Mini_Map>().Bike_Player=New_Player_Bike;
		
		GS.Camera_Parent.GetComponent<Follow_Rider_Bike>().target=New_Player_Bike.GetComponent<Bike_Control>().Look_Obj.transform;
		
		GS.Player_New_Instantiate.GetComponent<SplineAnimatorClosestPoint>().target= New_Player_Bike.transform; 

		Destroy(Rider); // rider
		
	// Destroys the old bike object this script is on, so nothing here may run afterwards.
	Destroy(gameObject); //this	manager not bike body
		
		AdMobAndroid.destroyBanner();
	}
}
