/*
 * Blinks JE_Plane between Tex_1 and Tex_2, swapping textures every Blink_Sec seconds.
 */
using UnityEngine;

public class JE_Logo_Animate : MonoBehaviour
{
	public Texture Tex_1;
	public Texture Tex_2;
	public float Blink_Sec;

	public GameObject JE_Plane;
	public GameObject JE_Text;

	float T;
	int Tex_Num;

	void Start ()
	{
		JE_Plane.renderer.material.mainTexture=Tex_1;
		T=0;
		Tex_Num=0;
	}
	
	void Update ()
	{
		// T resets to 0 rather than subtracting Blink_Sec, so each frame's overshoot is dropped
		// and every interval lasts at least Blink_Sec.
		T+=Time.deltaTime;
		if(T>=Blink_Sec)
		{
			T=0;
			if(Tex_Num==0)
			{
				Tex_Num=1;
				JE_Plane.renderer.material.mainTexture=Tex_2;
			}
			else
			{
				Tex_Num=0;
				JE_Plane.renderer.material.mainTexture=Tex_1;
			}
		}
	}
}
