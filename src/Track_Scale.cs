/*
 * Eases the object's scale toward Target_Scale. Scale_Direction 1 grows it, -1 shrinks it, and 0
 * leaves it alone. Track_Detector sets all three values when the object enters one of its
 * triggers.
 */
using UnityEngine;

public class Track_Scale : MonoBehaviour 
{
	[HideInInspector]
	public float Target_Scale;
	[HideInInspector]
	public int Scale_Direction;
	[HideInInspector]
	public float Scale_Speed;
	//==============================================

	void Start()
	{
		// Scaling starts idle until a trigger sets a direction.
		Scale_Direction = 0;
	}

	void Update()
	{
		if(Scale_Direction == 1)
		{
			// Only the x component decides when to stop. Lerp approaches the target without
			// passing it, so small steps continue while x stays on the near side.
			if(transform.localScale.x<Target_Scale)
			{
				transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x,Target_Scale,Time.deltaTime*Scale_Speed),Mathf.Lerp(transform.localScale.y,Target_Scale,Time.deltaTime*Scale_Speed),Mathf.Lerp(transform.localScale.z,Target_Scale,Time.deltaTime*Scale_Speed));
			}
		}
		else if(Scale_Direction == -1)
		{
			if(transform.localScale.x>Target_Scale)
			{
				transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x,Target_Scale,Time.deltaTime*Scale_Speed),Mathf.Lerp(transform.localScale.y,Target_Scale,Time.deltaTime*Scale_Speed),Mathf.Lerp(transform.localScale.z,Target_Scale,Time.deltaTime*Scale_Speed));
			}
		}
	}
	//==============================================
}
