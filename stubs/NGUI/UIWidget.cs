// Stand-in for NGUI's UIWidget (NGUI can't be had here): colour, alpha, size, pivot and depth of a widget.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }
    public enum WidgetGradientType { Vertical2Points, Vertical3Points }

    public delegate void OnDimensionsChanged();

    public OnDimensionsChanged onChange;
    public Color color = Color.white;
    public Color colorSecond = Color.white;
    public Color colorThird = Color.white;
    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
    public bool autoResizeBoxCollider;

    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [SerializeField] protected bool mGradiented;
    [SerializeField] protected WidgetGradientType mGradientType;

    public override float alpha
    {
        get { return color.a; }
        set { var c = color; c.a = value; color = c; }
    }

    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public bool isVisible
    {
        get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; }
    }

    public void SetDimensions(int w, int h)
    {
        // Sizes are taken as given here: keepAspectRatio, minimum sizes and autoResizeBoxCollider
        // play no part, whereas NGUI's widget clamps the size and applies them when its width or
        // height is set.
        if (w == mWidth && h == mHeight) return;
        mWidth = w;
        mHeight = h;
        MarkAsChanged();
    }

    public virtual void MarkAsChanged()
    {
        // This stub only raises onChange; NGUI's MarkAsChanged also flags the widget's geometry
        // for its panel to rebuild.
        if (onChange != null) onChange();
    }

    public virtual void MakePixelPerfect()
    {
        var p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }

    public bool UpdateTransform(int frame)
    {
        if (!transform.hasChanged) return false;
        transform.hasChanged = false;
        return true;
    }

    public void SetGradiented(bool gradiented, WidgetGradientType type)
    {
        mGradiented = gradiented;
        mGradientType = type;
    }

    public bool IsGradiented() { return mGradiented; }

    public void ResizeCollider()
    {
        var box = GetComponent<BoxCollider>();
        if (box == null) return;
        var s = GetLocalSides();
        box.center = new Vector3((s.x + s.z) * 0.5f, (s.y + s.w) * 0.5f, box.center.z);
        box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    public Bounds CalculateBounds(Transform relativeParent)
    {
        var s = GetLocalSides();
        var b = new Bounds();
        for (int i = 0; i < 4; ++i)
        {
            var p = transform.TransformPoint(new Vector3(i < 2 ? s.x : s.z, i % 2 == 0 ? s.y : s.w, 0f));
            if (relativeParent != null) p = relativeParent.InverseTransformPoint(p);
            if (i == 0) b = new Bounds(p, Vector3.zero);
            else b.Encapsulate(p);
        }
        return b;
    }

    internal static Vector2 GetPivotOffset(Pivot pv)
    {
        var x = pv == Pivot.TopLeft || pv == Pivot.Left || pv == Pivot.BottomLeft ? 0f
            : pv == Pivot.TopRight || pv == Pivot.Right || pv == Pivot.BottomRight ? 1f : 0.5f;
        var y = pv == Pivot.BottomLeft || pv == Pivot.Bottom || pv == Pivot.BottomRight ? 0f
            : pv == Pivot.TopLeft || pv == Pivot.Top || pv == Pivot.TopRight ? 1f : 0.5f;
        return new Vector2(x, y);
    }

    protected override Vector4 GetLocalSides()
    {
        var o = GetPivotOffset(mPivot);
        var x0 = -o.x * mWidth;
        var y0 = -o.y * mHeight;
        return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
    }

    protected override void OnAnchor(Vector4 sides)
    {
        var k = transform.localScale;
        var w = Mathf.RoundToInt((sides.z - sides.x) / (k.x != 0f ? k.x : 1f));
        var h = Mathf.RoundToInt((sides.w - sides.y) / (k.y != 0f ? k.y : 1f));
        var o = GetPivotOffset(mPivot);
        var z = transform.localPosition.z;
        transform.localPosition = new Vector3(Mathf.Lerp(sides.x, sides.z, o.x), Mathf.Lerp(sides.y, sides.w, o.y), z);
        SetDimensions(w, h);
    }
}
