/*
 * Runs the crew mechanic's jobs on the local profile. Each job pays its price through Pay, changes
 * blueprints, improvers or the garage, stamps the mechanic's LastUseTime through Use to start the
 * cooldown, and passes its response to Done. ResetCooldown instead moves the stamp back so the
 * cooldown is already over.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Random = UnityEngine.Random;

// The mechanic works on the local profile: each job starts its cooldown, blueprints change in the
// inventory, and a traded car leaves the garage for half its price in funds.
public class OfflineMechanicManager : MechanicManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    /// <summary>
    /// A wild card is used up and gives the blueprint its plus points; without one every part of
    /// the blueprint is drawn. The blueprint goes to the inventory.
    /// </summary>
    public override void CreateBlueprint(PlayerCar playerCar, InventoryItem wildCard, UpgradeCategory category, UpgradeUnit unit, Action<CrewMechanicCreateBlueprintResponse> onSuccess, Action<Exception> onFailure)
    {
        InventoryItem item;
        if (wildCard != null)
        {
            item = offlineModeManager.CreateBlueprint(playerCar.StockCar.Id, category, unit, (int)wildCard.WildCard.Type);
            // The whole wild-card entry leaves the inventory, whatever its amount, unlike an
            // improver in Consume.
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == wildCard.Id);
        }
        else
        {
            // Category and unit are drawn as indexes from 0 to the value count minus one, because
            // Random.Range with ints excludes its maximum; plus points are drawn from 1 to 3.
            item = offlineModeManager.CreateBlueprint(playerCar.StockCar.Id,
                (UpgradeCategory)Random.Range(0, Enum.GetValues(typeof(UpgradeCategory)).Length),
                (UpgradeUnit)Random.Range(0, Enum.GetValues(typeof(UpgradeUnit)).Length),
                Random.Range(1, 4));
        }
        settings.Profile.InventoryItems.Add(item);
        Use();
        Done(onSuccess, new CrewMechanicCreateBlueprintResponse { InventoryItems = new System.Collections.Generic.List<InventoryItem> { item } });
    }
    public override void ResetCooldown(Action<CrewMechanicResetCooldownResponse> onSuccess, Action<Exception> onFailure)
    {
        Pay(ResetCooldownPrice);
        if (Mechanic != null)
        {
            // Backdating by the cooldown ends it now: at time 1000 with a cooldown of 300, the
            // stamp becomes 700.
            Mechanic.LastUseTime = settings.CurrentServerTimestamp - Mechanic.CooldownInSeconds;
        }
        Done(onSuccess, new CrewMechanicResetCooldownResponse());
    }

    public override void AnalyzeBlueprint(InventoryItem item, PlayerCar playerCar, Action<CrewMechanicAnalyzeBlueprintResponse> onSuccess, Action<Exception> onFailure)
    {
        Use();
        Done(onSuccess, new CrewMechanicAnalyzeBlueprintResponse { Blueprint = item.UpgradeBlueprint });
    }

    public override void ModifyOrUpgradeBlueprint(InventoryItem item, InventoryItem improver, PlayerCar playerCar, Action<CrewMechanicModifyOrUpgradeBlueprintResponse> onSuccess, Action<Exception> onFailure)
    {
        var type = improver.UpgradeBlueprintImprover.Type;
        // UPGRADE_1 and UPGRADE_2 improvers add a plus point; any other type redraws the
        // blueprint.
        var upgrade = type == UpgradeBlueprintImproverType.UPGRADE_1 || type == UpgradeBlueprintImproverType.UPGRADE_2;
        // The price is read before the blueprint changes.
        Pay(upgrade ? BlueprintUpgradePrice(item.UpgradeBlueprint) : BlueprintModifyPrice(item.UpgradeBlueprint));
        Consume(improver);
        if (upgrade)
        {
            item.UpgradeBlueprint.PlusPoints++;
        }
        else
        {
            // A redraw replaces the plus points with a value from 1 to 3, whatever they were.
            Redraw(item.UpgradeBlueprint);
        }
        Use();
        Done(onSuccess, new CrewMechanicModifyOrUpgradeBlueprintResponse { InventoryItem = item });
    }

    public override void RedoBlueprint(InventoryItem item, PlayerCar playerCar, Action<CrewMechanicReworkBlueprintResponse> onSuccess, Action<Exception> onFailure)
    {
        Pay(RedoPrice);
        Redraw(item.UpgradeBlueprint);
        Use();
        Done(onSuccess, new CrewMechanicReworkBlueprintResponse { InventoryItem = item });
    }

    public override void QueryTradeCar(PlayerCar playerCar, Action<CrewMechanicQueryCarDisassembleResponse> onSuccess, Func<Exception, bool> onFailure)
    {
        // The query only reports the trade value and changes nothing.
        onSuccess.Fire(new CrewMechanicQueryCarDisassembleResponse { DisassembleFunds = TradeFunds(playerCar) });
    }

    public override void TradeCar(PlayerCar playerCar, Action<Prize> onSuccess, Action<Exception> onFailure)
    {
        var prize = new Prize { Funds = TradeFunds(playerCar) };
        // The car leaves the garage before the funds are added.
        settings.Profile.PlayerCars.RemoveCar(playerCar.Id);
        settings.Profile.Funds += prize.Funds;
        Use();
        Done(onSuccess, prize);
    }

    private static int TradeFunds(PlayerCar playerCar)
    {
        var price = playerCar.StockCar.PurchasePrice;
        // Half the stock purchase amount, by integer division: 25001 gives 12500, and a car with
        // no purchase price gives 0.
        return price == null ? 0 : price.Amount / 2;
    }

    private static void Redraw(UpgradeBlueprint bp)
    {
        bp.PlusPoints = Random.Range(1, 4);
    }

    private void Consume(InventoryItem improver)
    {
        // Takes one from the stack and removes the entry when none are left.
        improver.Amount--;
        if (improver.Amount <= 0)
        {
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == improver.Id);
        }
    }

    private void Use()
    {
        // Without a mechanic, no cooldown is stamped.
        if (Mechanic != null)
        {
            Mechanic.LastUseTime = settings.CurrentServerTimestamp;
        }
    }

    private void Pay(Price price)
    {
        if (price != null)
        {
            // Both currencies are subtracted without checking the balance.
            settings.Profile.Funds -= price.Amount;
            settings.Profile.PremiumFunds -= price.PremiumAmount;
        }
    }
}
