/*
 * Makes the attached Camera sort transparent objects by depth along its view direction instead of
 * by distance from the camera.
 */
using UnityEngine;

public class CameraHelper2D : MonoBehaviour
{
    void Start()
    {
        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
    }
}
