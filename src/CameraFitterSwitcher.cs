/*
 * At start, chooses FitWidth or FitHeight for each listed 2D camera fitter by comparing the
 * screen's width-to-height ratio with fitWidthRatio under the selected condition, then refits each
 * one.
 */
using UnityEngine;
using Mercury.Helper;

public class CameraFitterSwitcher : MonoBehaviour
{
    public enum CompareCondition
    {
        Equal,
        Greater,
        Lower,
    }

    public CameraFitter2D[] targetFitters;

    /// <summary>
    /// Greater means at least fitWidthRatio and Lower means at most; Equal needs an exact float
    /// match.
    /// </summary>
    public CompareCondition fitWidthWhen;
    public float fitWidthRatio;

    void Start()
    {
        // For example, a 1080x1920 screen gives 0.5625; with Greater and a ratio of 0.6 the test
        // fails, so FitHeight is used.
        float aspect = (float)Screen.width / (float)Screen.height;
        switch (fitWidthWhen)
        {
            case CompareCondition.Equal:
                if (aspect == fitWidthRatio)
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitWidth);
                }
                else
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitHeight);
                }
                break;
            case CompareCondition.Greater:
                if (aspect >= fitWidthRatio)
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitWidth);
                }
                else
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitHeight);
                }
                break;
            case CompareCondition.Lower:
                if (aspect <= fitWidthRatio)
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitWidth);
                }
                else
                {
                    SetStretchMode(CameraFitter2D.StretchMode.FitHeight);
                }
                break;
        }
    }

    void SetStretchMode(CameraFitter2D.StretchMode stretchMode)
    {
        for (int i = 0; i < targetFitters.Length; i++)
        {
            CameraFitter2D fitter = targetFitters[i];
            // Fit is called right after the mode is set so that each fitter recalculates with the
            // new mode.
            fitter.stretchMode = stretchMode;
            fitter.Fit();
        }
    }
}
