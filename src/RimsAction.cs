/*
 * A rims customization step carrying its price, an optional colour and the rim asset's name, all
 * fixed at construction.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class RimsAction : CustomizationAction
{
    public RimsAction(Price price, Color? color, string assetName) : base(ActionType.Rims, price)
    {
        Color = color;
        AssetName = assetName;
    }

    public Color? Color { get; private set; }

    public string AssetName { get; private set; }
}
