// Stand-in for NGUI's UIRect (NGUI can't be had here): alpha and the four edge anchors.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    public float finalAlpha
    {
        get
        {
            var parent = transform.parent != null ? transform.parent.GetComponentInParent<UIRect>() : null;
            return alpha * (parent != null ? parent.finalAlpha : 1f);
        }
    }

    public Transform cachedTransform { get { return transform; } }

    public bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }

    public void SetAnchor(Transform t)
    {
        var sides = ParentSides();
        leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = t;
        leftAnchor.relative = bottomAnchor.relative = 0f;
        rightAnchor.relative = topAnchor.relative = 1f;
        if (t == null) return;
        // The offsets keep the rect where it is now.
        var target = TargetSides(t);
        leftAnchor.absolute = Mathf.RoundToInt(sides.x - target.x);
        bottomAnchor.absolute = Mathf.RoundToInt(sides.y - target.y);
        rightAnchor.absolute = Mathf.RoundToInt(sides.z - target.z);
        topAnchor.absolute = Mathf.RoundToInt(sides.w - target.w);
    }

    public void ResetAnchors() { }

    /// <summary>
    /// This stub runs UpdateAnchors only when it is called, as it has no Update; NGUI's UIRect also
    /// updates its anchors by itself from Update, as its anchor update mode chooses.
    /// </summary>
    public void UpdateAnchors()
    {
        if (!isAnchored) return;
        var sides = ParentSides();
        ApplySide(leftAnchor, ref sides.x, true);
        ApplySide(bottomAnchor, ref sides.y, false);
        ApplySide(rightAnchor, ref sides.z, true);
        ApplySide(topAnchor, ref sides.w, false);
        OnAnchor(sides);
    }

    void ApplySide(AnchorPoint a, ref float side, bool horizontal)
    {
        if (a.target == null) return;
        var t = TargetSides(a.target);
        side = horizontal ? Mathf.Lerp(t.x, t.z, a.relative) + a.absolute : Mathf.Lerp(t.y, t.w, a.relative) + a.absolute;
    }

    // The target's left, bottom, right and top edges in this rect's parent space.
    Vector4 TargetSides(Transform t)
    {
        var rect = t.GetComponent<UIRect>();
        // A target without a UIRect, a camera included, counts here as a single point at its
        // position, whereas NGUI takes a camera target's view edges as the sides.
        var s = rect != null ? rect.GetLocalSides() : Vector4.zero;
        var parent = transform.parent;
        var min = t.TransformPoint(new Vector3(s.x, s.y, 0f));
        var max = t.TransformPoint(new Vector3(s.z, s.w, 0f));
        if (parent != null)
        {
            min = parent.InverseTransformPoint(min);
            max = parent.InverseTransformPoint(max);
        }
        return new Vector4(min.x, min.y, max.x, max.y);
    }

    Vector4 ParentSides()
    {
        var s = GetLocalSides();
        var p = transform.localPosition;
        var k = transform.localScale;
        return new Vector4(p.x + s.x * k.x, p.y + s.y * k.y, p.x + s.z * k.x, p.y + s.w * k.y);
    }

    // Left, bottom, right and top edges in this rect's own space.
    protected abstract Vector4 GetLocalSides();

    // Takes edges in the parent's space.
    protected virtual void OnAnchor(Vector4 sides) { }
}
