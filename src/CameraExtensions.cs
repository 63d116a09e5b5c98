/*
 * Extension methods that give an orthographic camera's visible area in world units, sized from
 * orthographicSize and the screen's aspect ratio.
 */
using UnityEngine;

public static class CameraExtensions
{
    public static Bounds OrthographicBounds(this Camera camera)
    {
        float screenAspect = (float)Screen.width / (float)Screen.height;
        // Full height is twice orthographicSize; for example size 5 on a 1920x1080 screen gives a
        // box 17.78 wide and 10 high, with zero depth, centred on the camera.
        float cameraHeight = camera.orthographicSize * 2;
        Bounds bounds = new Bounds(
            camera.transform.position,
            new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
        return bounds;
    }

    /// <summary>
    ///  Size of half camera viewport in world units (Camera.orthographicSize is half too).
    /// </summary>
    public static Vector2 Extents(this Camera camera)
    {
        if (!camera.orthographic)
        {
            Debug.LogError("Camera is not orthographic!", camera);
            return Vector2.zero;
        }

        return new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);
    }
}
