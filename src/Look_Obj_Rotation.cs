/*
 * Spins the object steadily about its vertical axis once Start_Smooth_Rotate is called, flattening
 * any x and z tilt.
 */
using UnityEngine;

/// <summary>
/// Rotate Zoom Score Text Object
/// </summary>

public class Look_Obj_Rotation : MonoBehaviour
{

    [HideInInspector]
    public bool Start_Rotate;

    float speed = 10f;

    void Awake()
    {
        Start_Rotate = false;
    }

    public void Start_Smooth_Rotate()
    {
        Start_Rotate = true;
    }

    void Update()
    {
        if (Start_Rotate)
        {
            Vector3 TempRotate = transform.eulerAngles;

            // Scaling by frame time gives 10 degrees per second whatever the frame rate.
            TempRotate.y += speed*Time.deltaTime;
            TempRotate.x = 0f;
            TempRotate.z = 0f;

            transform.eulerAngles = TempRotate;
        }
    }
}
