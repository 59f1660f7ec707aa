/*
 * Handles clicks on the profile screen's buttons, found by a raycast from UI_Cam on mouse press.
 * Login, share, invite and logout each play the light sound and call the matching method on the
 * Profile_FB_Script attached to this object. Button_Previous enables Transition_Switch_Backward
 * and plays the heavy sound, and Button_Leaderboard opens the Social leaderboard UI with no sound.
 * The script disables itself in Awake, so it only reacts after something enables it.
 */
using UnityEngine;

public class FB_Input : MonoBehaviour
{

    private Ray R;
    private RaycastHit H;

    public GameObject UI_Cam;

    Profile_FB_Script PFS;

    GameObject Sound_Light;
    GameObject Sound_Heavy;

    void Awake()
    {

        // The sound prefabs come from the main camera's Input_Script, which must be present when
        // this wakes.
        Sound_Light = Camera.main.GetComponent<Input_Script>().Sound_Light;
        Sound_Heavy = Camera.main.GetComponent<Input_Script>().Sound_Heavy;

        PFS = gameObject.GetComponent<Profile_FB_Script>();

        this.enabled = false;
    }

    void Update()
    {

        // Fires on press rather than on release, unlike the other click handlers in this document.
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {

            R = UI_Cam.camera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(R, out H))
            {

                if (H.collider.name == "Button_Login")
                {

                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    PFS.FB_Login();
                
                }
                else if (H.collider.name == "Button_Share")
                {

                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    PFS.FB_Share();

                }
                else if (H.collider.name == "Button_Invite")
                {
                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    PFS.FB_Invite();

                }
                else if (H.collider.name == "Button_Previous")
                {

                    gameObject.GetComponent<Transition_Switch_Backward>().enabled = true;

                    Instantiate(Sound_Heavy, Camera.main.transform.position, Quaternion.identity);

                }
                else if (H.collider.name == "Button_Logout")
                {
                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    PFS.FB_Logout();

                }
                else if (H.collider.name == "Button_Leaderboard")
                {
                    Social.ShowLeaderboardUI();
                }
            }
        }

    }


}
