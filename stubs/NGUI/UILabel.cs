// Stand-in for NGUI's UILabel (NGUI can't be had here): a widget that keeps its text.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public int fontSize = 20;
    [SerializeField] string mText = "";
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

    public string text
    {
        get { return mText; }
        set
        {
            value = value ?? "";
            if (mText == value) return;
            mText = value;
            if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.CeilToInt(LineWidth(LongestLine()));
            MarkAsChanged();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; }
    }

    // Glyphs are taken as half the font size wide; index counts characters on the index's line.
    public Vector3 GetCharacterPositionAtIndex(int index, bool bottomLine)
    {
        index = Mathf.Clamp(index, 0, mText.Length);
        var lineStart = index == 0 ? 0 : mText.LastIndexOf('\n', index - 1) + 1;
        var line = 0;
        for (int i = 0; i < lineStart; ++i) if (mText[i] == '\n') line++;
        var s = GetLocalSides();
        return new Vector3(s.x + LineWidth(index - lineStart), s.w - (line + 1) * fontSize, 0f);
    }

    int LongestLine()
    {
        var max = 0;
        foreach (var l in mText.Split('\n')) max = Mathf.Max(max, l.Length);
        return max;
    }

    float LineWidth(int chars) { return chars * fontSize * 0.5f; }
}
