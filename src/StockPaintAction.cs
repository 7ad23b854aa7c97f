/*
 * Customization action for stock paint, carrying its price and the Unity colour it applies.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class StockPaintAction : CustomizationAction
{
    public StockPaintAction(Price price, Color unityColor) : base(ActionType.StockPaint, price)
    {
        UnityColor = unityColor;
    }

    public Color UnityColor { get; private set; }
}
