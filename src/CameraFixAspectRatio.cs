/*
 * Sets the camera's orthographic size for two screen aspect ratios and leaves every other ratio
 * unchanged.
 */
using UnityEngine;

public class CameraFixAspectRatio : MonoBehaviour
{
    void Start()
    {
        Camera cam = GetComponent<Camera>();

        // Rounds to two decimals, so 0.5625 becomes 0.56.
        float targetaspect = Mathf.Round(cam.aspect * 100) / 100;

        if (targetaspect == 0.6f)
        {
            cam.orthographicSize = 5;
        }
        else if (targetaspect == 0.56f)
        {
            cam.orthographicSize = 4.6f;
        }
    }
}
