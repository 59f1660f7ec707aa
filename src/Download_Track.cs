/*
 * Downloads one track's package bundle, the first of two bundles per track, and then hands over to
 * Download_LightMaps on the same object for the second. It reads the shared UI from OH and hides
 * it until a download begins. It stores the URL under a PlayerPrefs key for Load_Track and can
 * start itself half a second after Awake. Update shows progress as "1/2" in scene 1, or as the
 * first half of a per-track bar in scenes 4 and up. A failure skips this track's lightmaps and
 * moves on to the next track.
 */
using UnityEngine;
using System.Collections;

class Download_Track : MonoBehaviour
{

    [HideInInspector]
    public TextMesh Log;
    [HideInInspector]
    public Transform Progress_Bar;
    [HideInInspector]
    public GameObject BG;
    [HideInInspector]
    public GameObject Log_2;

    public int Track_Number;
    GameObject Progress_Bar_BG;
    WWW www;
    [HideInInspector]
    int isdone;
    [HideInInspector]
    public bool IsDownloadStarted;

    public bool Auto_Start;

    public string BundleURL = string.Empty;
    public string BundleURL_Android = string.Empty;
    public string BundleURL_iOS = string.Empty;
    public string BundleURL_Web = string.Empty;

    public BoxCollider Target_Collider;

    public Objects_Holder OH;

    public float Download_Progress;

    [HideInInspector]
    public int Track_Index;

    void Awake()
    {
        // Track_Index comes from Download_LightMaps, which must be on the same object.
        Track_Index = gameObject.GetComponent<Download_LightMaps>().Track_Index;
        Log = OH.Log;
        Log_2 = OH.Log_2;


        Progress_Bar = OH.Progress_Bar;
        Progress_Bar_BG = OH.Progress_Bar_BG;
        BG = OH.BG;

        Progress_Bar.localScale = new Vector3(0, 1, 1);
        Log.gameObject.SetActive(false);
        Progress_Bar.gameObject.SetActive(false);
        Progress_Bar_BG.SetActive(false);
        Log_2.SetActive(false);
        BG.SetActive(false);
        Progress_Bar.gameObject.SetActive(false);
        Progress_Bar_BG.SetActive(false);
        BundleURL = BundleURL_Android;

        // Load_Track reads this key back using the scene index minus 3, so track N is played in
        // scene N + 3.
        string Link = "Link_Track_" + Track_Number.ToString();

        PlayerPrefs.SetString(Link, BundleURL);
        PlayerPrefs.Save();

        // Runs Auto_Start_Download 0.5 s later, and only objects with Auto_Start set begin on
        // their own.
        Invoke("Auto_Start_Download", 0.5f);

    }

    void Auto_Start_Download()
    {
        if (Auto_Start == true)
        {
            print("Autostart Detected");
            Trigger_Download();

          
            print("Platform is correct for AutoStart");

        }
    }

    public void Trigger_Download()
    {
        print("Download Request for " + gameObject.name);
        // Further requests are ignored while a download is running.
        if (!IsDownloadStarted)
		{

            if (Application.loadedLevel == 1)
            {
                Log_2.GetComponent<TextMesh>().text = "Downloading..";
                Log.gameObject.SetActive(true);
            }

            IsDownloadStarted = true;
            StartCoroutine("Start_Download");
		}
    }

    void Update()
    {
        if (isdone == 0 && IsDownloadStarted == true)
        {

            Download_Progress = www.progress * 100f;

            if (Application.loadedLevel == 1)
            {
                Log.text = "1/2 [" + ((int)(www.progress * 100)).ToString() + " %]";

                Vector3 progressbar = Progress_Bar.localScale;
                progressbar.x = www.progress;
                Progress_Bar.localScale = progressbar;
            }
            else if (Application.loadedLevel >= 4)
            {

                Camera.main.GetComponent<Global_Status>().T_Download_Status.text = "Downloading Track [ " + (Track_Index + 1).ToString()+" / 14 ]";
                // The package fills the first half of the bar, so progress 0.6 gives x = 0.3.
                Camera.main.GetComponent<Global_Status>().ProgressBars[Track_Index].localScale = new Vector3((www.progress) * 0.5f, 1, 1);


            }
        }
    }

    IEnumerator Start_Download()
    {
        if (Application.loadedLevel == 1)
        {
            Progress_Bar.gameObject.SetActive(true);
            Progress_Bar_BG.SetActive(true);
            Log_2.SetActive(true);
            BG.SetActive(true);
        }
        using (www = WWW.LoadFromCacheOrDownload(BundleURL, 1))
        {

            yield return www;
            if (www.error != null)
            {
                IsDownloadStarted = false;

                if (Application.loadedLevel == 1)
                {
                    Log_2.SetActive(false);
                    Log.text = "Download Failed..\n Go Back & try again..";
                }

                // On failure the chain jumps to Download_LightMaps.Next_Track. This track's
                // lightmaps are not fetched, and it stays unrecorded for the retry scan.
                if (gameObject.GetComponent<Download_LightMaps>().Next_Track)
                {
                    gameObject.GetComponent<Download_LightMaps>().Next_Track.Trigger_Download();
                }
                // Track 15 ends the chain: start the retry scan, as Download_LightMaps does.
                if (Track_Number == 15)
                {
                    transform.parent.GetComponent<Download_Status_Record>().Check_All_Downloads();
                }

            }
            else
            {
                // Set before the lightmap download starts, so Update stops showing this bundle and
                // Download_LightMaps takes over the display.
                isdone = 1;
                if (Application.loadedLevel == 1)
                {
                    Log_2.SetActive(false);
                    Log.text = "Package Downloaded.";
                }
                // Only a success leads on to the lightmap bundle. That component then records the
                // track and starts the next one.
                gameObject.GetComponent<Download_LightMaps>().Trigger_Download();

                www.Dispose();

            }

        }
    }
}
