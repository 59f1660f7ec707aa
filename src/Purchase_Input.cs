using UnityEngine;

public class Purchase_Input : MonoBehaviour {

	private Ray R;
	private RaycastHit H;
	public Camera Cam_UI;

	public GameObject Tips_Parent;
	public GameObject Please_Wait;

	public BoxCollider Button_Purchase;
	public BoxCollider Button_Restore;

	private int i;

	private Purchase_Result PR;
 
	void Awake()
	{
			// Hides the wait indicator, then this panel deactivates itself so it starts hidden
			// until something enables it.
			Please_Wait.SetActive(false);

			gameObject.SetActive(false);

	}

	/// <summary>
	/// Tips are hidden while this panel shows and restored when it closes.
	/// </summary>
	void OnEnable()
	{
		Tips_Parent.SetActive(false);
	}
	void OnDisable()
	{
		Tips_Parent.SetActive(true);
	}


	



}
