// Stand-in for NGUI's UISprite (NGUI can't be had here): a widget that keeps its atlas sprite name.
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        var sd = atlas != null ? atlas.GetSprite(mSpriteName) : null;
        if (sd != null) SetDimensions(sd.width, sd.height);
    }
}
