/*
 * Shared download UI references, copied in Awake by Download_Track and Download_LightMaps.
 */
using UnityEngine;


public class Objects_Holder : MonoBehaviour {

    public TextMesh Log;
    public Transform Progress_Bar;
    public GameObject BG;
    public GameObject Log_2;
    public GameObject Progress_Bar_BG;

}
