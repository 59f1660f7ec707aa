/*
 * Runs a horizontally scrolling track picker. A press records the collider hit through the UI
 * camera and the pointer x. A release over the same collider counts as a pick if the smoothed drag
 * is under 5 pixels either way: it shows the track's detail text, moves the glow border onto that
 * track's card, sets the background width, saves the track number 1 to 15 under Selected_Track in
 * PlayerPrefs, enables Next and spawns the sound prefab. Every frame the drag eases this object's
 * world x between -300 and 0.
 */
using UnityEngine;

public class Track_Selection : MonoBehaviour {

    /// <summary>
    /// Shown only after a pick; hidden again by Awake, OnEnable and Disable_Details.
    /// </summary>
    public TextMesh Track_Detail;

    /// <summary>
    /// Its x scale is set per track, from 85 to 125, together with the detail text; the y and z
    /// scale are kept.
    /// </summary>
    public Transform Detail_BG;

    /// <summary>
    /// Detached to the scene root on every OnEnable; nothing else here touches it.
    /// </summary>
    public GameObject Text_TS;

    /// <summary>
    /// Moved onto the picked card and made its child, so it scrolls along with the card list.
    /// </summary>
    public GameObject Glow_Border;

    /// <summary>
    /// Card transforms for the fifteen selection branches in Update, matched by number: Track_n
    /// goes with the branch that stores n in Selected_Track.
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
    public Transform Track_11;
    public Transform Track_12;
    public Transform Track_13;
    public Transform Track_14;
    public Transform Track_15;

    /// <summary>
    /// Press and release rays are built from this camera with the mouse position; Physics.Raycast
    /// is given no layer mask, so the nearest collider on any layer is hit.
    /// </summary>
    public GameObject Cam_UI;

    /// <summary>
    /// Reused for both the press and the release raycast.
    /// </summary>
    private Ray R;
    private RaycastHit H;

    /// <summary>
    /// Smoothed drag amount, Begin_X minus Current_X: positive when the pointer has moved left and
    /// negative when it has moved right; it drives scrolling and also separates taps from drags.
    /// </summary>
    private float Diff;

    /// <summary>
    /// Scroll limits on world x. Max_Left is never set, so it stays 0 and the list travels between
    /// -300 and 0.
    /// </summary>
    private float Max_Right = -300f;
    private float Max_Left;

    /// <summary>
    /// Begin_X is the press point and is then eased toward Current_X each frame; Current_X follows
    /// the pointer only while the button is held and keeps its last value after release.
    /// </summary>
    private float Begin_X;
    private float Current_X;

    private float Cur_Speed;

    private float Target_Pos;

    /// <summary>
    /// Name of the collider under the press; a pick needs the release to hit a collider with the
    /// same name.
    /// </summary>
    private string Obj_Name;

    private Vector3 New_Scale;

    /// <summary>
    /// Prefab taken from Input_Script on the main camera; each pick creates a new instance, and
    /// nothing here destroys it.
    /// </summary>
    private GameObject Sound_Light;

    /// <summary>
    /// From each OnEnable until a pick, Next has its collider off and its info object hidden.
    /// </summary>
    public GameObject Button_Next;
    public GameObject Info_Next;

    void Awake()
    {
        // Needs Camera.main to exist and to carry Input_Script, or this throws at startup.
        Sound_Light = Camera.main.GetComponent<Input_Script>().Sound_Light;

        Track_Detail.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        Track_Detail.gameObject.SetActive(false);

        // Setting parent to null keeps Text_TS's world position but takes it out of its hierarchy,
        // so it no longer moves with its former parent.
        Text_TS.transform.parent = null;

        // Clears text left from an earlier pick; the saved Selected_Track is left unchanged.
        Track_Detail.text = "";

        Info_Next.SetActive(false);

        // Only a pick in Update turns this back on, so Next cannot be hit until a track is chosen
        // in this activation.
        Button_Next.GetComponent<BoxCollider>().enabled = false;
    }
	
	void Update ()
    {
        #region Touches
        // On the press frame GetKey below is also true, so Current_X equals Begin_X and Diff
        // starts each gesture at 0.
        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            Begin_X = Input.mousePosition.x;
            // Cleared first so that a press on empty space can never match a release name.
            Obj_Name = string.Empty;

            R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);

            if(Physics.Raycast(R, out H))
            {
                Obj_Name = H.collider.name;
            }
        }

        if (Input.GetKey(KeyCode.Mouse0))
        {
            // Tracked only while held, so after release Diff decays to 0 as Begin_X catches up.
            Current_X = Input.mousePosition.x;
        }
        #endregion

        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            // The ray is cast again at the release point; releasing over a different card or over
            // no collider selects nothing.
            R = Cam_UI.camera.ScreenPointToRay(Input.mousePosition);

            if(Physics.Raycast(R, out H))
            {
                // Diff here is last frame's value because it is recomputed after this block; at 60
                // fps, a drag from x 500 to 490 leaves Diff near 9 one frame later, so it counts
                // as a scroll, not a pick.
                if (Diff > -5f && Diff < 5f)
                {
                    #region Selection 1
                    // Each branch needs both the release hit and the press hit to be the same card
                    // name; names are compared as exact strings, so renaming a card object stops
                    // its pick from firing.
                    if (H.collider.name == "Border_Lossail" && Obj_Name == "Border_Lossail")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        // Uses the card's x and y with z reduced by 10, so the border sits at a
                        // different depth from the card.
                        Glow_Border.transform.position = new Vector3(Track_1.position.x, Track_1.position.y, Track_1.position.z - 10f);

                        Track_Detail.text = "Location : Doha, Qatar | Length : 5.380 Km / 3.375 Miles";

                        // Assigning parent keeps the world position set above, and from then on
                        // the border scrolls with Track_1.
                        Glow_Border.transform.parent = Track_1.transform;

                        New_Scale = Detail_BG.localScale;

                        // Only x is overwritten; the background's y and z scale keep their
                        // previous values.
                        New_Scale.x = 100f;

                        Detail_BG.localScale = New_Scale;

                        // Each branch stores its own number from 1 to 15; Save writes PlayerPrefs
                        // to storage at once rather than at quit.
                        PlayerPrefs.SetInt("Selected_Track", 1);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        // Spawns a new copy at the main camera on every pick, including repeat
                        // taps on the same card.
                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 2
                    else if (H.collider.name == "Border_Indiana_Polis" && Obj_Name == "Border_Indiana_Polis")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        // Track_2 must be the card whose collider this branch matches, or the
                        // border lands on a different card.
                        Glow_Border.transform.position = new Vector3(Track_2.position.x, Track_2.position.y, Track_2.position.z - 10f);

                        Track_Detail.text = "Location : Speedway In. United States | Length : 4.192 Km / 2.6 Miles";

                        Glow_Border.transform.parent = Track_2.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 120, shared with number 6; only numbers 8 and 10 use a wider 125.
                        New_Scale.x = 120f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 2);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 3
                    else if (H.collider.name == "Border_Qatar_Night" && Obj_Name == "Border_Qatar_Night")
                    {
                        // Shows the same detail text and width as number 1 but stores 3, so the
                        // two cards remain separate picks.
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_3.position.x, Track_3.position.y, Track_3.position.z - 10f);

                        Track_Detail.text = "Location : Doha, Qatar | Length : 5.380 Km / 3.375 Miles";

                        Glow_Border.transform.parent = Track_3.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 100f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 3);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 4
                    else if (H.collider.name == "Border_Hockenheim" && Obj_Name == "Border_Hockenheim")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_4.position.x, Track_4.position.y, Track_4.position.z - 10f);

                        Track_Detail.text = "Location : Hockenheim, Germany | Length : 6.79 Km / 4.22 Miles";

                        Glow_Border.transform.parent = Track_4.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 110, shared with number 7.
                        New_Scale.x = 110f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 4);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 5
                    else if (H.collider.name == "Border_Suzuka" && Obj_Name == "Border_Suzuka")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_5.position.x, Track_5.position.y, Track_5.position.z - 10f);

                        Track_Detail.text = "Location : Mie, Japan | Length : 5.869 Km / 3.641 Miles";

                        Glow_Border.transform.parent = Track_5.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 95, the only value between 90 and 100 in the set.
                        New_Scale.x = 95f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 5);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 6
                    else if (H.collider.name == "Border_Mazda" && Obj_Name == "Border_Mazda")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_6.position.x, Track_6.position.y, Track_6.position.z - 10f);

                        Track_Detail.text = "Location : California, United States | Length : 3.602 Km / 2.238 Miles";

                        Glow_Border.transform.parent = Track_6.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 120f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 6);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 7
                    else if (H.collider.name == "Border_Misano" && Obj_Name == "Border_Misano")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_7.position.x, Track_7.position.y, Track_7.position.z - 10f);

                        Track_Detail.text = "Location : Emilia-Romanga, Italy | Length : 4.180 Km / 2.597 Miles";

                        Glow_Border.transform.parent = Track_7.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 110f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 7);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 8
                    else if (H.collider.name == "Border_Kylami" && Obj_Name == "Border_Kylami")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_8.position.x, Track_8.position.y, Track_8.position.z - 10f);

                        Track_Detail.text = "Location : Johnnesburg, South Africa | Length : 4.261 Km / 2.647 Miles";

                        Glow_Border.transform.parent = Track_8.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 125, the largest value, used again by number 10.
                        New_Scale.x = 125f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 8);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 9
                    else if (H.collider.name == "Border_Brands_Hatch" && Obj_Name == "Border_Brands_Hatch")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_9.position.x, Track_9.position.y, Track_9.position.z - 10f);

                        Track_Detail.text = "Location : kent, England | Length : 4.265 Km / 2.650 Miles";

                        Glow_Border.transform.parent = Track_9.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 100f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 9);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 10
                    else if (H.collider.name == "Border_Kylami_Night" && Obj_Name == "Border_Kylami_Night")
                    {
                        // Repeats number 8's text and width 125 while storing 10.
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_10.position.x, Track_10.position.y, Track_10.position.z - 10f);

                        Track_Detail.text = "Location : Johnnesburg, South Africa | Length : 4.261 Km / 2.647 Miles";

                        Glow_Border.transform.parent = Track_10.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 125f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 10);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 11
                    else if (H.collider.name == "Border_Assen" && Obj_Name == "Border_Assen")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_11.position.x, Track_11.position.y, Track_11.position.z - 10f);

                        Track_Detail.text = "Location : Netherlands | Length : 4.545 km / 2.824 Miles";

                        Glow_Border.transform.parent = Track_11.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 100f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 11);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 12
                    else if (H.collider.name == "Border_Barcelona" && Obj_Name == "Border_Barcelona")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_12.position.x, Track_12.position.y, Track_12.position.z - 10f);

                        Track_Detail.text = "Location : Spain | Length : 4.655 km / 2.892 Miles";

                        Glow_Border.transform.parent = Track_12.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 90, also used by numbers 13 and 15.
                        New_Scale.x = 90f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 12);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 13
                    else if (H.collider.name == "Border_Jerez" && Obj_Name == "Border_Jerez")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_13.position.x, Track_13.position.y, Track_13.position.z - 10f);

                        Track_Detail.text = "Location : Spain | Length : 4.218 Km / 2.620 Miles";

                        Glow_Border.transform.parent = Track_13.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 90f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 13);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 14
                    else if (H.collider.name == "Border_Mugello" && Obj_Name == "Border_Mugello")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_14.position.x, Track_14.position.y, Track_14.position.z - 10f);

                        Track_Detail.text = "Location : Italy | Length : 5.245 Km / 3.259 Miles";

                        Glow_Border.transform.parent = Track_14.transform;

                        New_Scale = Detail_BG.localScale;

                        // Width 85, the smallest in the set.
                        New_Scale.x = 85f;

                        Detail_BG.localScale = New_Scale;

                        PlayerPrefs.SetInt("Selected_Track", 14);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion

                    #region Selection 15
                    else if (H.collider.name == "Border_Silverstone" && Obj_Name == "Border_Silverstone")
                    {
                        Track_Detail.gameObject.SetActive(true);

                        Glow_Border.SetActive(true);

                        Glow_Border.transform.position = new Vector3(Track_15.position.x, Track_15.position.y, Track_15.position.z - 10f);

                        Track_Detail.text = "Location : England | Length : 4.778 Km / 2.968 Miles";

                        Glow_Border.transform.parent = Track_15.transform;

                        New_Scale = Detail_BG.localScale;

                        New_Scale.x = 90f;

                        Detail_BG.localScale = New_Scale;

                        // 15 is the highest number stored; a tap on any collider that no branch
                        // names changes nothing.
                        PlayerPrefs.SetInt("Selected_Track", 15);

                        PlayerPrefs.Save();

                        Info_Next.SetActive(true);

                        Button_Next.GetComponent<BoxCollider>().enabled = true;

                        Instantiate(Sound_Light, Camera.main.transform.position, Quaternion.identity);
                    }
                    #endregion
                }
            }
        }

        // Moves Begin_X toward the pointer by a fraction of 5 * deltaTime per frame, about 8% at
        // 60 fps, so Diff decays while the pointer holds still: a one-frame jump from 500 to 400
        // gives Diff about 92, then 84, then 77.
        Begin_X = Mathf.Lerp(Begin_X, Current_X, 5f * Time.deltaTime);

        Diff = Begin_X - Current_X;

        // This is the world position, so Max_Right and Max_Left are world x values, not local
        // ones.
        Vector3 New_Pos = gameObject.transform.position;

        // Positive Diff (pointer moved left) slides the list toward -300, negative Diff slides it
        // toward 0, and exactly 0 leaves it in place.
        if (Diff > 0f)
        {
            if (transform.position.x > Max_Right)
            {
                Target_Pos = Max_Right;

                // Scroll rate grows with the drag: Diff 100 gives 4, so at 60 fps the list covers
                // about 6.7% of its remaining distance to -300 in that frame.
                Cur_Speed = Diff * 0.04f;

                New_Pos.x = Mathf.Lerp(New_Pos.x, Target_Pos, Cur_Speed * Time.deltaTime);
            }
            else
            {
                // Once at or beyond the limit, x is clamped there instead of easing further.
                New_Pos.x = Max_Right;
            }
        }
        else if (Diff < 0f)
        {
            if (transform.position.x < Max_Left)
            {
                Target_Pos = Max_Left;

                // Negated because Diff is negative here; the factor 0.05 makes rightward drags
                // ease a little faster than leftward ones at 0.04.
                Cur_Speed = -Diff * 0.05f;

                New_Pos.x = Mathf.Lerp(New_Pos.x, Target_Pos, Cur_Speed * Time.deltaTime);
            }
            else
            {
                // Clamped to Max_Left, which is 0, once reached.
                New_Pos.x = Max_Left;
            }
        }

        gameObject.transform.position = New_Pos;
	}

    /// <summary>
    /// Restores the first track's detail view: its text, width 100 and the border parented to
    /// Track_1, without saving Selected_Track or enabling Next. activeSelf checks only this
    /// object's own flag, not its parents'.
    /// </summary>
    void Enable_Glow_Border()
    {
        if (gameObject.activeSelf)
        {
            Track_Detail.gameObject.SetActive(true);

            // Parenting alone keeps the border's current world position, so it is not placed onto
            // Track_1 here.
            Glow_Border.transform.parent = Track_1.transform;

            New_Scale = Detail_BG.localScale;

            New_Scale.x = 100f;

            Detail_BG.localScale = New_Scale;

            Track_Detail.text = "Location : Doha, Qatar | Length : 5.380 Km / 3.375 Miles";

            Glow_Border.SetActive(true);
        }
    }

    /// <summary>
    /// Hides only the detail text and the glow border; the saved track, Info_Next and the Next
    /// button keep their state, so Next stays clickable after a pick.
    /// </summary>
    public void Disable_Details()
    {
        Track_Detail.gameObject.SetActive(false);

        Glow_Border.SetActive(false);
    }
}
