/*
 * Wraps one displayable prize item with its optional inventory item, pending flag and list
 * position.
 */
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;

public class RewardPrize
{
    public TBase PrizeItem;
    public InventoryItem InventoryItem;
    public bool IsPending;
    public int Index;
    public bool ShowFakeRoulette;

    public RewardPrize() {
    }

    public RewardPrize(TBase prizeItem) {
        PrizeItem = prizeItem;
    }

    public int GetBoostersOrConsumablesAmount() {
        // Only consumables and car boosters carry an amount; every other prize kind returns 0.
        if (PrizeItem is PrizeConsumable) return (PrizeItem as PrizeConsumable).Amount;
        if (PrizeItem is PrizeCarBooster) return (PrizeItem as PrizeCarBooster).Amount;
        return 0;
    }
}
