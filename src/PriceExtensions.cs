/*
 * Checks whether a profile can pay a price, and shifts an unaffordable soft amount into premium
 * currency. Nothing here deducts from the profile.
 */
using System;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

public static class PriceExtensions
{
    public static bool IsEnoughFunds(this Price price, Profile profile)
    {
        return price.Amount <= profile.Funds;
    }

    public static bool IsEnoughPremiumFunds(this Price price, Profile profile)
    {
        return price.PremiumAmount <= profile.PremiumFunds;
    }

    public static bool IsEnough(this Price price, Profile profile)
    {
        if (!price.IsEnoughFunds(profile) || !price.IsEnoughPremiumFunds(profile)) {
            return false;
        }
        // Each consumable key is compared with profile.GetConsumable, and a single shortfall fails
        // the whole price.
        if (price.Consumables != null && price.Consumables.Any(c => c.Value > profile.GetConsumable(c.Key))) {
            return false;
        }
        var coupons = profile.Coupons;
        // A coupon key the profile lacks counts as zero owned.
        return price.Coupons == null || price.Coupons.All(c => c.Value <= (coupons.ContainsKey(c.Key) ? coupons[c.Key] : 0));
    }

    // The soft amount the player lacks is paid in premium currency instead, at the divisor of the
    // car's class and tier, rounded up.
    public static void SubtractMissingToPremiumIfRequired(this Price price, Settings settings, Profile profile, EVTELIX.Cars.Car car)
    {
        int missing = price.Amount - profile.Funds;
        if (missing <= 0) {
            return;
        }
        // Taking the maximum with 1 keeps a zero or negative configured divisor out of the
        // division.
        int divisor = Math.Max(1, settings.Config.GetCarClassTierConfig(car.CarClassTier).PriceToPremiumDivisor);
        price.Amount -= missing;
        // This is ceiling division. With missing 250 and divisor 100, Amount drops by 250 to equal
        // profile.Funds, and PremiumAmount rises by (250 + 99) / 100 = 3. The price object itself
        // is changed.
        price.PremiumAmount += (missing + divisor - 1) / divisor;
    }
}
