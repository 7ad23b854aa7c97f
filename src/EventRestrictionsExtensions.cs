/*
 * Checks a player's car against event restrictions. GetAllRestrictionErrorCodes collects one error
 * code per failed rule. A rule counts only when its field is set and holds a usable value. The two
 * suitable-car methods run this for every car in the profile: one keeps cars with no errors, the
 * other keeps cars whose errors are all in UpgradableErrors. IsAllClassesPresented tells whether
 * the tier list covers every class in network_commonConstants.CAR_CLASS_TIER_CODE.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Profile = EVTELIX.Profile;
using Restrictions = EVTELIX.Network.Thrift.Model.EventRestrictions;

public static class EventRestrictionsExtensions
{
    // Cars without an atelier count as stock, which the server names atelier 1000.
    private const int StockAtelier = 1000;

    // Rules a car can meet later by upgrading; a car failing none but these is partially suitable
    // (so exactly suitable cars are in the partial list too).
    private static readonly RestrictionErrorCode[] UpgradableErrors =
    {
        RestrictionErrorCode.INVALID_CAR_POTENTIAL_RANK,
        RestrictionErrorCode.INVALID_CAR_POWER,
        RestrictionErrorCode.INVALID_CAR_WEIGHT
    };

    public static List<RestrictionErrorCode> GetAllRestrictionErrorCodes(this Restrictions restrictions, PlayerCar playerCar)
    {
        var errors = new List<RestrictionErrorCode>();
        var stockCar = playerCar.StockCar;
        // The class tier rule repeats the IsRestricted test inline, because CarClassTiers is not a
        // List<int>. A missing or empty tier list lets every car through.
        if (restrictions.__isset.carClassTiers && restrictions.CarClassTiers != null && restrictions.CarClassTiers.Count > 0 && !restrictions.CarClassTiers.Contains(playerCar.CarClassTier))
            errors.Add(RestrictionErrorCode.INVALID_CAR_CLASS_TIER);
        if (IsRestricted(restrictions.__isset.carCountries, restrictions.CarCountries) && !restrictions.CarCountries.Contains(stockCar.CountryId))
            errors.Add(RestrictionErrorCode.INVALID_CAR_COUNTRY);
        if (IsRestricted(restrictions.__isset.carBrands, restrictions.CarBrands) && !restrictions.CarBrands.Contains(stockCar.BrandId))
            errors.Add(RestrictionErrorCode.INVALID_CAR_MARK);
        if (IsRestricted(restrictions.__isset.carModels, restrictions.CarModels) && !restrictions.CarModels.Contains(stockCar.Id))
            errors.Add(RestrictionErrorCode.INVALID_CAR_MODEL);
        // A car with no TuningAtelier is checked as StockAtelier, so a list holding 1000 admits
        // stock cars.
        if (IsRestricted(restrictions.__isset.carTuningAteliers, restrictions.CarTuningAteliers)
            && !restrictions.CarTuningAteliers.Contains(stockCar.TuningAtelier.HasValue ? (int)stockCar.TuningAtelier.Value : StockAtelier))
            errors.Add(RestrictionErrorCode.INVALID_CAR_TUNING_ATELIER);
        if (IsRestricted(restrictions.__isset.carEngines, restrictions.CarEngines) && !restrictions.CarEngines.Contains((int)stockCar.car_.Engine))
            errors.Add(RestrictionErrorCode.INVALID_CAR_ENGINE);
        // The rank rule applies only when both bounds are set and non-negative. If either one is
        // missing, or below zero, any CarRank passes; otherwise the range is inclusive.
        if (restrictions.__isset.carPotentialRankMin && restrictions.CarPotentialRankMin >= 0 && restrictions.__isset.carPotentialRankMax && restrictions.CarPotentialRankMax >= 0
            && (playerCar.CarRank < restrictions.CarPotentialRankMin || playerCar.CarRank > restrictions.CarPotentialRankMax))
            errors.Add(RestrictionErrorCode.INVALID_CAR_POTENTIAL_RANK);
        // Power and weight are judged on the car with its active upgrades. The float values are
        // rounded to the nearest integer, so a power of 149.6 is checked as 150.
        var result = playerCar.GetActiveUpgradesResult();
        if (restrictions.__isset.carPower && !InRange(restrictions.CarPower, Mathf.RoundToInt(result.Power)))
            errors.Add(RestrictionErrorCode.INVALID_CAR_POWER);
        if (restrictions.__isset.carWeight && !InRange(restrictions.CarWeight, Mathf.RoundToInt(result.Weight)))
            errors.Add(RestrictionErrorCode.INVALID_CAR_WEIGHT);
        return errors;
    }

    public static long[] GetAllExactSuitableCars(this Restrictions restrictions, Profile profile)
    {
        // Every car in the profile is checked in full, one after another.
        return profile.PlayerCars.Where(c => restrictions.GetAllRestrictionErrorCodes(c).Count == 0).Select(c => c.Id).ToArray();
    }

    public static long[] GetAllPartialSuitableCars(this Restrictions restrictions, Profile profile)
    {
        // All returns true for an empty error list, so a car with no errors also qualifies.
        return profile.PlayerCars.Where(c => restrictions.GetAllRestrictionErrorCodes(c).All(e => UpgradableErrors.Contains(e)))
            .Select(c => c.Id).ToArray();
    }

    // True when the tier list names every class of every tier.
    public static bool IsAllClassesPresented(this Restrictions restrictions)
    {
        // For each tier key in CAR_CLASS_TIER_CODE, every class key of its inner map must appear
        // as a (tier, class) pair in CarClassTiers. A null list returns false.
        return restrictions.CarClassTiers != null && network_commonConstants.CAR_CLASS_TIER_CODE.All(tier => tier.Value.Keys.All(cls =>
            restrictions.CarClassTiers.Contains(new CarClassTier { Tier = tier.Key, CarClass = cls })));
    }

    /// <summary>
    /// A rule is active only when its field is set and the list is non-null and non-empty. An empty
    /// list means no restriction, not that every car is banned.
    /// </summary>
    private static bool IsRestricted(bool isSet, List<int> values)
    {
        return isSet && values != null && values.Count > 0;
    }

    // A negative bound switches the range rule off.
    private static bool InRange(IntRange range, int value)
    {
        // A null range also passes. The bounds are inclusive; for example, with Min 100 and Max
        // 200, 200 passes and 250 fails.
        return range == null || range.Min < 0 || range.Max < 0 || (value >= range.Min && value <= range.Max);
    }
}
