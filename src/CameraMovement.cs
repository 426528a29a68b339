/*
 * Pans and zooms the main camera through static methods that share static state. Clicked records
 * where a drag starts, Update then calls Dragged each frame while isDragging is set, and
 * StoppedClicking ends the drag. Zooming goes to the PerfectPixelWithZoom component found in
 * Start. Both pan paths scale by the orthographic size, clamp x and y to the map's size and keep z
 * at -10.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CameraMovement : MonoBehaviour
{

    public static float moveSpeed = 3;

    public static bool isDragging = false;
    private static PerfectPixelWithZoom ppwz;
    private static Vector2 clickPosition;
    private static Vector2 cameraPosition;

    private void Start()
    {
        Application.runInBackground = true;
        ppwz = GetComponent<PerfectPixelWithZoom>();
    }

    private void Update()
    {
        if (isDragging)
        {
            Dragged();
        }
    }

    public static void ZoomIn()
    {
        ppwz.ZoomIn();
    }

    public static void ZoomOut()
    {
        ppwz.ZoomOut();
    }

    public static void Clicked()
    {
        clickPosition = Camera.main.ScreenToViewportPoint(Mouse.current.position.ReadValue());
        cameraPosition = new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y);
        isDragging = true;
    }

    public static void StoppedClicking()
    {
        isDragging = false;
    }

    /// <summary>
    /// Offsets from the stored start point, not from the last frame. Example: viewport x going from
    /// 0.6 to 0.5 at size 5 moves the camera 0.1 * 3 * 5 = 1.5 units right.
    /// </summary>
    public static void Dragged()
    {
        Vector2 currentPosition = Camera.main.ScreenToViewportPoint(Mouse.current.position.ReadValue());

        float cameraZoom = Camera.main.orthographicSize;
        Vector2 moveAmount = new Vector2((clickPosition.x - currentPosition.x) * moveSpeed * cameraZoom, ((clickPosition.y - currentPosition.y) * moveSpeed) * 0.8f * cameraZoom);
        Camera.main.transform.position = new Vector3(Mathf.Clamp(cameraPosition.x + moveAmount.x, 0, GridManager.mapLayout.GetLength(0)), Mathf.Clamp(cameraPosition.y + moveAmount.y, 0, GridManager.mapLayout.GetLength(1)), -10);
    }

    public static void MoveCameraByVector(Vector2 movement)
    {
        // Rereads the camera on each call, so movement adds up frame by frame, and it overwrites
        // the start point that Dragged offsets from.
        cameraPosition = Camera.main.transform.position;

        float cameraZoom = Camera.main.orthographicSize;
        Vector2 moveAmount = new Vector2((movement.x * moveSpeed * cameraZoom), (movement.y * moveSpeed * cameraZoom));
        Camera.main.transform.position = new Vector3(Mathf.Clamp(cameraPosition.x + moveAmount.x, 0, GridManager.mapLayout.GetLength(0)), Mathf.Clamp(cameraPosition.y + moveAmount.y, 0, GridManager.mapLayout.GetLength(1)), -10);
    }
}
