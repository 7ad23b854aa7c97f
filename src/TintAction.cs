using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TintAction : CustomizationAction
{
    public TintAction(Price price, CustomizationColor tint) : base(ActionType.Tint, price)
    {
        Tint = tint;
    }

    public CustomizationColor Tint { get; private set; }

    // A reset to no tint at all shows as clear.
    public Color UnityColor
    {
        get { return Tint != null && Tint.__isset.color ? Tint.Color.IntToColor() : Color.clear; }
    }
}
