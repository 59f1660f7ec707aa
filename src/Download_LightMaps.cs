/*
 * Downloads the lightmap bundle, the second of a track's two bundles, and passes control along a
 * chain of tracks. Download_Track on the same object supplies the shared UI, the track number and
 * the collider, and starts this component once its own package has arrived. Update shows progress
 * in the menu UI in scene 1, or in per-track bars in scenes 4 and up. On success the coroutine
 * records the track with Download_Status_Record on the parent and starts Next_Track. The URL is
 * stored in PlayerPrefs so that Load_LightMaps can fetch the same bundle when a race scene loads.
 */
using UnityEngine;
using System.Collections;

class Download_LightMaps : MonoBehaviour
{

    [HideInInspector]
    public TextMesh Log;
    [HideInInspector]
    public Transform Progress_Bar;
    [HideInInspector]
    GameObject Progressbar_BG;
    [HideInInspector]
    public GameObject BG;
    [HideInInspector]
    public GameObject Log_2;
    [HideInInspector]
    public int Track_Number;

    public string BundleURL = string.Empty;
    public string BundleURL_Android = string.Empty;
    public string BundleURL_iOS = string.Empty;
    public string BundleURL_Web = string.Empty;

    WWW www;
    /// <summary>
    /// Stays 0 until a download succeeds. Together with IsStartDownloaded it gates Update and
    /// Stop_Download, and nothing here sets it back to 0.
    /// </summary>
    int isdone;
    bool IsStartDownloaded;
    public Download_Track Next_Track;
    [HideInInspector]
    public BoxCollider Target_Collider;
    [HideInInspector]
    public Objects_Holder OH;

    public int Track_Index;

    public float Download_Progress;

    void Awake()
    {

        // OH is read from Download_Track, so that component's inspector field must be set. Both
        // Awake calls read only inspector values, so their order does not matter.
        OH = gameObject.GetComponent<Download_Track>().OH;

        Log = OH.Log;
        Log_2 = OH.Log_2;
        Progress_Bar = OH.Progress_Bar;
        Progressbar_BG = OH.Progress_Bar_BG;
        BG = OH.BG;
        Track_Number = gameObject.GetComponent<Download_Track>().Track_Number;
        Target_Collider = gameObject.GetComponent<Download_Track>().Target_Collider;
        // The Android URL is used whatever the platform.
        BundleURL = BundleURL_Android;

        // For track 3 the key is "Link_LM_3". Load_LightMaps rebuilds the same key from the scene
        // index minus 3.
        string Link = "Link_LM_" + Track_Number.ToString();
        PlayerPrefs.SetString(Link, BundleURL);
        PlayerPrefs.Save();


    }

    public void Stop_Download()
    {
        // Only a lightmap download in progress can be stopped. A finished or never-started one
        // leaves the UI as it is.
        if (isdone == 0 && IsStartDownloaded == true)
        {
            StopCoroutine("Start_Download");
            // A stopped coroutine leaves its using block unfinished, so the request is released here.
            www.Dispose();
            if (Application.loadedLevel == 1)
            {
                Progress_Bar.localScale = new Vector3(0, 1, 1);

                Log.text = string.Empty;

                Log_2.GetComponent<TextMesh>().text = "Download \n Stopped..";
            }
            IsStartDownloaded = false;
            // Clearing the flag on Download_Track lets its Trigger_Download start the whole track
            // again.
            gameObject.GetComponent<Download_Track>().IsDownloadStarted = false;
        }

    }

    public void Trigger_Download()
    {

        StartCoroutine("Start_Download");
    }

    void Update()
    {
        if (isdone == 0 && IsStartDownloaded == true)
        {

            // Progress runs from 0 to 1 and is kept as a percentage, so 0.37 gives 37.
            Download_Progress = www.progress * 100f;

            if (Application.loadedLevel == 1)
            {
                Log.text = "2/2 [" + ((int)(www.progress * 100)).ToString() + " %]";

                Vector3 progressbar = Progress_Bar.localScale;
                progressbar.x = www.progress;
                Progress_Bar.localScale = progressbar;
            }
            else if (Application.loadedLevel >= 4)
            {

                Camera.main.GetComponent<Global_Status>().T_Download_Status.text = "Downloading Track [ " + (Track_Index + 1).ToString() + "/ 14 ]";
                // The lightmap bundle fills the second half of the bar, after Download_Track's 0
                // to 0.5. For example, progress 0.4 gives x = 0.5 + 0.2 = 0.7.
                Camera.main.GetComponent<Global_Status>().ProgressBars[Track_Index].localScale = new Vector3(0.5f + (www.progress * 0.5f), 1, 1);

                print(0.5f + (www.progress * 0.5f));


            }
        }
    }

    IEnumerator Start_Download()
    {
        IsStartDownloaded = true;

        if (Application.loadedLevel == 1)
        {

            Log_2.SetActive(true);
        }
        // Version 1 lets Unity reuse a cached bundle for the same URL instead of fetching it
        // again.
        using (www = WWW.LoadFromCacheOrDownload(BundleURL, 1))
        {

            yield return www;
            if (www.error != null)
            {
                IsStartDownloaded = false;

                if (Application.loadedLevel == 1)
                {
                    Log_2.SetActive(false);
                    Log.text = "Download Failed..";
                }
                // After a failure the chain moves on to Next_Track in every scene, as after a
                // failed track package.
                if (Next_Track)
                {
                    Next_Track.Trigger_Download();
                }
                // Track 15 ends the chain, so its finish starts the scan that retries any track
                // still unrecorded.
                if (Track_Number == 15)
                {

                    transform.parent.GetComponent<Download_Status_Record>().Check_All_Downloads();
                }

                gameObject.GetComponent<Download_Track>().IsDownloadStarted = false;
            }
            else
            {

                if (Application.loadedLevel == 1)
                {
                    Log.text = "Downloaded..";

                    Target_Collider.GetComponent<BoxCollider>().enabled = false;
                    Progress_Bar.gameObject.SetActive(false);
                    Progressbar_BG.SetActive(false);
                    BG.SetActive(false);
                    Log_2.SetActive(false);
                    Log.gameObject.SetActive(false);
                }
                isdone = 1;

                // The track is recorded before the next one starts, so the record is current when
                // track 15 runs the scan.
                transform.parent.GetComponent<Download_Status_Record>().Submit_Done(Track_Index);

                if (Next_Track)
                {
                    Next_Track.Trigger_Download();
                }

                www.Dispose();

                if (Track_Number == 15)
                {

                    transform.parent.GetComponent<Download_Status_Record>().Check_All_Downloads();
                }

            }

        }
    }
}
