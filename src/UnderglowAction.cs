using EVTELIX.Network.Thrift.Model;

public class UnderglowAction : CustomizationAction
{
    // Installing costs the car's underglow asset price; deleting is free.
    public UnderglowAction(UnderglowActionType underglowActionType, UnderglowAsset asset)
        : base(ActionType.Underglow, underglowActionType == UnderglowActionType.Install && asset != null ? asset.Price : null)
    {
        UnderglowActionType = underglowActionType;
    }

    public UnderglowActionType UnderglowActionType { get; private set; }
}
