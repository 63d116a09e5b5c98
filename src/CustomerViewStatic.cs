/*
 * Places fill rows of column slots spread evenly from min to max, and each further row is shifted
 * by xDelta and yDelta.
 */
using UnityEngine;

public class CustomerViewStatic : CustomerView
{
    protected override Vector3 GetPlacePosition(int index)
    {
        int row = index / column;
        float share = column > 1 ? (index % column) / (float)(column - 1) : 0f;
        return new Vector3(Mathf.Lerp(min, max, share) + row * xDelta, yBase + row * yDelta, 0f);
    }
}
