using System;
using UnityEngine;

/// <summary>
/// Colours spread evenly from the first key to the last; item index of a count picks its place on it.
/// </summary>
[Serializable]
public class ColorGradient
{
    [SerializeField]
    private Color[] colors = new Color[0];

    public Color GetColor(int index, int count)
    {
        if (colors.Length == 0)
            return Color.white;
        var t = count > 1 ? Mathf.Clamp01(index / (count - 1f)) : 0f;
        var position = t * (colors.Length - 1);
        var key = Mathf.Min((int)position, colors.Length - 1);
        if (key == colors.Length - 1)
            return colors[key];
        return Color.Lerp(colors[key], colors[key + 1], position - key);
    }
}
