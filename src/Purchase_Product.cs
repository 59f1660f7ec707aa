using UnityEngine;

/// <summary>
/// Asks the store for the unlock of all bikes; the answer comes back as a Purchase_Result.
/// </summary>
public class Purchase_Product : MonoBehaviour {	

	const string Product_Id="full_unlock";

	public void Purchase(System.Action<Purchase_Result> On_Answer)
	{
		Store.Purchase(Product_Id,Paid => On_Answer(new Purchase_Result{Paid=Paid}));
	}

	public void Restore(System.Action<Purchase_Result> On_Answer)
	{
		Store.Restore(Product_Id,Paid => On_Answer(new Purchase_Result{Paid=Paid}));
	}
}//main class
