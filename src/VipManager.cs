using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// The player's VIP level, points and status, and the bonuses of the VIP levels. The server's
// Vip and VipConfig carry none of them yet, so they are set on this manager (offline mode does).
public class VipManager
{
    public class VipLevelConfig
    {
        public int VipPoints;
        public Dictionary<VipBonusType, int> Bonuses = new Dictionary<VipBonusType, int>();
        public Prize Prize;
    }

    [Inject]
    protected Settings settings;
    [Inject]
    protected UIManager uiManager;

    protected bool configActive;
    protected readonly List<VipLevelConfig> levels = new List<VipLevelConfig>();
    protected int vipLevel;
    protected int vipPoints;
    protected int statusEnds;
    protected bool statusFree;
    protected readonly HashSet<int> collectedPrizes = new HashSet<int>();

    public int CurrentVipLevel { get { return vipLevel; } }

    public int CurrentVipPoints { get { return vipPoints; } }

    public int VipConfigLevelsCount { get { return levels.Count; } }

    public bool IsVipConfigActive()
    {
        return configActive && levels.Count > 0;
    }

    public VipLevelConfig GetVipLevelConfig(int level)
    {
        return level >= 1 && level <= levels.Count ? levels[level - 1] : null;
    }

    public int GetVipStatusActiveIntervalEnds()
    {
        return statusEnds;
    }

    public bool IsVipStatusActive()
    {
        return IsVipConfigActive() && statusEnds > settings.CurrentServerTimestamp;
    }

    public bool IsVipStatusActiveNotFree()
    {
        return IsVipStatusActive() && !statusFree;
    }

    // The lowest level that grants the bonus, or -1 when no level does.
    private int GetBonusLevel(VipBonusType type)
    {
        int index = levels.FindIndex(l => l.Bonuses.ContainsKey(type));
        return index < 0 ? -1 : index + 1;
    }

    // The bonus of the highest reached level that sets it; 0 when none does.
    private int GetBonus(VipBonusType type)
    {
        if (!IsVipConfigActive()) {
            return 0;
        }
        for (int level = Math.Min(vipLevel, levels.Count); level >= 1; level--) {
            int value;
            if (levels[level - 1].Bonuses.TryGetValue(type, out value)) {
                return value;
            }
        }
        return 0;
    }

    private bool HasBonus(VipBonusType type)
    {
        int level = GetBonusLevel(type);
        return IsVipConfigActive() && level != -1 && vipLevel >= level;
    }

    public int GetCustomizationActiveLevel()
    {
        return GetBonusLevel(VipBonusType.CUSTOMIZATIONS);
    }

    public bool IsCustomizationActive()
    {
        return HasBonus(VipBonusType.CUSTOMIZATIONS);
    }

    public bool IsAvatarFrameActive()
    {
        return HasBonus(VipBonusType.VIP_AVATAR_FRAME) && IsVipStatusActive();
    }

    public bool IsVipStatusPurchaseActive()
    {
        return HasBonus(VipBonusType.VIP_STATUS_PURCHASE) && settings.VipConfig != null &&
               settings.VipConfig.VipStatusPurchase != null && settings.VipConfig.VipStatusPurchase.Purchases != null;
    }

    public bool IsProductAvailable(PurchaseProduct product)
    {
        return !product.VipOnly || HasBonus(VipBonusType.IN_APP_ACCESS);
    }

    // A coupon is worth its pricelist price, plus the VIP level's coupon bonus.
    public Price GetCustomizationCouponPrice()
    {
        var price = settings.GetPrice(network_commonConstants.COUPON_PRICELIST[Coupon.CUSTOMIZATION]) ?? new Price();
        price.PremiumAmount += GetBonus(VipBonusType.CUSTOMIZATION_COUPON);
        return price;
    }

    public int GetAdditionalConsumablesSlots()
    {
        return GetBonus(VipBonusType.CONSUMABLE_SLOT);
    }

    public int GetAdditionalMarketSlots()
    {
        return GetBonus(VipBonusType.MARKET_SLOT);
    }

    public int GetCarDisassemblePercentageBonus()
    {
        return GetBonus(VipBonusType.CAR_DISASSEMBLE_FUNDS);
    }

    // The product's points plus the level's percentage bonus on them, rounded up.
    public int GetVipPoints(InAppProductInfo product)
    {
        if (product == null || product.Product == null) {
            return 0;
        }
        int points = product.Product.VipPoints;
        return points + Mathf.CeilToInt(points * GetBonus(VipBonusType.IN_APP_VIP_POINTS) / 100f);
    }

    // The level's gold price of one status day, times the days.
    public int GetVipStatusPurchasePrice(VipStatusPurchase purchase)
    {
        return GetBonus(VipBonusType.VIP_STATUS_PURCHASE) * purchase.Days;
    }

    public virtual void PurchaseVipStatusForGold(VipStatusPurchase purchase, Action onSuccess, Action onFailure)
    {
        var price = new Price { PremiumAmount = GetVipStatusPurchasePrice(purchase) };
        if (!price.IsEnoughPremiumFunds(settings.Profile)) {
            uiManager.Open<NotEnoughPremiumController>();
            onFailure.Fire();
            return;
        }
        settings.Profile.PremiumFunds -= price.PremiumAmount;
        statusEnds = Math.Max(statusEnds, settings.CurrentServerTimestamp) + purchase.Days * 24 * 60 * 60;
        statusFree = false;
        onSuccess.Fire();
    }

    public PrizeAwardResult CollectPrize(int level)
    {
        var config = GetVipLevelConfig(level);
        if (config == null || config.Prize == null || level > vipLevel || !collectedPrizes.Add(level)) {
            return null;
        }
        var profile = settings.Profile;
        profile.Funds += config.Prize.Funds;
        profile.PremiumFunds += config.Prize.PremiumFunds;
        return new PrizeAwardResult { CollectedPrize = config.Prize, FullPrize = config.Prize };
    }

    public void ShowVipScreen(Action onClosed = null)
    {
        var screen = uiManager.Open<VipInfoScreen>();
        if (onClosed != null) {
            screen.OnClosed += onClosed;
        }
    }

    // Shows the levels reached since the last time, one by one; onDone runs when it closes, or at
    // once when there is nothing new. While the top screen is not shown yet (one opening or
    // animating), nothing opens over it: the levels wait for a later call.
    public void ShowVipProgressPopup(Action onDone = null)
    {
        string key = "VipLevelShown_" + settings.Profile.Id;
        int shown = PlayerPrefs.GetInt(key, 0);
        if (!IsVipConfigActive() || vipLevel <= shown || (uiManager.ActiveScreen != null && !uiManager.ActiveScreen.Shown)) {
            onDone.Fire();
            return;
        }
        PlayerPrefs.SetInt(key, vipLevel);
        var popup = uiManager.Open<VipStatusPopupScreen>();
        popup.Init(VipStatusPopupScreen.PopupMode.NewVipLevel, shown + 1, vipLevel);
        if (onDone != null) {
            popup.OnClosed += onDone;
        }
    }
}
