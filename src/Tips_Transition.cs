/*
 * Cycles a tip text down and up on timers: Start schedules Push_Down after 3 seconds, Push_Down
 * advances the tip index and schedules Push_Up after Delay, and Push_Up sets the text and
 * schedules Push_Down after Stay_Time. Update eases the tip's local y toward the current target at
 * the current speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tips_Transition : MonoBehaviour {

    public Transform Obj_Tips;

    public List<string> Tips = new List<string>();

    public float Speed_Up;

    public float Speed_Down;

    public float Stay_Time;

    public float Delay;

    private float Pos_Down = -7f;

    /// <summary>
    /// Never assigned, so the raised position is y = 0; Current_Speed starts at 0, so nothing moves
    /// before the first Push_Down.
    /// </summary>
    private float Pos_Up;

    private float Target_Pos;

    private Vector3 New_Pos;

    private int Current_Tip;

    private float Current_Speed;

    private int Length;

	// Use this for initialization
    void Awake()
    {
        Length = Tips.Count;

        Target_Pos = Pos_Up;

        Current_Tip = 0;
    }

    void Start () 
    {
        Invoke("Push_Down", 3f);
	}
	
	// Update is called once per frame
	void Update ()
    {
        New_Pos = Obj_Tips.localPosition;

        New_Pos.y = Mathf.Lerp(New_Pos.y, Target_Pos, Current_Speed * Time.deltaTime);

        Obj_Tips.localPosition = New_Pos;
	}

    void Push_Up()
    {
        Target_Pos = Pos_Up;

        Current_Speed = Speed_Up;

        // The text is changed while the tip is hidden, as it starts back up.
        Obj_Tips.GetComponent<TextMesh>().text = Tips[Current_Tip];

        Invoke("Push_Down", Stay_Time);
    }

    void Push_Down()
    {
        Target_Pos = Pos_Down;

        Current_Speed = Speed_Down;

        Current_Tip++;

        if(Current_Tip == Length)
        {
            Current_Tip = 0;
        }

        Invoke("Push_Up", Delay);
    }
}
