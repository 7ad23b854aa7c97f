using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Offline mode's VIP levels and status, set locally: ten levels, the store's VIP-only products
/// open from level 5, gold status purchase from level 3.
/// </summary>
public class OfflineVipManager : VipManager
{
    private const int Day = 24 * 60 * 60;
    private static readonly int[] LevelPoints = { 100, 300, 700, 1200, 2000, 3000, 5000, 8000, 12000, 20000 };

    private void PostConstruct()
    {
        InitVipConfing(true, false, false, false);
    }

    /// <summary>
    /// active: the VIP config is on. statusFree: the VIP status runs for free, with no end.
    /// statusActive: a paid status runs for 30 days. noStatusPurchase: status can't be bought for
    /// gold. The player starts at level 0 with no points.
    /// </summary>
    public void InitVipConfing(bool active, bool statusFree, bool statusActive, bool noStatusPurchase)
    {
        configActive = active;
        levels.Clear();
        for (int i = 0; i < LevelPoints.Length; i++)
        {
            int level = i + 1;
            var config = new VipLevelConfig
            {
                VipPoints = LevelPoints[i],
                Prize = new Prize { Funds = 1000 * level, PremiumFunds = 5 * level }
            };
            config.Bonuses[VipBonusType.RACE_FUNDS] = 5 * level;
            config.Bonuses[VipBonusType.IN_APP_VIP_POINTS] = 5 * level;
            if (level >= 2)
                config.Bonuses[VipBonusType.MARKET_SLOT] = level / 2;
            if (level >= 3 && !noStatusPurchase)
                config.Bonuses[VipBonusType.VIP_STATUS_PURCHASE] = 5;
            if (level >= 4)
                config.Bonuses[VipBonusType.CONSUMABLE_SLOT] = 1;
            if (level >= 5)
                config.Bonuses[VipBonusType.IN_APP_ACCESS] = 1;
            if (level >= 6)
            {
                config.Bonuses[VipBonusType.CUSTOMIZATIONS] = 1;
                config.Bonuses[VipBonusType.CUSTOMIZATION_COUPON] = 10;
            }
            if (level >= 7)
                config.Bonuses[VipBonusType.VIP_AVATAR_FRAME] = 1;
            if (level >= 8)
                config.Bonuses[VipBonusType.CAR_DISASSEMBLE_FUNDS] = 10;
            levels.Add(config);
        }

        settings.VipConfig = new VipConfig
        {
            LastModified = settings.CurrentServerTimestamp,
            VipStatusPurchase = noStatusPurchase ? null : new VipStatusPurchaseConfig
            {
                Purchases = new List<VipStatusPurchase>
                {
                    new VipStatusPurchase { Days = 1 },
                    new VipStatusPurchase { Days = 7 },
                    new VipStatusPurchase { Days = 30 }
                }
            }
        };

        vipLevel = 0;
        vipPoints = 0;
        collectedPrizes.Clear();
        this.statusFree = statusFree;
        statusEnds = statusFree ? int.MaxValue : statusActive ? settings.CurrentServerTimestamp + 30 * Day : 0;
    }

    /// <summary>
    /// Levels up to the given one count as collected. activateStatus starts a 30-day status (free
    /// or not); otherwise the status stays as it is.
    /// </summary>
    public void SetCurrentVipLevelAndPoints(int level, int points, bool activateStatus, bool statusFree)
    {
        vipLevel = level;
        vipPoints = points;
        collectedPrizes.Clear();
        for (int i = 1; i <= level; i++)
            collectedPrizes.Add(i);
        if (activateStatus)
        {
            statusEnds = settings.CurrentServerTimestamp + 30 * Day;
            this.statusFree = statusFree;
        }
    }
}
