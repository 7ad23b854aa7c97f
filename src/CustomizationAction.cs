using EVTELIX.Network.Thrift.Model;

public abstract class CustomizationAction
{
    protected CustomizationAction(ActionType actionType, Price price)
    {
        ActionType = actionType;
        // A free action has no price given, but every action must answer one.
        Price = price ?? new Price();
    }

    public ActionType ActionType { get; private set; }

    public Price Price { get; private set; }
}
