/*
 * Runs the purchase panel. It starts inactive and hides the tips while it is shown. A release over
 * the purchase or restore collider shows a wait indicator and asks Purchase_Product, whose answer
 * arrives in On_Answer.
 */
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
			Please_Wait.SetActive(false);

			gameObject.SetActive(false);

	}

	void OnEnable()
	{
		Tips_Parent.SetActive(false);
	}
	void OnDisable()
	{
		Tips_Parent.SetActive(true);
	}

	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			R=Cam_UI.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(R,out H))
			{
				if(H.collider==Button_Purchase)
				{
					Please_Wait.SetActive(true);
					// Colliders are compared by reference, so the release must land on exactly the
					// assigned BoxCollider.
					GetComponent<Purchase_Product>().Purchase(On_Answer);
				}
				else if(H.collider==Button_Restore)
				{
					Please_Wait.SetActive(true);
					GetComponent<Purchase_Product>().Restore(On_Answer);
				}
			}
		}
	}

	/// <summary>
	/// Only a paid answer is kept in PR, the record Is_Paid reads; any answer closes the panel.
	/// </summary>
	void On_Answer(Purchase_Result Answer)
	{
		if(Answer.Paid)
		{
			PR=Answer;
		}
		Please_Wait.SetActive(false);
		gameObject.SetActive(false);
	}

	public bool Is_Paid()
	{
		// Returns true after any paid answer, and a later unpaid answer never clears it.
		return PR!=null;
	}


	



}
