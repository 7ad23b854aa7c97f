using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// Career stage and licence levels: each level covers some classes of one tier. The street levels
// come first (D to S1), then the race ones (D_C to A_A1_S), then the first pro one.
public static class CarClassLevelExtensions
{
    private static readonly Dictionary<CarClassLevel, CarClassTierCode[]> Levels = new Dictionary<CarClassLevel, CarClassTierCode[]>
    {
        { CarClassLevel.D, new[] { CarClassTierCode.sD } },
        { CarClassLevel.C, new[] { CarClassTierCode.sC } },
        { CarClassLevel.B, new[] { CarClassTierCode.sB } },
        { CarClassLevel.B1, new[] { CarClassTierCode.sB1 } },
        { CarClassLevel.A_A1, new[] { CarClassTierCode.sA, CarClassTierCode.sA1 } },
        { CarClassLevel.S1, new[] { CarClassTierCode.sS, CarClassTierCode.sS1 } },
        { CarClassLevel.D_C, new[] { CarClassTierCode.rD, CarClassTierCode.rC } },
        { CarClassLevel.B_B1, new[] { CarClassTierCode.rB, CarClassTierCode.rB1 } },
        { CarClassLevel.A_A1_S, new[] { CarClassTierCode.rA, CarClassTierCode.rA1, CarClassTierCode.rS } },
        { CarClassLevel.TIER_CLASS_C, new[] { CarClassTierCode.pD, CarClassTierCode.pC } }
    };

    // withFunClass adds the FUN class of the level's tier.
    public static List<CarClassTier> ToClassTierKeysList(this CarClassLevel level, bool withFunClass = false)
    {
        var result = new List<CarClassTier>();
        CarClassTierCode[] codes;
        if (!Levels.TryGetValue(level, out codes))
        {
            return result;
        }
        foreach (var code in codes)
        {
            var classTier = network_commonConstants.CAR_CLASS_TIER[code];
            result.Add(new CarClassTier { CarClass = classTier.CarClass, Tier = classTier.Tier });
        }
        if (withFunClass)
        {
            result.Add(new CarClassTier { CarClass = CarClass.FUN, Tier = result[0].Tier });
        }
        return result;
    }

    // FUN goes with the first level of its tier; another class no level names (race EXOTIC) with
    // the last one.
    public static CarClassLevel GetCarClassLevel(Tier tier, CarClass carClass)
    {
        CarClassLevel? firstOfTier = null;
        CarClassLevel? lastOfTier = null;
        foreach (var level in Levels)
        {
            foreach (var tierCode in level.Value)
            {
                var classTier = network_commonConstants.CAR_CLASS_TIER[tierCode];
                if (classTier.Tier != tier)
                {
                    continue;
                }
                if (classTier.CarClass == carClass)
                {
                    return level.Key;
                }
                firstOfTier = firstOfTier ?? level.Key;
                lastOfTier = level.Key;
            }
        }
        if (carClass == CarClass.FUN && firstOfTier.HasValue)
        {
            return firstOfTier.Value;
        }
        return lastOfTier ?? CarClassLevel.D;
    }

    public static CarClassLevel ToCarClassLevel(this CarClassTier classTier)
    {
        return GetCarClassLevel(classTier.Tier, classTier.CarClass);
    }
}
