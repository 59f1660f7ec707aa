/*
 * Scrolls every listed object's texture offset in lockstep: a shared x starts at 1, falls 0.25 per
 * second and resets to 1 once below -1.5, so one pass takes about 10 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Texts_Shine : MonoBehaviour {

    public List<GameObject> Objects = new List<GameObject>();

    private float x;

    private int i;

    private int Length;

	// Use this for initialization
    void Awake()
    {
        x = 1f;

        Length = Objects.Count;
    }

	void Update () 
    {
        x = x + (-0.25f) * Time.deltaTime;

        for(i = 0; i < Length; i++)
        {
            Objects[i].renderer.material.mainTextureOffset = new Vector2(x,0);
        }

        if(x < -1.5f)
        {
            x = 1f;
        }
	}
}
