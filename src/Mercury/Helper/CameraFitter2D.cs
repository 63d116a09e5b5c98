/*
 * Sizes the attached orthographic camera so a given world area fits the screen, each time Fit is
 * called.
 */
using UnityEngine;

namespace Mercury.Helper
{
    public class CameraFitter2D : MonoBehaviour
    {
        public Vector2 area;
        public CameraFitter2D.StretchMode stretchMode;

        public void Fit()
        {
            Camera camera = GetComponent<Camera>();
            if (stretchMode == StretchMode.FitWidth)
            {
                // orthographicSize is half the visible height. Example: area.x 10 at 1920x1080
                // gives 10*1080/1920/2 = 2.8125.
                camera.orthographicSize = area.x * Screen.height / Screen.width / 2f;
            }
            else
            {
                camera.orthographicSize = area.y / 2f;
            }
        }

        public enum StretchMode
        {
            FitHeight,
            FitWidth,
        }
    }
}
