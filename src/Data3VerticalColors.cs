using System;
using UnityEngine;

/// <summary>
/// The three colours of a vertical gradient, from the top, as set in the inspector.
/// </summary>
[Serializable]
public class Data3VerticalColors
{
    public Color top = Color.white;
    public Color middle = Color.white;
    public Color bottom = Color.white;

    public void ApplyToWidget(UIWidget widget)
    {
        widget.SetGradiented(true, UIWidget.WidgetGradientType.Vertical3Points);
        widget.color = top;
        widget.colorSecond = middle;
        widget.colorThird = bottom;
    }
}
