using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public static class CareerStageExtenstion
{ 
    /// <summary>
    /// Возвращает Лицензии, которые дает этап CarClassLevel
    /// </summary>
    /// <returns><see cref="List{CarClassTier}"/></returns>
    public static List<CarClassTier> LicenseReward(this CarClassLevel stage)
    {
        // Stages from TIER_CLASS_C upward grant no further licences, so callers get null rather
        // than an empty list and must check for it.
        if (stage >= CarClassLevel.TIER_CLASS_C)
        {
            return null;
        }
        // The reward is the licence tiers of the next class level, so finishing a stage opens the
        // one after it.
        return CarClassLevelExtensions.ToClassTierKeysList(stage + 1);
    }
}
