/*
 * Runs the two-way transition between the main menu and a settings plane by chaining Invoke timers
 * that switch phase flags. Update reads those flags each frame to ease five menu items along x and
 * the plane along y. Settings_Pull_Down gathers the menus to the left, pushes them off screen and
 * drops the plane to a height of 0, then 1.8 s after the call hands input to Settings_Input.
 * Settings_Send_Up lifts the plane to 104 while the menus slide in from the right and spread back
 * to the x positions captured in Awake. After 1.8 s it restores Input_Script.
 */
using UnityEngine;

public class Transition_Settings : MonoBehaviour
{
    public GameObject Object_Settnings;
    public GameObject Object_Main_Menu;
    public Transform Menu_1;
    public Transform Menu_2;
    public Transform Menu_3;
    public Transform Menu_4;
    public Transform Menu_5;
    /// <summary>
    /// Inspector values; each is multiplied by Time.deltaTime to form the Lerp fraction, so a
    /// larger value means a faster ease.
    /// </summary>
    public float Speed_Menus_Together;
    public float Speed_Menus_Hide;
    public float Speed_Menus_Enter;
    public float Speed_Settings_Up;
    public float Speed_Settings_Down;
    public float Speed_Menus_Saperate;
    public GameObject Icon_Info;
    public GameObject Icon_Exit;
    /// <summary>
    /// Set to Speed_Settings_Down or Speed_Settings_Up by the entry points, so one Update branch
    /// drives the plane in both directions.
    /// </summary>
    private float Speed_Settings_Current;
    private Vector3 New_Pos_1;
    private Vector3 New_Pos_2;
    private Vector3 New_Pos_3;
    private Vector3 New_Pos_4;
    private Vector3 New_Pos_5;
    /// <summary>
    /// Resting x of each menu item, recorded in Awake and used as the spread-out targets when
    /// returning from settings.
    /// </summary>
    private float Target_Pos_1;
    private float Target_Pos_2;
    private float Target_Pos_3;
    private float Target_Pos_4;
    private float Target_Pos_5;
    /// <summary>
    /// Gather, exit and entry targets, read from Input_Script's marker transforms each time an
    /// entry point runs rather than cached in Awake.
    /// </summary>
    private float Pos_Menus_Off_Screen;
    private float Pos_Menus_Together;
    private float Pos_Menus_Enter;
    private Vector3 Current_Pos;
    private float Target_Pos;
    private float Speed;
    /// <summary>
    /// Phase flags; Update runs every branch whose flag is set, so each timer that starts a menu
    /// phase clears the previous one to keep two branches from pulling the same menus toward
    /// different targets.
    /// </summary>
    private bool Animate_Menus_Together;
    private bool Animate_Menus_Hide;
    private bool Animate_Menus_Enter;
    private bool Animate_Settings_Plane;
    private bool Animate_Menus_Saperate;
    private Input_Script IS;

    void Awake()
    {
       
        IS = gameObject.GetComponent<Input_Script>();
      
        // Must run before any transition moves the menus, since these values become the targets of
        // the separate phase.
        Target_Pos_1 = Menu_1.position.x;
        Target_Pos_2 = Menu_2.position.x;
        Target_Pos_3 = Menu_3.position.x;
        Target_Pos_4 = Menu_4.position.x;
        Target_Pos_5 = Menu_5.position.x;
        // Stays idle until Settings_Pull_Down or Settings_Send_Up enables it.
        enabled = false;
        
    }

    void Update()
    {
        if (Animate_Menus_Together)
        {
            New_Pos_1 = Menu_1.transform.position;
            New_Pos_2 = Menu_2.transform.position;
            New_Pos_3 = Menu_3.transform.position;
            New_Pos_4 = Menu_4.transform.position;
            New_Pos_5 = Menu_5.transform.position;
            
            // With Speed_Menus_Together at 10 and a 0.02 s frame, t = 0.2, so a menu 50 units from
            // the target moves 10 this frame and 8 the next; Mathf.Lerp clamps t at 1, so a very
            // slow frame snaps it onto the target.
            New_Pos_1.x = Mathf.Lerp(New_Pos_1.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            New_Pos_2.x = Mathf.Lerp(New_Pos_2.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            New_Pos_3.x = Mathf.Lerp(New_Pos_3.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            New_Pos_4.x = Mathf.Lerp(New_Pos_4.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            New_Pos_5.x = Mathf.Lerp(New_Pos_5.x, Pos_Menus_Together, Speed_Menus_Together * Time.deltaTime);
            
            Menu_1.transform.position = New_Pos_1;
            Menu_2.transform.position = New_Pos_2;
            Menu_3.transform.position = New_Pos_3;
            Menu_4.transform.position = New_Pos_4;
            Menu_5.transform.position = New_Pos_5;
           
            
        }
        if (Animate_Menus_Hide)
        {
            New_Pos_1 = Menu_1.transform.position;
            New_Pos_2  = Menu_2.transform.position;
            New_Pos_3  = Menu_3.transform.position;
            New_Pos_4  = Menu_4.transform.position;
            New_Pos_5  = Menu_5.transform.position;
           
            // Active only for the 0.5 s between Menu_Off_Screen and Animate_Settings_Obj; after
            // that the menus stay wherever the ease left them.
            New_Pos_1.x = Mathf.Lerp(New_Pos_1.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
            New_Pos_2.x = Mathf.Lerp(New_Pos_2.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
            New_Pos_3.x = Mathf.Lerp(New_Pos_3.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
            New_Pos_4.x = Mathf.Lerp(New_Pos_4.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
            New_Pos_5.x = Mathf.Lerp(New_Pos_5.x, Pos_Menus_Off_Screen, Speed_Menus_Together * Time.deltaTime);
            
            Menu_1.transform.position = New_Pos_1;
            Menu_2.transform.position = New_Pos_2;
            Menu_3.transform.position = New_Pos_3;
            Menu_4.transform.position = New_Pos_4;
            Menu_5.transform.position = New_Pos_5;
       
        }
        // Target_Pos and Speed_Settings_Current are set by the public entry points, so this branch
        // moves the plane either down to 0 or up to 104.
        if (Animate_Settings_Plane)
        {
            Current_Pos = Object_Settnings.transform.position;
            Current_Pos.y = Mathf.Lerp(Current_Pos.y, Target_Pos, Speed_Settings_Current * Time.deltaTime);
            Object_Settnings.transform.position = Current_Pos;
        }
        if (Animate_Menus_Enter)
        {
            New_Pos_1 = Menu_1.transform.position;
            New_Pos_2 = Menu_2.transform.position;
            New_Pos_3 = Menu_3.transform.position;
            New_Pos_4 = Menu_4.transform.position;
            New_Pos_5 = Menu_5.transform.position;
            
            New_Pos_1.x = Mathf.Lerp(New_Pos_1.x, Pos_Menus_Enter, Speed_Menus_Together * Time.deltaTime);
            New_Pos_2.x = Mathf.Lerp(New_Pos_2.x, Pos_Menus_Enter, Speed_Menus_Together * Time.deltaTime);
            New_Pos_3.x = Mathf.Lerp(New_Pos_3.x, Pos_Menus_Enter, Speed_Menus_Together * Time.deltaTime);
            New_Pos_4.x = Mathf.Lerp(New_Pos_4.x, Pos_Menus_Enter, Speed_Menus_Together * Time.deltaTime);
            New_Pos_5.x = Mathf.Lerp(New_Pos_5.x, Pos_Menus_Enter, Speed_Menus_Together * Time.deltaTime);
            
            Menu_1.transform.position = New_Pos_1;
            Menu_2.transform.position = New_Pos_2;
            Menu_3.transform.position = New_Pos_3;
            Menu_4.transform.position = New_Pos_4;
            Menu_5.transform.position = New_Pos_5;
        }
        // Spreads each menu back to its own Awake x, the only phase in which the five items have
        // different targets.
        if (Animate_Menus_Saperate)
        {
            New_Pos_1 = Menu_1.transform.position;
            New_Pos_2 = Menu_2.transform.position;
            New_Pos_3 = Menu_3.transform.position;
            New_Pos_4 = Menu_4.transform.position;
            New_Pos_5 = Menu_5.transform.position;
            
            New_Pos_1.x = Mathf.Lerp(New_Pos_1.x, Target_Pos_1, Speed_Menus_Saperate * Time.deltaTime);
            New_Pos_2.x = Mathf.Lerp(New_Pos_2.x, Target_Pos_2, Speed_Menus_Saperate * Time.deltaTime);
            New_Pos_3.x = Mathf.Lerp(New_Pos_3.x, Target_Pos_3, Speed_Menus_Saperate * Time.deltaTime);
            New_Pos_4.x = Mathf.Lerp(New_Pos_4.x, Target_Pos_4, Speed_Menus_Saperate * Time.deltaTime);
            New_Pos_5.x = Mathf.Lerp(New_Pos_5.x, Target_Pos_5, Speed_Menus_Saperate * Time.deltaTime);
            
            Menu_1.transform.position = New_Pos_1;
            Menu_2.transform.position = New_Pos_2;
            Menu_3.transform.position = New_Pos_3;
            Menu_4.transform.position = New_Pos_4;
            Menu_5.transform.position = New_Pos_5;
           
            
        }
    }

    public void Settings_Pull_Down()
    {       
        enabled = true;
        Target_Pos = 0;
      
        Object_Settnings.SetActive(true);
        Pos_Menus_Together = IS.Pos_Obj_Left.position.x;
        Pos_Menus_Off_Screen = IS.Pos_Obj_Left_Out.position.x;
        Speed_Settings_Current = Speed_Settings_Down;
        // Blocks main-menu input for the whole round trip; After_Send_Up is where it is switched
        // back on.
        IS.enabled = false;
        gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
        Menus_Together();
        
    }

    public void Settings_Send_Up()
    {
        
        enabled = true;
        Target_Pos = 104;
        
        Object_Main_Menu.SetActive(true);
        Pos_Menus_Enter = IS.Pos_Obj_Right.position.x;
        Speed_Settings_Current = Speed_Settings_Up;
        gameObject.GetComponent<Settings_Input>().enabled = false;
        gameObject.GetComponent<Main_Menu_BG_Scroll>().enabled = true;
        gameObject.GetComponent<Main_Menu_BGs_Fade>().enabled = true;
        Icon_Info.SetActive(true);
        Icon_Exit.SetActive(true);
        gameObject.GetComponent<Extra_Buttons_Enter>().enabled = true;
       
        // Each menu is first placed at the right off-screen x, keeping its y and z, so that
        // Menus_Enter slides it in from there.
        Menu_1.transform.position = new Vector3(IS.Pos_Obj_Right_Out.position.x, Menu_1.transform.position.y, Menu_1.transform.position.z);
        Menu_2.transform.position = new Vector3(IS.Pos_Obj_Right_Out.position.x, Menu_2.transform.position.y, Menu_2.transform.position.z);
        Menu_3.transform.position = new Vector3(IS.Pos_Obj_Right_Out.position.x, Menu_3.transform.position.y, Menu_3.transform.position.z);
        Menu_4.transform.position = new Vector3(IS.Pos_Obj_Right_Out.position.x, Menu_4.transform.position.y, Menu_4.transform.position.z);
        Menu_5.transform.position = new Vector3(IS.Pos_Obj_Right_Out.position.x, Menu_5.transform.position.y, Menu_5.transform.position.z);
        // The plane starts rising at once; the menus follow 0.5 s later.
        Animate_Settings_Obj();
        Invoke("Menus_Enter", 0.5F);
      
    }

    void Menus_Together()
    {
        Animate_Menus_Together = true;
        Invoke("Menu_Off_Screen", 0.5F);
    }

    void Menu_Off_Screen()
    {
        Animate_Menus_Together = false;
        Animate_Menus_Hide = true;
        Invoke("Animate_Settings_Obj", 0.5F);
        // After_Pull_Down fires 1.8 s after Settings_Pull_Down (0.5 s plus 1.3 s), and the plane
        // starts dropping at 1.0 s.
        Invoke("After_Pull_Down", 1.3F);
    }

    void Menus_Enter()
    {
        Animate_Menus_Enter = true;
        Invoke("Menus_Saperate", 0.5F);
    }

    void Menus_Saperate()
    {
        Animate_Menus_Enter = false;
        Animate_Menus_Saperate = true;
        // This ends the send-up 1.8 s after the call: 0.5 s to Menus_Enter, 0.5 s to here, then
        // 0.8 s more.
        Invoke("After_Send_Up", 0.8F);
    }

    void Animate_Settings_Obj()
    {
        // Clearing the hide flag ends the menu movement of the pull-down; during send-up it is
        // already false.
        Animate_Menus_Hide = false;
        Animate_Settings_Plane = true;
    }

    void After_Pull_Down()
    {
        Object_Main_Menu.SetActive(false);
        gameObject.GetComponent<Main_Menu_BG_Scroll>().enabled = false;
        gameObject.GetComponent<Main_Menu_BGs_Fade>().enabled = false;
        // Settings_Input takes the settings taps until Settings_Send_Up switches it off.
        gameObject.GetComponent<Settings_Input>().enabled = true;
        // All flags are reset and the component is disabled, so the next transition starts with no
        // phase active.
        Animate_Menus_Enter = false;
        Animate_Menus_Hide = false;
        Animate_Menus_Saperate = false;
        Animate_Menus_Together = false;
        Animate_Settings_Plane = false;
        enabled = false;
    }

    void After_Send_Up()
    {
        Animate_Menus_Enter = false;
        Animate_Menus_Hide = false;
        Animate_Menus_Saperate = false;
        Animate_Menus_Together = false;
        Animate_Settings_Plane = false;
        Object_Settnings.SetActive(false);
        IS.enabled = true;
        IS.IsTransition = false;
        // Shows a 320x50 banner at the top-left once the main menu is back.
        AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopLeft);
        enabled = false;
    }
}
