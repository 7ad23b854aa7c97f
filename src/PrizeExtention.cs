/*
 * Flattens prizes and award results into ordered display entries: each non-empty part of a Prize
 * becomes one or more Thrift items. The ToRewardPrizes overloads wrap those items, with a position
 * index, for display. Inventory items become prize entries according to which of their fields is
 * set. The order is fixed: funds, premium funds, cars, wild cards, blueprints, consumables,
 * coupons, boosters, then the real prize.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;
using Thrift.Protocol;

public static class PrizeExtention
{
    /// <summary>
    /// ShouldGroupConsumables, when set, overrides DefaultShouldGroup.
    /// </summary>
    public class ExtractPrizeConfig
    {
        public bool DefaultShouldGroup;
        public bool? ShouldGroupConsumables;
    }

    public static List<TBase> ExtractPrizes(this Prize prize, ExtractPrizeConfig config = null) {
        var prizes = new List<TBase>();
        // A null prize yields an empty list rather than an exception.
        if (prize == null) return prizes;

        // Funds and premium funds count only when set and positive, so a zero amount adds nothing.
        if (prize.__isset.funds && prize.Funds > 0) prizes.Add(new PrizeFunds { amount = prize.Funds });
        if (prize.__isset.premiumFunds && prize.PremiumFunds > 0) prizes.Add(new PrizePremiumFunds { amount = prize.PremiumFunds });
        if (prize.PrizeCars != null) prizes.AddRange(prize.PrizeCars.Cast<TBase>());
        if (prize.WildCards != null) prizes.AddRange(prize.WildCards.Cast<TBase>());
        if (prize.Blueprints != null) prizes.AddRange(prize.Blueprints.Cast<TBase>());
        if (prize.Consumables != null && prize.Consumables.Count > 0) {
            // With no config, consumables are never grouped, and a single consumable is never
            // grouped either.
            bool group = config != null && (config.ShouldGroupConsumables ?? config.DefaultShouldGroup);
            // A group is one entry with the summed amount, drawn with the shared group icon.
            if (group && prize.Consumables.Count > 1) {
                // The grouped entry keeps only the first consumable's type. For example, entries
                // of 2 and 3 become one entry of 5 typed as the first.
                prizes.Add(new PrizeConsumable {
                    Consumable = prize.Consumables[0].Consumable,
                    Amount = prize.Consumables.Sum(c => c.Amount),
                    isGrouped = true
                });
            } else {
                prizes.AddRange(prize.Consumables.Cast<TBase>());
            }
        }
        if (prize.Coupons != null) prizes.AddRange(prize.Coupons.Cast<TBase>());
        if (prize.CarBoosters != null) prizes.AddRange(prize.CarBoosters.Cast<TBase>());
        // The real prize is shown by a bare PrizeReal marker; none of its details are copied.
        if (prize.__isset.realPrize && prize.RealPrize != null) prizes.Add(new PrizeReal());
        return prizes;
    }

    public static List<TBase> ExtractPrizes(this CrewMechanicQueryCarDisassembleResponse response, bool groupPrizes) {
        // The disassembly funds are wrapped in a Prize so they go through the same extraction, and
        // groupPrizes becomes DefaultShouldGroup.
        return new Prize { Funds = response.DisassembleFunds }.ExtractPrizes(new ExtractPrizeConfig { DefaultShouldGroup = groupPrizes });
    }

    public static List<RewardPrize> ToRewardPrizes(this Prize prize) {
        // No config is passed, so consumables stay separate, and Index records each reward's
        // position.
        var rewards = prize.ExtractPrizes().Select(item => new RewardPrize(item)).ToList();
        for (int i = 0; i < rewards.Count; i++) rewards[i].Index = i;
        return rewards;
    }

    public static List<RewardPrize> ToRewardPrizes(this PrizeAwardResult result) {
        var rewards = new List<RewardPrize>();
        if (result == null) return rewards;
        // Collected prizes come first; all entries are numbered again below, together with the
        // pending ones.
        rewards.AddRange(result.CollectedPrize.ToRewardPrizes());
        // Items that did not fit in the inventory wait in the pending list until a slot is bought.
        if (result.PendingInventoryItems != null) {
            foreach (var item in result.PendingInventoryItems) {
                var reward = item.ToRewardPrize();
                reward.IsPending = true;
                rewards.Add(reward);
            }
        }
        // Renumbering across both lists makes the indices run from 0 to n-1 in display order.
        for (int i = 0; i < rewards.Count; i++) rewards[i].Index = i;
        return rewards;
    }

    public static RewardPrize ToRewardPrize(this InventoryItem item) {
        var reward = new RewardPrize { InventoryItem = item };
        // Fields are checked in this order and the first one set wins. An item with none of them
        // keeps its InventoryItem but leaves PrizeItem null.
        if (item.__isset.consumable) reward.PrizeItem = new PrizeConsumable { Consumable = item.Consumable, Amount = item.Amount };
        else if (item.__isset.carBooster) reward.PrizeItem = new PrizeCarBooster { CarBooster = item.CarBooster, Amount = item.Amount };
        else if (item.__isset.upgradeBlueprint) reward.PrizeItem = item.UpgradeBlueprint;
        else if (item.__isset.upgradeBlueprintImprover) reward.PrizeItem = item.UpgradeBlueprintImprover;
        else if (item.__isset.suspensionTuningUpgrade) reward.PrizeItem = item.SuspensionTuningUpgrade;
        else if (item.__isset.wildCard) reward.PrizeItem = item.WildCard;
        return reward;
    }
}
