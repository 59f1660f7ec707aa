using UnityEngine;

/// <summary>
/// The store's answer to a purchase or restore.
/// </summary>
public class Purchase_Result {
}
