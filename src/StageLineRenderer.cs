using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the polyline through every stage of one holder, in the holder's list order, once at
/// Start.
/// </summary>
public class StageLineRenderer : MonoBehaviour
{
    public StagesHolder holder;
    public List<Vector2> pos;

    UILineRenderer lineRenderer;

    void Start()
    {
        lineRenderer = gameObject.GetComponent<UILineRenderer>();
        pos = new List<Vector2>();

        foreach (var stage in holder.stageList)
        {
            // Each point is the stage's position in this line's own space, so the line follows the
            // list order.
            pos.Add(transform.InverseTransformPoint(stage.GetComponent<RectTransform>().position));
        }
        lineRenderer.Points = pos.ToArray();
    }

    void Update()
    {
    }
}
