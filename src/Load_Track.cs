/*
 * Fetches the track's geometry bundle when a race scene loads. It uses the URL that Download_Track
 * stored under "Link_Track_" plus the scene index minus 3. Start runs as a coroutine at scene
 * start. On success it instantiates the bundle's main asset and hands over to Load_LightMaps for
 * the second bundle.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
class Load_Track : MonoBehaviour
{

    public string BundleURL;
    WWW www;
    int i;


    
    int Track_Number;
    bool Done;

    bool IsStarted;
    void Awake()
    {
        Done = false;
        IsStarted = false;
        Track_Number = Application.loadedLevel - 3;
		string Link = "Link_Track_" + Track_Number.ToString();
		
		BundleURL = PlayerPrefs.GetString(Link);

        Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Please Wait... Loading Track...";
    }

    void Update()
    {

        // Progress text appears only on web player and editor platforms.
        if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (!Done && IsStarted)
            {
                Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Downloading.. 1/2 [" + ((int)(www.progress * 100)).ToString() + " %]";
            }
        }
    }

    IEnumerator Start()
    {
        IsStarted = true;
        using (www = WWW.LoadFromCacheOrDownload(BundleURL, 1))
        {
            yield return www;
            Done = true;
            if (www.error != null)
            {
                // Without the track there is no race: the failure replaces the wait message.
                Camera.main.GetComponent<Global_Status>().Lap_Text.text = "Track Loading Failed..";
            }
            else
            {

                // Instantiating first means the lightmap step runs with the track already in the
                // scene.
                Instantiate(www.assetBundle.mainAsset);

                gameObject.GetComponent<Load_LightMaps>().Trigger_Download();

                www.Dispose();
                this.enabled = false;
              
            }
        }
    }
}
