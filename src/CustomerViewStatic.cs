using UnityEngine;

/// <summary>
/// Fixed places in rows of `column`: a row spreads from min to max on x at height yBase; each
/// further row is moved by xDelta and yDelta.
/// </summary>
public class CustomerViewStatic : CustomerView
{
    protected override Vector3 GetPlacePosition(int index)
    {
        int row = index / column;
        float share = column > 1 ? (index % column) / (float)(column - 1) : 0f;
        return new Vector3(Mathf.Lerp(min, max, share) + row * xDelta, yBase + row * yDelta, 0f);
    }
}
