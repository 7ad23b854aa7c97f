/*
 * Records a custom-paint purchase: the price, the car part repainted and its colour, tagged with
 * the CustomPaint action type.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CustomPaintAction : CustomizationAction
{
    public CustomPaintAction(Price price, CarPart carPart, Color color) : base(ActionType.CustomPaint, price)
    {
        CarPart = carPart;
        Color = color;
    }

    public CarPart CarPart { get; private set; }

    public Color Color { get; private set; }
}
