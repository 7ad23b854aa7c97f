// Stand-in for NGUI's UIPanel (NGUI can't be had here): alpha and the clipping region of a panel.
using UnityEngine;

public class UIPanel : UIRect
{
    public Vector2 clipSoftness = new Vector2(4f, 4f);
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange = Vector4.zero;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public float width { get { return mClipRange.z; } }
    public float height { get { return mClipRange.w; } }

    // Centre and size; an unclipped panel gives zero.
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipRange.z == 0f && mClipRange.w == 0f) return Vector4.zero;
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    protected override Vector4 GetLocalSides()
    {
        var r = finalClipRegion;
        return new Vector4(r.x - r.z * 0.5f, r.y - r.w * 0.5f, r.x + r.z * 0.5f, r.y + r.w * 0.5f);
    }
}
