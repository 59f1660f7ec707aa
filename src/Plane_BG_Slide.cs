/*
 * Pans the textures of every object in Objects together, moving one shared offset toward a corner
 * target at Speed_X and Speed_Y per second. The material of Objects[0] is read to tell when a
 * target has been reached. Dir then steps through a four-state cycle that picks the next corner.
 */
using UnityEngine;
using System.Collections.Generic;

public class Plane_BG_Slide : MonoBehaviour 
{
	public List<GameObject>Objects = new List<GameObject>();
	public float Speed_X = 0.01f,Speed_Y = 0.01f;
	float x,y,Max_Left = 0.15f,Max_Top = -0.16f,Max_Right = -0.20f,Max_Bottom = 0.15f;
	Material M;
	int Dir;
	float Target_X,Target_Y;
	int Length;
	int i;
	void Awake () 
	{
		// Objects needs at least one entry; this first material is the one checked for arrival at
		// each corner.
		M = Objects [0].renderer.material;
		x = 0f;
		y = 0f;
		Dir = 0;
		Target_X = Max_Left;
		Target_Y = Max_Top;
		// Length is fixed here, so objects added to the list later are never offset.
		Length = Objects.Count;
	}	
	void Update () 
	{
		x = Mathf.MoveTowards (x, Target_X, Speed_X * Time.deltaTime);
		y = Mathf.MoveTowards (y, Target_Y, Speed_Y * Time.deltaTime);	
		for(i = 0;i < Length;i++)
		{
			Objects[i].renderer.material.mainTextureOffset = new Vector2 (x, y);
		}
		// The states cycle 0, 1, 2, 3 and back to 0, one corner each.
		if (Dir == 0) 
		{
			if (M.mainTextureOffset.x >= Max_Left)
			{
				Target_X = Max_Right;
				Target_Y = Max_Top;
				Dir = 1;
			}
		} 
		else if (Dir == 1) 
		{
			if (M.mainTextureOffset.x <= Max_Right) 
			{
				Target_X = Max_Left;
				Target_Y = Max_Bottom;
				Dir = 2;
			}
		}
		else if (Dir == 2) 
		{
			if (M.mainTextureOffset.y >= Max_Bottom) 
			{
				Target_X = Max_Right;
				Target_Y = Max_Bottom;
				Dir = 3;
			}
		} 
		else if (Dir == 3) 
		{
			if (M.mainTextureOffset.x <= Max_Right) 
			{
				Target_X = Max_Left;
				Target_Y = Max_Top;
				Dir = 0;
			}
		}
	}
}
