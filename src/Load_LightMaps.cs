/*
 * Fetches a track's lightmap bundle when a race scene loads and places its textures into the
 * scene's lightmap settings. Load_Track calls Trigger_Download once its package is in place. The
 * URL comes from the PlayerPrefs key that Download_LightMaps stored. On both error and success the
 * coroutine calls Global_Status.Next_Step, so the race goes on with or without these lightmaps.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Collections;
class Load_LightMaps : MonoBehaviour
{

    [HideInInspector]
    public string BundleURL;
    [HideInInspector]
    public List<Texture2D> LM;
    int i;
    WWW www;
    int LM_Length;
    bool IsGettingLM;
    int Track_Number;
    bool Done;

    bool IsStarted;
    void Awake()
    {
        IsStarted = false;
        Done = false;
        // Scene 4 maps to track 1, so the key read is "Link_LM_1".
        Track_Number = Application.loadedLevel - 3;
        string Link = "Link_LM_" + Track_Number.ToString();

        BundleURL = PlayerPrefs.GetString(Link);


        IsGettingLM = true;
        LM = new List<Texture2D>();

        Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Please Wait... Loading Track...";
    }

    void Update()
    {

        if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            // Progress text appears only on web player platforms.
            if (!Done && IsStarted)
            {
                Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Downloading.. 2/2 [" + ((int)(www.progress * 100)).ToString() + " %]";
            }
        }
    }
    public void Trigger_Download()
    {
        StartCoroutine("Start_Download");
    }
    IEnumerator Start_Download()
    {

        IsStarted = true;

        using (www = WWW.LoadFromCacheOrDownload(BundleURL, 1))
        {
            yield return www;
            Done = true;
            // On error the scene keeps its own lightmaps and the race goes on.
            if (www.error != null)
            {
                Camera.main.GetComponent<Global_Status>().Next_Step();
            }
            else
            {


                LM_Length = 0;
                i = 0;
                // Counts consecutive textures named LightmapFar-0, LightmapFar-1 and so on,
                // stopping at the first gap. If 0 to 2 exist, LM_Length is 3.
                while (IsGettingLM == true)
                {


                    string LM_Name = "LightmapFar-" + i.ToString(); ;

                    if (www.assetBundle.Contains(LM_Name))
                    {
                        LM_Length++;
                    }
                    else
                    {
                        IsGettingLM = false;
                    }




                    i += 1;
                }
                // Single mode uses only the far lightmap, which is the one set below.
                LightmapSettings.lightmapsMode = LightmapsMode.Single;
                // Entries overwrite the scene's existing array at the same indices. That array
                // must already hold LM_Length entries, or the write throws.
                LightmapData[] lmDataSet = LightmapSettings.lightmaps;
                for (i = 0; i < LM_Length; i++)
                {
                    string LM_Name = "LightmapFar-" + i.ToString(); ;

                    LM.Add(www.assetBundle.Load(LM_Name) as Texture2D);
                    LightmapData lmData = new LightmapData();
                    lmData.lightmapFar = LM[i];
                    lmDataSet[i] = lmData;
                    lmData = null;

                    Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Please Wait... Preparing Track...";
                }
                LightmapSettings.lightmaps = lmDataSet;

                Camera.main.GetComponent<Global_Status>().Next_Step();

                www.Dispose();

                this.enabled = false;

            }

        }
    }
}
