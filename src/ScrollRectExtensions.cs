using UnityEngine;
using UnityEngine.UI;

public static class ScrollRectExtensions
{
    // The part of an input direction along the axes the scroll rect scrolls on.
    public static Vector2 AxisSensor(this ScrollRect scroll, Vector2 input)
    {
        return new Vector2(scroll.horizontal ? input.x : 0f, scroll.vertical ? input.y : 0f);
    }

    // Scrolls the content horizontally so that the tile's max edge lies on the viewport's max edge,
    // as far as the content allows, and stops any scrolling motion.
    public static void SnapTileMax(this ScrollRect scroll, RectTransform tile)
    {
        var viewport = scroll.viewport != null ? scroll.viewport : (RectTransform)scroll.transform;
        var view = viewport.GetWorldBounds();
        var content = scroll.content.GetWorldBounds();
        float shift = view.max.x - tile.GetWorldBounds().max.x;
        shift = Mathf.Min(shift, view.min.x - content.min.x);
        shift = Mathf.Max(shift, view.max.x - content.max.x);
        if (content.size.x <= view.size.x)
        {
            shift = view.min.x - content.min.x;
        }
        scroll.content.position += new Vector3(shift, 0f, 0f);
        scroll.velocity = Vector2.zero;
    }
}
