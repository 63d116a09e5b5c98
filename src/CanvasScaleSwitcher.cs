/*
 * At start, sets matchWidthOrHeight on each listed CanvasScaler to 0 (match width) or 1 (match
 * height) by comparing the screen aspect ratio with fitWidthRatio under the selected condition.
 */
using UnityEngine;
using UnityEngine.UI;
using Mercury.Helper;

public class CanvasScaleSwitcher : MonoBehaviour
{
    public enum CompareCondition
    {
        Equal,
        Greater,
        Lower,
    }

    public CanvasScaler[] targetCanvases;

    /// <summary>
    /// Greater and Lower include equality; Equal is an exact float comparison.
    /// </summary>
    public CompareCondition fitWidthWhen;
    public float fitWidthRatio;

    void Start()
    {
        // For example, 2048x1536 gives about 1.333; with Lower and a ratio of 1.5 the test passes,
        // so the canvases match width.
        float aspect = (float)Screen.width / (float)Screen.height;
        switch (fitWidthWhen)
        {
            case CompareCondition.Equal:
                if (aspect == fitWidthRatio)
                {
                    SetCanvasScale(0);
                }
                else
                {
                    SetCanvasScale(1);
                }
                break;
            case CompareCondition.Greater:
                if (aspect >= fitWidthRatio)
                {
                    SetCanvasScale(0);
                }
                else
                {
                    SetCanvasScale(1);
                }
                break;
            case CompareCondition.Lower:
                if (aspect <= fitWidthRatio)
                {
                    SetCanvasScale(0);
                }
                else
                {
                    SetCanvasScale(1);
                }
                break;
        }
    }

    /// <summary>
    /// Only the extremes 0 and 1 are passed; values in between would blend width and height
    /// matching.
    /// </summary>
    void SetCanvasScale(float scale)
    {
        for (int i = 0; i < targetCanvases.Length; i++)
        {
            CanvasScaler canvas = targetCanvases[i];
            canvas.matchWidthOrHeight = scale;
        }
    }
}
