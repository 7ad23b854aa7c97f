using UnityEngine;

public static class RectTransformExtensions
{
    private static readonly Vector3[] corners = new Vector3[4];

    // The world-space box around the rect's four corners.
    public static Bounds GetWorldBounds(this RectTransform rect)
    {
        rect.GetWorldCorners(corners);
        var bounds = new Bounds(corners[0], Vector3.zero);
        for (int i = 1; i < 4; i++)
        {
            bounds.Encapsulate(corners[i]);
        }
        return bounds;
    }

    // Moves the rect back inside this area where it sticks out; a rect larger than the area keeps
    // its min edge on the area's.
    public static void EncloseMove(this RectTransform area, RectTransform rect)
    {
        var areaBounds = area.GetWorldBounds();
        var rectBounds = rect.GetWorldBounds();
        var shift = Vector3.zero;
        shift.x = EncloseShift(areaBounds.min.x, areaBounds.max.x, rectBounds.min.x, rectBounds.max.x);
        shift.y = EncloseShift(areaBounds.min.y, areaBounds.max.y, rectBounds.min.y, rectBounds.max.y);
        rect.position += shift;
    }

    private static float EncloseShift(float areaMin, float areaMax, float min, float max)
    {
        if (max > areaMax)
        {
            return Mathf.Max(areaMax - max, areaMin - min);
        }
        return min < areaMin ? areaMin - min : 0f;
    }

    // Moves the content so that its min edge lies on this rect's min edge along the axis
    // (Vector2.right or Vector2.up).
    public static void SnapRectMin(this RectTransform rect, RectTransform content, Vector2 axis)
    {
        Vector2 delta = rect.GetWorldBounds().min - content.GetWorldBounds().min;
        content.position += (Vector3)Vector2.Scale(delta, axis);
    }
}
