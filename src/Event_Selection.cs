/*
 * Lets the player pick one of five race events by clicking its tile through the UI camera. A click
 * on a recognised collider moves the glow border over that tile, shows its description, resizes
 * the detail background, saves the event number to PlayerPrefs under Selected_Event, reveals the
 * next-step hint, unlocks the Next button's collider and plays a light click sound. OnEnable
 * resets the screen to event 1, with details hidden and Next locked until a tile is clicked.
 */
using UnityEngine;

public class Event_Selection : MonoBehaviour
{

    public GameObject Glow_Border;

    /// <summary>
    /// Tile anchors; the glow border copies one anchor's position, offset by -10 on Z.
    /// </summary>
    public Transform Event_1;
    public Transform Event_2;
    public Transform Event_3;
    public Transform Event_4;
    public Transform Event_5;

    public GameObject Cam_UI;

    private Ray R;
    private RaycastHit H;

    public TextMesh Event_Details;

    public Transform Detail_BG;

    private Vector3 New_Scale;

    GameObject Sound_Light;
    public GameObject Button_Next;
    public GameObject Info_Next;

    /// <summary>
    /// Runs each time the screen is shown, before any click, so an earlier choice is cleared: the
    /// saved event falls back to 1 and Next cannot be clicked.
    /// </summary>
    void OnEnable()
    {
        
        Event_Details.gameObject.SetActive(false);

        New_Scale = Detail_BG.localScale;
        New_Scale.x = 100.0f;
        Detail_BG.localScale = New_Scale;

        PlayerPrefs.SetInt("Selected_Event", 1);

        PlayerPrefs.Save();

        Info_Next.SetActive(false);

        Button_Next.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Takes the click sound prefab from the main camera's Input_Script, so that component must be
    /// on the main camera when this wakes.
    /// </summary>
    void Awake()
    {
        Sound_Light = Camera.main.GetComponent<Input_Script>().Sound_Light;

        Event_Details.gameObject.SetActive(false);

       
        
        
    }

    void Enable_Now()
    {

        Glow_Border.SetActive(true);
        Event_Details.gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Hides only the border and the text; the saved event and the Next button state stay as they
    /// are.
    /// </summary>
    public void Disable_Details()
    {
        
        Glow_Border.SetActive(false);
        Event_Details.gameObject.SetActive(false);
        
    }

    void Update()
    {
        
        // Acts on button release, and only the nearest collider under the pointer is checked.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {

            R = Cam_UI.camera.ScreenPointToRay( Input.mousePosition );


     
            if( Physics.Raycast (R , out H))
            {

                // Collider names are matched exactly; renaming a tile object in the scene stops
                // its branch from firing.
                if( H.collider.name == "BG_Free_Run")
                {

                    Glow_Border.SetActive(true);
                    Event_Details.gameObject.SetActive(true);
                    Glow_Border.transform.position = new Vector3(Event_1.position.x , Event_1.position.y , Event_1.position.z - 10);
                    Event_Details.text = "No Rivals, No Time Restrictions, You are free as Air to ride...";

                    New_Scale = Detail_BG.localScale;
                    New_Scale.x = 100.0f;
                    Detail_BG.localScale = New_Scale;

                    PlayerPrefs.SetInt("Selected_Event", 1);

                    // Save writes the choice out at once instead of leaving it until the
                    // application quits.
                    PlayerPrefs.Save();

                    Info_Next.SetActive(true);

                    Button_Next.GetComponent<BoxCollider>().enabled = true;

                    // Each click spawns a fresh copy of the sound prefab at the main camera
                    // position.
                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);

                }
                else if (H.collider.name == "BG_Head_To_Head")
                {
                    
                    Glow_Border.SetActive(true);
                    Event_Details.gameObject.SetActive(true);
                    Glow_Border.transform.position = new Vector3(Event_2.position.x, Event_2.position.y, Event_2.position.z - 10);
                    Event_Details.text = "One Rival to defeat, try to maintain 1st position till the end..";

                    New_Scale = Detail_BG.localScale;
                    New_Scale.x = 100.0f;
                    Detail_BG.localScale = New_Scale;

                    PlayerPrefs.SetInt("Selected_Event", 2);

                    PlayerPrefs.Save();

                    Info_Next.SetActive(true);

                    Button_Next.GetComponent<BoxCollider>().enabled = true;
              

                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);

                }
                else if (H.collider.name == "BG_Cup")
                {
                    
                    Glow_Border.SetActive(true);
                    Event_Details.gameObject.SetActive(true);
                    Glow_Border.transform.position = new Vector3(Event_3.position.x, Event_3.position.y, Event_3.position.z - 10);
                    Event_Details.text = "Race agains many racers & reach 1st to the end line in final lap.";

                    New_Scale = Detail_BG.localScale;
                    // The detail background width is set per event: 100 for the first two, 110
                    // here, then 70 and 95 below.
                    New_Scale.x = 110.0f;
                    Detail_BG.localScale = New_Scale;

                    // Event numbers don't follow tile order: Cup saves 4 and Speed Lap saves 3, so
                    // code that reads Selected_Event must use these values.
                    PlayerPrefs.SetInt("Selected_Event", 4);

                    PlayerPrefs.Save();

                    Info_Next.SetActive(true);

                    Button_Next.GetComponent<BoxCollider>().enabled = true;

                 
                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);

                }
                else if (H.collider.name == "BG_Speed_Lap")
                {
                    
                    Glow_Border.SetActive(true);
                    Event_Details.gameObject.SetActive(true);
                    Glow_Border.transform.position = new Vector3(Event_4.position.x, Event_4.position.y, Event_4.position.z - 10);
                    Event_Details.text = "Beat your own time for ONE lap to win.";

                    New_Scale = Detail_BG.localScale;
                    New_Scale.x = 70.0f;
                    Detail_BG.localScale = New_Scale;

                    PlayerPrefs.SetInt("Selected_Event", 3);

                    PlayerPrefs.Save();

                    Info_Next.SetActive(true);

                    Button_Next.GetComponent<BoxCollider>().enabled = true;

              
                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                }
                else if (H.collider.name == "BG_Elimination")
                {

                    Glow_Border.SetActive(true);
                    Event_Details.gameObject.SetActive(true);
                    Glow_Border.transform.position = new Vector3(Event_5.position.x, Event_5.position.y, Event_5.position.z - 10);
                    Event_Details.text = "Every 30 seconds the last position will be eliminated...";

                    New_Scale = Detail_BG.localScale;
                    New_Scale.x = 95.0f;
                    Detail_BG.localScale = New_Scale;

                    PlayerPrefs.SetInt("Selected_Event", 5);

                    PlayerPrefs.Save();

                    Info_Next.SetActive(true);

                    Button_Next.GetComponent<BoxCollider>().enabled = true;


                    Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                }
            }
        }
    }
}
