/*
 * Holds one race's rewards: an int race prize, consumable counts, flags for blueprint, wild card
 * and team-point prizes, and team point and customization coupon amounts.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class RaceAwardsModel
{
    public int RacePrize;
    public Dictionary<Consumable, int> RewardConsumables;
    public bool HaveBlueprintPrize;
    public bool HaveWildcardPrize;
    public bool HaveTeamPointsPrize;
    public int TeamPointsPrize;
    public int CustomizationCouponsPrize;
}
