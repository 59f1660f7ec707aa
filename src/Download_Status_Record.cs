/*
 * Keeps a per-track success record for the fourteen chained downloads and restarts missing ones.
 * Download_LightMaps reports each success through Submit_Done, and the last track calls
 * Check_All_Downloads. That call checks the connection and then retries the first unrecorded
 * track. In race scenes the progress bars are restored from the same record.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public class Download_Status_Record : MonoBehaviour
{

    public List<GameObject> Download_Track_List;

    /// <summary>
    /// Indexed by Track_Index. It must hold at least 14 entries for Enable_Progress_Bars.
    /// </summary>
    public List<bool> Track_Record;

    public int Complete_Downloaded;

    // Address the retry asks first to check the connection.
    public string Connection_Check_URL = "http://www.google.com";

    bool Check_Again;

    void OnLevelWasLoaded(int level)
    {
        if (level >= 4)
        {

            Invoke("Enable_Progress_Bars", 0.5f);
        }

    }

    void Enable_Progress_Bars()
    {
        // Bars are shown only while some track is missing, and tracks already recorded start full.
        if (Complete_Downloaded < 14)
        {
            Camera.main.GetComponent<Global_Status>().Progressbar_BG.SetActive(true);
            for (int i = 0; i <= 13; i++)
            {

                Camera.main.GetComponent<Global_Status>().ProgressBars[i].gameObject.SetActive(true);

                if (Track_Record[i])
                {
                    print(i + " Track is completed");


                    Camera.main.GetComponent<Global_Status>().ProgressBars[i].localScale = new Vector3(1, 1, 1);
                }
            }
        }
    }

    public void Check_All_Downloads()
    {

        // Only the first missing track is retried here. Later tracks follow through that track's
        // Next_Track chain and the check at track 15.
        for (int i = 0; i < Track_Record.Count; i++)
        {

            if (!Track_Record[i])
            {

                Try_Download_Again(i);
                return;
            }
        }

    }

    public void Submit_Done(int Num)
    {
        // The total is recounted from scratch, so reporting the same track twice does not inflate
        // it.
        Complete_Downloaded = 0;

        Track_Record[Num] = true;

        for (int i = 0; i < Track_Record.Count; i++)
        {

            if (Track_Record[i])
            {
                Complete_Downloaded++;
            }
        }

        if (Complete_Downloaded >= 14 && Application.loadedLevel >= 4)
        {
            Camera.main.GetComponent<Global_Status>().T_Download_Status.text = "All Tracks have been downloaded successfully..";
        }


    }

    void Try_Download_Again(int Index)
    {
        StartCoroutine(Check_Connection_And_Download(Index));
    }

    IEnumerator Check_Connection_And_Download(int Track_Index)
    {

        WWW url = new WWW(Connection_Check_URL);
        yield return url;
        if (url.error != null)
        {

            url.Dispose();
            // A failed check waits ten seconds and tries again, with no limit on attempts.
            yield return new WaitForSeconds(10f);
            Try_Download_Again(Track_Index);

        }
        else
        {

            Download_Track_List[Track_Index].GetComponent<Download_Track>().Trigger_Download();
        }
    }
}
