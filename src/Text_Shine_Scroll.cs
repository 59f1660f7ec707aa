using UnityEngine;

/// <summary>
/// Scrolls Target_Object's texture sideways at Shine_Speed units per second so a shine strip sweeps
/// across it.
/// </summary>
public class Text_Shine_Scroll : MonoBehaviour {

    public float Shine_Speed;

    public GameObject Target_Object;

    private float TO;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The offset is read back every frame and grows with no upper bound; a wrapping texture
        // repeats the sweep.
        TO = Target_Object.renderer.material.mainTextureOffset.x;

        TO += Shine_Speed * Time.deltaTime;

        // Y is set to 0 on every frame, so any vertical offset on the material is discarded.
        Target_Object.renderer.material.mainTextureOffset = new Vector2(TO, 0);
	}
}
