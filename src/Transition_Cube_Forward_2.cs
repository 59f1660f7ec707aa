/*
 * Runs a timed menu transition of about 3.1 seconds. The five menus slide together and then off to
 * the left, and a pivot carrying two background groups turns to 90 degrees. Ten track entries then
 * slide in from the left, meet in the middle and spread back to where they stood in the scene.
 * Awake records those home positions and switches the component off, so enabling it later runs
 * OnEnable, which prepares the scene and starts a chain of Invoke calls. Each step clears the
 * previous animation flag, sets the next one and schedules the following step, while Update moves
 * whatever the current flags select. During the run the input, background fade and background
 * scroll components are off; the last step points them at the multiplayer backgrounds, turns them
 * back on and disables this component.
 */
#region

using UnityEngine;

#endregion

public class Transition_Cube_Forward_2 : MonoBehaviour
{
    #region General Variables & References

    /// <summary>
    /// Rotated about its y axis by the cube phase; both background groups are parented to it for
    /// the duration, so they turn with it.
    /// </summary>
    public Transform Pivot;
    public GameObject Object_Event_Selection;
    public GameObject Object_Track_Selection;
    public GameObject BG_Group_Event_Selection;
    public GameObject BG_Group_Multi_Player;

    /// <summary>
    /// Take over from the fade component's current planes. They first get those planes' color and
    /// texture offset, so the swap does not change what is shown.
    /// </summary>
    public GameObject BG_Multiplayer_1;
    public GameObject BG_Multiplayer_2;

    /// <summary>
    /// Moved only on x by the together and hide phases; their y and z are kept.
    /// </summary>
    public Transform Menu_1;
    public Transform Menu_2;
    public Transform Menu_3;
    public Transform Menu_4;
    public Transform Menu_5;

    /// <summary>
    /// Start each run at the off-screen x, converge on the middle marker, then return to the x they
    /// had when Awake ran.
    /// </summary>
    public Transform Track_1;
    public Transform Track_2;
    public Transform Track_3;
    public Transform Track_4;
    public Transform Track_5;
    public Transform Track_6;
    public Transform Track_7;
    public Transform Track_8;
    public Transform Track_9;
    public Transform Track_10;

    /// <summary>
    /// Multiplied by Time.deltaTime to form a Lerp fraction. For example, 5 at 60 fps gives about
    /// 0.083, so each frame covers about 8.3 percent of the gap that remains.
    /// </summary>
    public float Speed_Menus_Together;
    public float Speed_Menus_Hide;
    public float Speed_BG_Cube;
    public float Speed_Menus_Enter;
    public float Speed_Menus_Saperate;

    /// <summary>
    /// Read by Update every frame. The Invoke chain sets one phase at a time and clears it in the
    /// next step.
    /// </summary>
    bool Animate_Menus_Together;
    bool Animate_Menus_Hide;
    bool Animate_Cube_Transition;
    bool Animate_Menus_Enter;
    bool Animate_Menus_Saperate;

    /// <summary>
    /// Scratch copies shared by all the menu and track phases. Each block reloads them from the
    /// transforms before changing x, so sharing them carries nothing between phases.
    /// </summary>
    Vector3 Pos_Current_1;
    Vector3 Pos_Current_2;
    Vector3 Pos_Current_3;
    Vector3 Pos_Current_4;
    Vector3 Pos_Current_5;
    Vector3 Pos_Current_6;
    Vector3 Pos_Current_7;
    Vector3 Pos_Current_8;
    Vector3 Pos_Current_9;
    Vector3 Pos_Current_10;

    Vector3 Current_Rotation;
    /// <summary>
    /// Fixed end angle of the cube turn on y.
    /// </summary>
    float Target_Rotation = 90f;

    /// <summary>
    /// Filled from the input component's marker transforms on every start, so moving a marker in
    /// the scene moves these targets.
    /// </summary>
    float Pos_Menus_Off_Screen;
    float Pos_Menus_Together;
    float Pos_Menus_Enter;
    float Pos_Menus_Prepare;

    /// <summary>
    /// Home x of each track, taken once in Awake before any run moves the tracks.
    /// </summary>
    float Target_Track_Pos_1;
    float Target_Track_Pos_2;
    float Target_Track_Pos_3;
    float Target_Track_Pos_4;
    float Target_Track_Pos_5;
    float Target_Track_Pos_6;
    float Target_Track_Pos_7;
    float Target_Track_Pos_8;
    float Target_Track_Pos_9;
    float Target_Track_Pos_10;

    /// <summary>
    /// Sibling components found on this GameObject in Awake. Set_Necessary_Values and Post_Process
    /// switch them off and on around the transition.
    /// </summary>
    Main_Menu_BGs_Fade MBF;
    Main_Menu_BG_Scroll MBS;
    Input_Script IS;

    #endregion


    #region Text Resize Variables

    /// <summary>
    /// Incoming text, eased toward local x -50 once Icons_Enter sets Allow_Right.
    /// </summary>
    public GameObject Text_Target;

    Vector3 New_Text_Pos_2;
    bool Allow_Right;
    float Pos_Right = -50f;
    float Speed_Text_Right = 3f;

    /// <summary>
    /// Outgoing text, eased toward local x -102 from the start of each run. Allow_Left is never
    /// cleared, so it keeps easing for as long as this component is enabled.
    /// </summary>
    public GameObject Text_Current;

    Vector3 New_Text_Pos_1;
    bool Allow_Left;
    float Pos_Left = -102f;
    float Speed_Text_Left = 3f;

    #endregion

    #region Main Code

    /// <summary>
    /// Needs the three components on the same GameObject; a missing one leaves its field null, and
    /// the first start then fails when it reads it.
    /// </summary>
    void Awake()
    {
        MBF = gameObject.GetComponent<Main_Menu_BGs_Fade>();
        MBS = gameObject.GetComponent<Main_Menu_BG_Scroll>();
        IS = gameObject.GetComponent<Input_Script>();

        // Recorded here because Set_Necessary_Values moves every track off screen on each start.
        // Awake runs once, so later runs still return the tracks to the scene layout.
        Target_Track_Pos_1 = Track_1.position.x;
        Target_Track_Pos_2 = Track_2.position.x;
        Target_Track_Pos_3 = Track_3.position.x;
        Target_Track_Pos_4 = Track_4.position.x;
        Target_Track_Pos_5 = Track_5.position.x;
        Target_Track_Pos_6 = Track_6.position.x;
        Target_Track_Pos_7 = Track_7.position.x;
        Target_Track_Pos_8 = Track_8.position.x;
        Target_Track_Pos_9 = Track_9.position.x;
        Target_Track_Pos_10 = Track_10.position.x;

        // Keeps Update idle until something enables the component.
        enabled = false;
    }

    /// <summary>
    /// Lerp with a fixed fraction eases out and never lands exactly on its target. MoveTowards
    /// moves by a fixed step and stops exactly at the target.
    /// </summary>
    void Update()
    {
        // Text Resize Animation
        if (Allow_Right)
        {
            New_Text_Pos_2 = Text_Target.transform.localPosition;
            New_Text_Pos_2.x = Mathf.Lerp(New_Text_Pos_2.x, Pos_Right, Speed_Text_Right * Time.deltaTime);
            Text_Target.transform.localPosition = New_Text_Pos_2;
        }

        // Text Resize Animation
        if (Allow_Left)
        {
            New_Text_Pos_1 = Text_Current.transform.localPosition;
            New_Text_Pos_1.x = Mathf.Lerp(New_Text_Pos_1.x, Pos_Left, Speed_Text_Left * Time.deltaTime);
            Text_Current.transform.localPosition = New_Text_Pos_1;
        }

        #region All Animations

        // Menus Animations 1
        if (Animate_Menus_Together)
        {
            // Menus 1 to 5 ease on x toward the middle marker for 0.5 s.
            Pos_Current_1 = Menu_1.position;
            Pos_Current_2 = Menu_2.position;
            Pos_Current_3 = Menu_3.position;
            Pos_Current_4 = Menu_4.position;
            Pos_Current_5 = Menu_5.position;

            Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);

            Menu_1.position = Pos_Current_1;
            Menu_2.position = Pos_Current_2;
            Menu_3.position = Pos_Current_3;
            Menu_4.position = Pos_Current_4;
            Menu_5.position = Pos_Current_5;
        }


        // Menus Animations 2
        if (Animate_Menus_Hide)
        {
            Pos_Current_1 = Menu_1.position;
            Pos_Current_2 = Menu_2.position;
            Pos_Current_3 = Menu_3.position;
            Pos_Current_4 = Menu_4.position;
            Pos_Current_5 = Menu_5.position;

            // The hide phase reuses Speed_Menus_Together for its fraction and eases the menus
            // toward the left off-screen marker.
            Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x, Pos_Menus_Off_Screen, Speed_Menus_Together*Time.deltaTime);
            Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x, Pos_Menus_Off_Screen, Speed_Menus_Together*Time.deltaTime);
            Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x, Pos_Menus_Off_Screen, Speed_Menus_Together*Time.deltaTime);
            Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x, Pos_Menus_Off_Screen, Speed_Menus_Together*Time.deltaTime);
            Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x, Pos_Menus_Off_Screen, Speed_Menus_Together*Time.deltaTime);

            Menu_1.position = Pos_Current_1;
            Menu_2.position = Pos_Current_2;
            Menu_3.position = Pos_Current_3;
            Menu_4.position = Pos_Current_4;
            Menu_5.position = Pos_Current_5;
        }

        // Cube BG Transition
        if (Animate_Cube_Transition)
        {
            // With Speed_BG_Cube at 2, the step is 120 degrees a second, so a 90 degree turn
            // finishes in 0.75 s, inside the 0.8 s the phase lasts. The step works on plain
            // numbers, so a start above 90 turns down toward 90.
            Current_Rotation = Pivot.eulerAngles;
            // Speed_BG_Cube is in degrees a frame at the game's 60 fps, scaled by the frame's time
            // so the turn takes as long at lower frame rates. eulerAngles reads back in the 0 to
            // 360 range, which is why the target is a plain 90.
            Current_Rotation.y = Mathf.MoveTowards(Current_Rotation.y, Target_Rotation, Speed_BG_Cube * 60 * Time.deltaTime);
            Pivot.eulerAngles = Current_Rotation;
        }

        // Menus Animations 3
        if (Animate_Menus_Enter)
        {
            // Tracks start at the off-screen x set by Set_Necessary_Values and converge on the
            // middle marker for 0.5 s.
            Pos_Current_1 = Track_1.position;
            Pos_Current_2 = Track_2.position;
            Pos_Current_3 = Track_3.position;
            Pos_Current_4 = Track_4.position;
            Pos_Current_5 = Track_5.position;
            Pos_Current_6 = Track_6.position;
            Pos_Current_7 = Track_7.position;
            Pos_Current_8 = Track_8.position;
            Pos_Current_9 = Track_9.position;
            Pos_Current_10 = Track_10.position;

            Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_6.x = Mathf.Lerp(Pos_Current_6.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_7.x = Mathf.Lerp(Pos_Current_7.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_8.x = Mathf.Lerp(Pos_Current_8.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_9.x = Mathf.Lerp(Pos_Current_9.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_10.x = Mathf.Lerp(Pos_Current_10.x, Pos_Menus_Enter, Speed_Menus_Enter * Time.deltaTime);

            Track_1.position = Pos_Current_1;
            Track_2.position = Pos_Current_2;
            Track_3.position = Pos_Current_3;
            Track_4.position = Pos_Current_4;
            Track_5.position = Pos_Current_5;
            Track_6.position = Pos_Current_6;
            Track_7.position = Pos_Current_7;
            Track_8.position = Pos_Current_8;
            Track_9.position = Pos_Current_9;
            Track_10.position = Pos_Current_10;
        }

        // Menus Animations 4
        if (Animate_Menus_Saperate)
        {
            Pos_Current_1 = Track_1.position;
            Pos_Current_2 = Track_2.position;
            Pos_Current_3 = Track_3.position;
            Pos_Current_4 = Track_4.position;
            Pos_Current_5 = Track_5.position;
            Pos_Current_6 = Track_6.position;
            Pos_Current_7 = Track_7.position;
            Pos_Current_8 = Track_8.position;
            Pos_Current_9 = Track_9.position;
            Pos_Current_10 = Track_10.position;

            // Spreads the tracks back to their recorded home x over 0.7 s. At Speed_Menus_Enter 5
            // and 60 fps, 42 frames leave about 2.6 percent of each gap, and the tracks stay
            // wherever they are when Post_Process clears the flag.
            Pos_Current_1.x = Mathf.Lerp(Pos_Current_1.x, Target_Track_Pos_1, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_2.x = Mathf.Lerp(Pos_Current_2.x, Target_Track_Pos_2, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_3.x = Mathf.Lerp(Pos_Current_3.x, Target_Track_Pos_3, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_4.x = Mathf.Lerp(Pos_Current_4.x, Target_Track_Pos_4, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_5.x = Mathf.Lerp(Pos_Current_5.x, Target_Track_Pos_5, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_6.x = Mathf.Lerp(Pos_Current_6.x, Target_Track_Pos_6, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_7.x = Mathf.Lerp(Pos_Current_7.x, Target_Track_Pos_7, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_8.x = Mathf.Lerp(Pos_Current_8.x, Target_Track_Pos_8, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_9.x = Mathf.Lerp(Pos_Current_9.x, Target_Track_Pos_9, Speed_Menus_Enter * Time.deltaTime);
            Pos_Current_10.x = Mathf.Lerp(Pos_Current_10.x, Target_Track_Pos_10, Speed_Menus_Enter * Time.deltaTime);

            Track_1.position = Pos_Current_1;
            Track_2.position = Pos_Current_2;
            Track_3.position = Pos_Current_3;
            Track_4.position = Pos_Current_4;
            Track_5.position = Pos_Current_5;
            Track_6.position = Pos_Current_6;
            Track_7.position = Pos_Current_7;
            Track_8.position = Pos_Current_8;
            Track_9.position = Pos_Current_9;
            Track_10.position = Pos_Current_10;
        }

        #endregion
    }

    /// <summary>
    /// Every enable restarts the whole sequence, including the reset of track positions.
    /// </summary>
    void OnEnable()
    {
        Start_Cube_Transition_Forward();
    }

    /// <summary>
    /// Also public, so a caller can rerun the sequence while the component is already enabled.
    /// </summary>
    public void Start_Cube_Transition_Forward()
    {
        // The incoming text waits for its phase again on every start.
        Allow_Right = false;
        Set_Necessary_Values();
        // Starts the chain: together at 0.1 s, hide at 0.6 s, cube at 1.1 s, tracks enter at 1.9
        // s, spread at 2.4 s and finish at 3.1 s.
        Invoke("Menus_Together", 0.1f);
    }

    void Set_Necessary_Values()
    {
        // Together and enter both use the middle marker's x.
        Pos_Menus_Off_Screen = IS.Pos_Obj_Left_Out.position.x;
        Pos_Menus_Together = IS.Pos_Obj_Middle.position.x;
        Pos_Menus_Enter = IS.Pos_Obj_Middle.position.x;

        // Puts every track at the left edge first, so the enter phase slides them in from there.
        Track_1.position = new Vector3(Pos_Menus_Off_Screen, Track_1.position.y, Track_1.position.z);
        Track_2.position = new Vector3(Pos_Menus_Off_Screen, Track_2.position.y, Track_2.position.z);
        Track_3.position = new Vector3(Pos_Menus_Off_Screen, Track_3.position.y, Track_3.position.z);
        Track_4.position = new Vector3(Pos_Menus_Off_Screen, Track_4.position.y, Track_4.position.z);
        Track_5.position = new Vector3(Pos_Menus_Off_Screen, Track_5.position.y, Track_5.position.z);
        Track_6.position = new Vector3(Pos_Menus_Off_Screen, Track_6.position.y, Track_6.position.z);
        Track_7.position = new Vector3(Pos_Menus_Off_Screen, Track_7.position.y, Track_7.position.z);
        Track_8.position = new Vector3(Pos_Menus_Off_Screen, Track_8.position.y, Track_8.position.z);
        Track_9.position = new Vector3(Pos_Menus_Off_Screen, Track_9.position.y, Track_9.position.z);
        Track_10.position = new Vector3(Pos_Menus_Off_Screen, Track_10.position.y, Track_10.position.z);

        // Switched off so the input, fade and scroll components do not act while the transition
        // runs.
        IS.enabled = false;
        MBF.enabled = false;
        MBS.enabled = false;

        // The copies must come before the reassignments below, which overwrite MBF.Plane_1 and
        // Plane_2.
        BG_Multiplayer_1.renderer.material.color = MBF.Plane_1.renderer.material.color;
        BG_Multiplayer_2.renderer.material.color = MBF.Plane_2.renderer.material.color;

        BG_Multiplayer_1.renderer.material.mainTextureOffset = new Vector2(MBF.Plane_1.renderer.material.mainTextureOffset.x,
            MBF.Plane_1.renderer.material.mainTextureOffset.y);

        BG_Multiplayer_2.renderer.material.mainTextureOffset = new Vector2(MBF.Plane_2.renderer.material.mainTextureOffset.x,
            MBF.Plane_2.renderer.material.mainTextureOffset.y);

        // From here on the scroll and fade components drive the multiplayer backgrounds instead of
        // the previous ones.
        MBS.BG_1 = BG_Multiplayer_1;
        MBS.BG_2 = BG_Multiplayer_2;

        MBF.Plane_1 = BG_Multiplayer_1;
        MBF.Plane_2 = BG_Multiplayer_2;

        Allow_Left = true;
        gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
        gameObject.GetComponent<Extra_Elements_Fade_Out>().enabled = true;
        gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
        BG_Group_Multi_Player.gameObject.SetActive(true);
        Object_Track_Selection.SetActive(true);
        // Parenting both groups to the pivot makes the cube turn carry both backgrounds.
        BG_Group_Event_Selection.transform.parent = Pivot;
        BG_Group_Multi_Player.transform.parent = Pivot;
    }

    void Menus_Together()
    {
        Animate_Menus_Together = true;
        Invoke("Menus_Off_Screen", 0.5f);
    }
    
    /// <summary>
    /// Clears the together flag first, so only one phase drives the menus in a frame.
    /// </summary>
    void Menus_Off_Screen()
    {
        Animate_Menus_Together = false;
        Animate_Menus_Hide = true;
        Invoke("Box_Transition", 0.5f);
    }
    
    /// <summary>
    /// Ends the menu phases and starts the cube turn.
    /// </summary>
    void Box_Transition()
    {
        // The back and next buttons appear as soon as the cube starts to turn.
        IS.Button_Back.SetActive(true);
        IS.Button_Next.SetActive(true);
        Animate_Menus_Hide = false;
        Animate_Cube_Transition = true;
        // The cube gets 0.8 s to reach 90 degrees. If Speed_BG_Cube is too small, the turn is cut
        // short when this flag is cleared.
        Invoke("Icons_Enter", 0.8f);
    }
    
    /// <summary>
    /// Starts the incoming text and the track entry as the cube phase ends.
    /// </summary>
    void Icons_Enter()
    {
        Allow_Right = true;
        gameObject.GetComponent<Extra_Buttons_Enter>().enabled = true;
        
        Animate_Cube_Transition = false;
        Animate_Menus_Enter = true;
        Invoke("Icons_Saperate", 0.5f);
    }
    
    /// <summary>
    /// Hands the tracks from the middle marker to their home positions.
    /// </summary>
    void Icons_Saperate()
    {
        Animate_Menus_Enter = false;
        Animate_Menus_Saperate = true;
        Invoke("Post_Process", 0.7f);
    }
    
    /// <summary>
    /// Ends the run and gives control back to the other components.
    /// </summary>
    void Post_Process()
    {
        Animate_Menus_Saperate = false;
        gameObject.GetComponent<Extra_Elements_Fade_In>().enabled = true;
        // The same component as IS, fetched again.
        gameObject.GetComponent<Input_Script>().enabled = true;
        MBF.enabled = true;
        MBS.enabled = true;
        BG_Group_Event_Selection.gameObject.SetActive(false);
        Object_Event_Selection.SetActive(false);
        // A null parent moves both groups back to the scene root, so later pivot rotations no
        // longer move them.
        BG_Group_Event_Selection.transform.parent = null;
        BG_Group_Multi_Player.transform.parent = null;
        // Cleared here at the end of the run.
        IS.IsTransition = false;
        // Stops Update. The next run needs the component to be enabled again.
        enabled = false;
    }

    #endregion

}
