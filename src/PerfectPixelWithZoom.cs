using UnityEngine;

/// <summary>
/// Keeps sprites pixel-perfect: the camera shows Screen.height / (pixelsPerUnit * zoom) world
/// units, and zoom moves in whole steps between minZoom and maxZoom.
/// </summary>
public class PerfectPixelWithZoom : MonoBehaviour
{

    public float pixelsPerUnit = 32;
    public int zoom = 1;
    public int minZoom = 1;
    public int maxZoom = 4;

    private Camera cameraToZoom;


    private void Awake()
    {
        cameraToZoom = GetComponent<Camera>();
        SetCameraSize();
    }

    public void ZoomIn()
    {
        if (zoom < maxZoom)
        {
            zoom++;
            SetCameraSize();
        }
    }

    public void ZoomOut()
    {
        if (zoom > minZoom)
        {
            zoom--;
            SetCameraSize();
        }
    }

    private void SetCameraSize()
    {
        // The orthographic size is half the height that the camera shows.
        cameraToZoom.orthographicSize = Screen.height / (pixelsPerUnit * zoom * 2f);
    }

}
