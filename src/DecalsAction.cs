using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class DecalsAction : CustomizationAction
{
    public DecalsAction(Price price, DecalView side, DecalsActionType decalsActionType, DecalLayer decalLayerNew, DecalLayer decalLayerOld)
        : base(ActionType.Decals, price)
    {
        Side = side;
        DecalsActionType = decalsActionType;
        DecalLayerNew = decalLayerNew;
        DecalLayerOld = decalLayerOld;
    }

    public DecalView Side { get; private set; }

    public DecalsActionType DecalsActionType { get; private set; }

    public DecalLayer DecalLayerNew { get; private set; }

    public DecalLayer DecalLayerOld { get; private set; }

    // The color of the layer the action leaves on the car (the old one for a delete), null when uncolored.
    public Color? GetColor()
    {
        DecalLayer layer = DecalLayerNew ?? DecalLayerOld;
        return layer != null && layer.__isset.color ? layer.Color.IntToColor() : (Color?)null;
    }
}
