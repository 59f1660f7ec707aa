using UnityEngine;

[ExecuteInEditMode]
public class Set_Pos_In_Editor : MonoBehaviour {

	Vector3 Best_Position;
	// Use this for initialization
	void Start () {
		Best_Position = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the height saved by Ray_Test under the same "Path_" key; if the key is missing,
		// the object keeps its own height.
		Best_Position.y = PlayerPrefs.GetFloat("Path_"+ gameObject.name, Best_Position.y);
		transform.localPosition = Best_Position;
		// The key is deleted after being applied once, so a second run leaves the height as it is.
		if(transform.localPosition.y == Best_Position.y){
			print (gameObject.name + " - is Set to correct position.");
			PlayerPrefs.DeleteKey("Path_"+ gameObject.name);
			this.enabled = false;
		}
	}
}
