/*
 * Slides an info panel down when this component is enabled and back up when its close button is
 * tapped. Update eases the panel's height toward Target_Pos every frame and checks taps. Timed
 * Invoke calls switch the main menu and its background scripts off two seconds in and back on at
 * close. Post_Process then hides the panel and disables this component.
 */
using UnityEngine;

public class Transition_Info : MonoBehaviour
{
    private float Target_Pos;
    private Ray R;
    private RaycastHit H;
    public Transform Obj_Info;
    private float Target_Speed;
    public GameObject Cam_UI;
    private float Down_Speed = 6F;
    private float Up_Speed = 8F;
    private Vector3 New_Pos;
    public BoxCollider Close_Button;
    public GameObject Icon_Info;
    public GameObject Icon_Exit;
    private GameObject Sound_Heavy;
    private bool Allow_To_Touch;

    void Awake()
    {
        Sound_Heavy = Camera.main.GetComponent<Input_Script>().Sound_Heavy;
        Close_Button.enabled = false;
        // Starts disabled; other code enables it, which runs OnEnable and begins the slide.
        enabled = false;
    }

    void OnEnable()
    {
        Obj_Info.gameObject.SetActive(true);
        Invoke("Stop_Other_Process", 2);
        Move_Info_Down();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0) && Allow_To_Touch)
        {
            R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(R, out H))
                if (H.collider.name == "Button_Close_Info")
                {
                    Allow_To_Touch = false;
                    // Cancelled so that a close within two seconds isn't followed by
                    // Stop_Other_Process switching the just-restarted menu off again.
                    CancelInvoke("Stop_Other_Process");
                    Instantiate(Sound_Heavy, Camera.main.transform.position, Quaternion.identity);
                    Send_Info_Up();
                    Start_Other_Process();
                    Invoke("Post_Process", 1);
                    gameObject.GetComponent<Extra_Buttons_Enter>().enabled = true;
                }
        }

        New_Pos = Obj_Info.position;
        // Lerp moves a fraction of the remaining gap each frame: at 60 fps going down, t = 6 ×
        // 1/60 = 0.1, so from a height of 100 the panel goes to 90, then 81, then 72.9, easing
        // toward 0.
        New_Pos.y = Mathf.Lerp(New_Pos.y, Target_Pos, Target_Speed * Time.deltaTime);
        Obj_Info.position = New_Pos;
    }

    void Stop_Other_Process()
    {
        gameObject.GetComponent<Input_Script>().enabled = false;
        gameObject.GetComponent<Main_Menu_BGs_Fade>().enabled = false;
        gameObject.GetComponent<Main_Menu_BG_Scroll>().enabled = false;
        gameObject.GetComponent<Input_Script>().Obj_Main_Menu.SetActive(false);
    }

    void Start_Other_Process()
    {
        gameObject.GetComponent<Main_Menu_BGs_Fade>().enabled = true;
        gameObject.GetComponent<Main_Menu_BG_Scroll>().enabled = true;
        gameObject.GetComponent<Input_Script>().Obj_Main_Menu.SetActive(true);
    }

    void Move_Info_Down()
    {
        Close_Button.enabled = false;
        Allow_To_Touch = true;
        Target_Pos = 0;
        Target_Speed = Down_Speed;
        gameObject.GetComponent<Extra_Buttons_Out>().enabled = true;
        // The collider stays off for 1.5 s, so the ray in Update can't hit the close button while
        // the panel is still falling.
        Invoke("Eable_Close_Button", 1.5F);
    }

    void Eable_Close_Button()
    {
        Close_Button.enabled = true;
    }

    void Send_Info_Up()
    {
        Close_Button.enabled = false;
        Target_Pos = 100;
        Target_Speed = Up_Speed;
        Icon_Exit.SetActive(true);
        Icon_Info.SetActive(true);
    }

    void Post_Process()
    {
        gameObject.GetComponent<Input_Script>().Obj_Main_Menu.SetActive(true);
        // Disabling stops Update, so the panel no longer moves once it is hidden.
        enabled = false;
        gameObject.GetComponent<Input_Script>().enabled = true;
        Camera.main.GetComponent<Input_Script>().IsTransition = false;
        Obj_Info.gameObject.SetActive(false);
    }
}
