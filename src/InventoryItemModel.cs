/*
 * Wraps one inventory slot for display: a market listing, an owned inventory item, or a
 * placeholder that is either Empty or a buy slot. Each constructor sets Type once, from whichever
 * payload flag is set on the Thrift item. Id, Unmarketable and the Get* accessors read from the
 * market item's nested inventory item when there is one, and otherwise from InventoryItem.
 * GetSellPrice, GetStarsCount and GetCarId switch on Type and call those accessors. They therefore
 * expect the payload that decided the type to be present. The lock flags and IsNew are
 * per-instance view state that the server data does not carry.
 */
using System;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;

public class InventoryItemModel
{
    /// <summary>
    /// Type stays Empty (the enum's first member) when no constructor branch matches, for example a
    /// market item whose nested inventory item isn't set, or a default placeholder.
    /// </summary>
    public readonly ItemType Type;
    public readonly MarketItem MarketItem;
    public readonly InventoryItem InventoryItem;
    public readonly bool LockMarket;
    public readonly bool LockImprove;
    public readonly bool LockReroll;

    /// <summary>
    /// Buy slots get this value in the first constructor. GetSellPrice overwrites it for typed
    /// items and returns it unchanged for Empty and BuySlot, so the item constructors leave it null
    /// until a typed branch assigns it.
    /// </summary>
    private Price sellPrice;

    /// <summary>
    /// With buySlot false the model is Empty. The price is stored as a premium amount, which
    /// GetSellPrice later returns as it is.
    /// </summary>
    public InventoryItemModel(
            bool buySlot = false,
            int price = 0)
    {
        if (buySlot)
            Type = ItemType.BuySlot;

        sellPrice = new Price {PremiumAmount = price};
    }

    public InventoryItemModel(
            MarketItem marketItem,
            bool lockMarket,
            bool lockImprove = false,
            bool lockReroll = false)
    {
        MarketItem = marketItem;

        // Only the nested item's payload decides the type here. There is no wild card branch, so a
        // market listing never becomes WildCard.
        if (MarketItem.__isset.inventoryItem)
        {
            if (MarketItem.InventoryItem.__isset.upgradeBlueprint)
            {
                Type = ItemType.Blueprint;
            }
            else if (MarketItem.InventoryItem.__isset.upgradeBlueprintImprover)
            {
                // UPGRADE_1 and UPGRADE_2 count as improvers; every other improver type is a reroll.
                if (   MarketItem.InventoryItem.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_1
                    || MarketItem.InventoryItem.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_2)
                {
                    Type = ItemType.Improver;
                }
                else
                {
                    Type = ItemType.Reroll;
                }
            }
            else if (MarketItem.InventoryItem.__isset.suspensionTuningUpgrade)
            {
                Type = ItemType.SuspensionUpgrade;
            }
        }

        LockMarket = lockMarket;
        LockImprove = lockImprove;
        LockReroll = lockReroll;
    }

    /// <summary>
    /// isNew is held in IsNew until UnmarkNewItem clears it; the market and placeholder
    /// constructors leave it false.
    /// </summary>
    public InventoryItemModel(
            InventoryItem inventoryItem,
            bool isNew,
            bool lockMarket, 
            bool lockImprove = false,
            bool lockReroll = false)
    {
        InventoryItem = inventoryItem;
        IsNew = isNew;

        // The first set flag wins, checked in the order blueprint, improver, wild card, suspension
        // upgrade, so an item with several flags takes the earliest type.
        if (InventoryItem.__isset.upgradeBlueprint)
        {
            Type = ItemType.Blueprint;
        }
        else if (InventoryItem.__isset.upgradeBlueprintImprover)
        {
            // Uses the same UPGRADE_1/UPGRADE_2 split as the market constructor, so both sources
            // classify an improver alike.
            if (   InventoryItem.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_1
                || InventoryItem.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_2)
            {
                Type = ItemType.Improver;
            }
            else
            {
                Type = ItemType.Reroll;
            }
        }
        else if (InventoryItem.__isset.wildCard)
        {
            Type = ItemType.WildCard;
        }
        else if (InventoryItem.__isset.suspensionTuningUpgrade)
        {
            Type = ItemType.SuspensionUpgrade;
        }

        LockMarket = lockMarket;
        LockImprove = lockImprove;
        LockReroll = lockReroll;
    }

    public bool IsEmpty()
    {
        return Type == ItemType.Empty;
    }

    public bool IsBlueprint()
    {
        return Type == ItemType.Blueprint;
    }

    public bool IsImprover()
    {
        return Type == ItemType.Improver;
    }

    public bool IsReroll()
    {
        return Type == ItemType.Reroll;
    }

    public bool IsBuySlot()
    {
        return Type == ItemType.BuySlot;
    }

    public bool IsWildCard()
    {
        return Type == ItemType.WildCard;
    }

    public bool IsSuspensionUpgrade()
    {
        return Type == ItemType.SuspensionUpgrade;
    }

    /// <summary>
    /// Placeholder models never set any lock, so they always return false here.
    /// </summary>
    public bool IsAnyLock()
    {
        return LockMarket || LockImprove || LockReroll;
    }

    public bool IsNew { get; private set; }

    public void UnmarkNewItem()
    {
        IsNew = false;
    }

    public override string ToString()
    {
        return ToString(0);
    }

    /// <summary>
    /// A positive tabs value prefixes every line. With tabs=2 the frame lines start with two tabs
    /// and the field lines with three. Zero or negative means no indent.
    /// </summary>
    public string ToString(int tabs)
    {
        var t = tabs > 0 ? new String('\t', tabs) : string.Empty;

        string s = t + "InventoryItemModel(\n";
        s += t + "\tType = " + Type + ",\n";
        s += t + "\tMarketItem = " + MarketItem + ",\n";
        s += t + "\tInventoryItem = " + InventoryItem + "\n";
        s += t + "\tLocks = {" + LockMarket + ", " + LockImprove + ", " + LockReroll + "}\n";

        s += t + ")";

        return s;
    }

    #region Thrift.ModelHelpers

    /// <summary>
    /// The market path wins when both are set. A placeholder, or a market item without a nested
    /// item, returns 0.
    /// </summary>
    public int Id
    {
        get
        {
            if (MarketItem != null && MarketItem.InventoryItem != null)
                return MarketItem.InventoryItem.Id;
            else if (InventoryItem != null)
                return InventoryItem.Id;
            return 0;
        }
    }

    public bool Unmarketable
    {
        get
        {
            if (MarketItem != null && MarketItem.InventoryItem != null)
                return MarketItem.InventoryItem.Unmarketable;
            else if (InventoryItem != null)
                return InventoryItem.Unmarketable;
            return false;
        }
    }

    /// <summary>
    /// Only MarketItem is null-checked before its nested item is dereferenced; this relies on
    /// Blueprint having been set from that nested item's payload.
    /// </summary>
    public UpgradeBlueprint GetBlueprint()
    {
        if (IsBlueprint())
        {
            if (MarketItem != null)
                return MarketItem.InventoryItem.UpgradeBlueprint;
            else if (InventoryItem != null)
                return InventoryItem.UpgradeBlueprint;
        }
        return null;
    }

    public UpgradeBlueprintImprover GetImprover()
    {
        if (IsReroll() || IsImprover())
        {
            if (MarketItem != null)
                return MarketItem.InventoryItem.UpgradeBlueprintImprover;
            else if (InventoryItem != null)
                return InventoryItem.UpgradeBlueprintImprover;
        }
        return null;
    }

    /// <summary>
    /// Reads only InventoryItem, because only the inventory constructor ever yields WildCard.
    /// </summary>
    public WildCard GetWildCard()
    {
        if (!IsWildCard())
            return null;

        if (InventoryItem != null)
            return InventoryItem.WildCard;

        return null;
    }

    public SuspensionTuningUpgrade GetSuspensionTuningUpgrade()
    {
        if (!IsSuspensionUpgrade())
            return null;

        if (MarketItem != null)
            return MarketItem.InventoryItem.SuspensionTuningUpgrade;
        if (InventoryItem != null)
            return InventoryItem.SuspensionTuningUpgrade;
        
        return null;
    }

    /// <summary>
    /// Recomputes and caches the price for typed items; settings.Cars must contain the item's car
    /// id. For a suspension upgrade, a missing attribute gives an empty Price instead of null.
    /// </summary>
    public Price GetSellPrice(EVTELIX.Settings settings)
    {
        if (IsBlueprint())
        {
            Car car = settings.Cars[GetBlueprint().CarId];
            sellPrice = EVTELIX.Upgrade.GetBlueprintSalePrice(car, GetBlueprint());
        }
        else if (IsReroll() || IsImprover())
        {
            Car car = settings.Cars[GetImprover().CarId];
            // The improver's sale price comes from the car's upgrade table, indexed by improver
            // type, so rerolls and improvers share one lookup.
            sellPrice = car.Upgrades.ImproverSalePrice[GetImprover().Type];
        }
        else if (IsWildCard())
        {
            // The wild card type selects an entry in the shared sale price list, and
            // settings.GetPrice turns that entry into a Price.
            sellPrice = settings.GetPrice(network_commonConstants.WILD_CARD_SALE_PRICELIST[GetWildCard().Type]);
        }
        else if (IsSuspensionUpgrade())
        {
            var item = GetSuspensionTuningUpgrade();
            Car car = settings.Cars[item.CarId];
            var attrib = EVTELIX.Upgrade.GetSuspensionUpgradeAttribute(car, item);
            sellPrice = attrib != null ? attrib.SalePrice : new Price();
        }
        return sellPrice;
    }

    /// <summary>
    /// Blueprints count plus points, improvers and wild cards use their own star helpers, and
    /// suspension upgrades use their level. Empty and BuySlot give 0.
    /// </summary>
    public int GetStarsCount()
    {
        if (IsBlueprint())
        {
            return GetBlueprint().PlusPoints;
        }
        if (IsReroll() || IsImprover())
        {
            return GetImprover().GetImproverStars();
        }
        if (IsWildCard())
        {
            return GetWildCard().GetWildCardStars();
        }
        if (IsSuspensionUpgrade())
        {
            return (int) GetSuspensionTuningUpgrade().Level;
        }
        return 0;
    }

    /// <summary>
    /// Wild cards have no car id here and fall through to 0, the same as Empty and BuySlot.
    /// </summary>
    public int GetCarId()
    {
        if (IsBlueprint())
        {
            return GetBlueprint().CarId;
        }
        if (IsReroll() || IsImprover())
        {
            return GetImprover().CarId;
        }
        if (IsSuspensionUpgrade())
        {
            return GetSuspensionTuningUpgrade().CarId;
        }
        return 0;
    }

    #endregion

    /// <summary>
    /// Empty comes first so that default(ItemType), which Type holds when unassigned, means Empty.
    /// </summary>
    public enum ItemType
    {
        Empty,
        Blueprint,
        Reroll,
        Improver,
        WildCard,
        BuySlot,
        SuspensionUpgrade
    }
}
