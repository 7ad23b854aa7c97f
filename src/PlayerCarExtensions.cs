/*
 * Lets Upgrade.GetAffectionsRelativeCpr be called as a method on a player car, passing the
 * blueprint, the out rank difference and the zero-affection filter through unchanged.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public static class PlayerCarExtensions
{
    public static List<Upgrade.Parameter> GetAffectionsRelativeCpr(this PlayerCar playerCar, UpgradeBlueprint bp, out int potentialRankDiff,
        bool excludeZeroAffections = true)
    {
        return Upgrade.GetAffectionsRelativeCpr(playerCar, bp, out potentialRankDiff, excludeZeroAffections);
    }
}
