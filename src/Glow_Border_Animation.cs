/*
 * Scrolls this object's material texture downward by Speed offset units per second.
 */
using UnityEngine;

public class Glow_Border_Animation : MonoBehaviour 
{
	public float Speed;
	float New_OS;
	void Update () 
	{
		New_OS -= Speed * Time.deltaTime;
		renderer.material.mainTextureOffset = new Vector2 (0, New_OS);
	}
}
