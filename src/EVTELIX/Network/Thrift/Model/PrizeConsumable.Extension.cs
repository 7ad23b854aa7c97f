namespace EVTELIX.Network.Thrift.Model
{
  public partial class PrizeConsumable
  {
    // Set by the client when the entry stands for a group of consumables; never sent.
    public bool isGrouped;
  }
}
