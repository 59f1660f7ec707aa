/// <summary>
/// The store's answer to a purchase or restore.
/// </summary>
public class Purchase_Result {

	// True only when the store says the unlock of all bikes is paid for.
	public bool Paid;
}
