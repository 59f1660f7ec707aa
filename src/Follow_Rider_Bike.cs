using UnityEngine;

public class Follow_Rider_Bike : MonoBehaviour {
    
// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance ;
	// the height we want the camera to be above the target
	public float height ;

	public float heightDamping ;
	public float rotationDamping ;
	// How Agressively the camera pans at high speeds : Distance * Factor 
	public float Distance_Factor = 1.2f;
	
	public GameObject Bike;
	private float Speed;
	
	[HideInInspector]
	public Bike_Control BScript;
	
	private float Default_Distance;
	
	private float RM;
	
	public float Max_Distance;
	
	// Factor : how agressively we move to max pos
	private float Accel_Factor;
	private int Max_Speed;
	private float Usable_Speed;
	
	// Used to Determine if its rear cam
	public bool IsMiniMap;

	
	// Use this for initialization	
	void Start () {
		
		target = Camera.main.GetComponent<Global_Status>().Player_Bike.GetComponent<Bike_Control>().Look_Obj;
		
		Bike = Camera.main.GetComponent<Global_Status>().Player_Bike;
		
		if(Bike){
		BScript = Bike.GetComponent<Bike_Control>();
		Default_Distance = distance;
		}
		
		// Needs Bike found at Start, since BScript is read here.
		Max_Speed = BScript.Max_Speed;
		
		
	}
	void LateUpdate () {
		
		if(!Bike){
		Bike = Camera.main.GetComponent<Global_Status>().Player_Bike;
		}
		if(!BScript){
		BScript = Bike.GetComponent<Bike_Control>();
		}
		
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
	 
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
	 
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	 
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	 
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	 
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance; 
		
		
	 
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);	 
		// Always look at the target
		transform.LookAt (target);
		
		
		
		if(!IsMiniMap){
		/// Camera Control when racing fast
		Speed = BScript.speed;
		
		// To determine the usable speed until the rider can get max speed
		if(Speed <= Max_Speed - 5){
		
		RM = Bike.rigidbody.velocity.magnitude;
		Usable_Speed = Speed;
		}
		// Standing still or kinematic during a respawn snaps the camera back to its default
		// distance.
		if(Speed > 0.5f && !Bike.rigidbody.isKinematic){ 
		
		if(BScript.Collider_Rear.motorTorque > 0){
		// Pull-back speeds up as body speed outgrows wheel speed; Usable_Speed of zero would make
		// this infinite.
		Accel_Factor = (RM * (RM/Usable_Speed)) * Distance_Factor;
		distance = Mathf.Lerp(distance, Max_Distance, Time.deltaTime * Accel_Factor);
		}
		else{
			
			// Off throttle the camera eases back in at a fixed rate.
			Accel_Factor = 0.7f;
			distance = Mathf.Lerp(distance, Default_Distance, Time.deltaTime * Accel_Factor);
		}
		
		}else{
			distance = Default_Distance;
		}
		}
	}
}
