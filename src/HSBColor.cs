/*
 * Converts between Unity RGB colours and hue, saturation and brightness in both directions using
 * the hexcone model; alpha passes through unchanged.
 */
using UnityEngine;

// Hue, saturation and brightness, each in [0,1], with the alpha of the colour.
public struct HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public HSBColor(float h, float s, float b, float a)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public HSBColor(Color color)
    {
        var max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
        var min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
        var delta = max - min;
        h = 0f;
        // Saturation is the channel spread over the max; black gives 0 instead of dividing by
        // zero.
        s = max > 0f ? delta / max : 0f;
        b = max;
        a = color.a;
        // Greys have no hue, so h stays 0.
        if (delta <= 0f)
        {
            return;
        }
        // Hue is counted in sectors from the largest channel, e.g. pure red gives 0 and pure green
        // 2, which becomes 1/3 after dividing by 6.
        if (max == color.r)
        {
            h = (color.g - color.b) / delta;
        }
        else if (max == color.g)
        {
            h = 2f + (color.b - color.r) / delta;
        }
        else
        {
            h = 4f + (color.r - color.g) / delta;
        }
        h /= 6f;
        // Hues between magenta and red come out negative and wrap up by 1, e.g. (1,0,0.5) gives
        // -0.5/6, then about 0.917.
        if (h < 0f)
        {
            h += 1f;
        }
    }

    public Color ToColor()
    {
        // With no saturation, every channel equals brightness.
        if (s <= 0f)
        {
            return new Color(b, b, b, a);
        }
        // Hue wraps, so 0 and 1 give the same colour; the integer part picks one of six sectors
        // and f is the position within that sector.
        var sector = Mathf.Repeat(h, 1f) * 6f;
        var i = (int)sector;
        var f = sector - i;
        var p = b * (1f - s);
        var q = b * (1f - s * f);
        var t = b * (1f - s * (1f - f));
        switch (i)
        {
            case 0:
                return new Color(b, t, p, a);
            case 1:
                return new Color(q, b, p, a);
            case 2:
                return new Color(p, b, t, a);
            case 3:
                return new Color(p, q, b, a);
            case 4:
                return new Color(t, p, b, a);
            // Sector 5, from magenta back to red.
            default:
                return new Color(b, p, q, a);
        }
    }
}
