/*
 * Pulses both arrow buttons between Button_Next's starting X scale and a scale 10 percent larger,
 * growing at Speed_Up and shrinking at Speed_Down. Button_Next's whole scale, with new X and Z, is
 * copied to Button_Previous, and Y stays as Button_Next has it.
 */
using UnityEngine;

public class Buttons_Zoom : MonoBehaviour {

	public Transform Button_Next;
	public Transform Button_Previous;
	
	private Vector3 New_Scale;
	private float Current_Scale;
	
	public float Speed_Up;
	public float Speed_Down;
	
	private float Scale_Up;
	private float Scale_Down;
	
	int dir;
	
	void Awake()
	{
	
		dir = 1;
		
		Scale_Down = Button_Next.localScale.x;
		
		Scale_Up = Scale_Down * 1.1f;
	
	}
	
	
	void Update () {
		
		New_Scale = Button_Next.localScale;
		
		Current_Scale = New_Scale.x;
		
		if (dir == 1)
		{
			
			Current_Scale = Mathf.MoveTowards(Current_Scale, Scale_Up, Speed_Up * Time.deltaTime);
			
			// MoveTowards returns the target exactly, so this check fires and dir flips, e.g. 1.0
			// grows to 1.1 and then shrinks back.
			if (Current_Scale >= Scale_Up )
			{
				dir = 0;
			}
		}
		else
		{
			
			Current_Scale = Mathf.MoveTowards(Current_Scale, Scale_Down, Speed_Down * Time.deltaTime);
			
			if (Current_Scale <= Scale_Down)
			{
				dir = 1;
			}
		}
		
		New_Scale.x = Current_Scale;
		New_Scale.z = Current_Scale;
		
		
		Button_Next.localScale = New_Scale;
		
		Button_Previous.localScale = New_Scale;
	}
}
