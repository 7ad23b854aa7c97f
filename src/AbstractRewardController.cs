/*
 * Turns a server prize object into on-screen reward content. SetAward tests the prize's runtime
 * type and hands it to one abstract setter per prize kind, which a subclass such as
 * BigRewardController fills in to show that prize. The injected managers and settings are shared
 * with subclasses, which look up cars, sprites, atlases and prize-box labels through them. They
 * are only set once the subclass has run dependency injection, so SetAward must not be called
 * before that.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;
using Thrift.Protocol;
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public abstract class AbstractRewardController : MonoBehaviour
{

    /// <summary>
    /// Filled by DependencyInjector.Inject; BigRewardController calls it in Awake, and these stay
    /// null until then.
    /// </summary>
    [Inject]
    protected Settings settings;
    [Inject]
    protected UIAssetManager uiAssetManager;
    [Inject]
    protected CarAssetManager carAssetManager;
    [Inject]
    protected SpriteManager SpriteManager;
    [Inject]
    protected PrizeBoxManager prizeBoxManager;

    /// <summary>
    /// Each setter gets the already-cast prize and should activate and fill whatever view section
    /// suits that prize kind.
    /// </summary>
    protected abstract void SetFunds(PrizeFunds price);
    protected abstract void SetPremiumFunds(PrizePremiumFunds price);
    protected abstract void SetCar(PrizeCar prizeCar);
    protected abstract void SetRandomCar(PrizeRandomCar randomCar);
    protected abstract void SetConsumable(PrizeConsumable consumable);
    protected abstract void SetWildCard(WildCard wildCard);
    protected abstract void SetCoupon(PrizeCoupon coupon);
    protected abstract void SetUpgradeBlueprint(UpgradeBlueprint blueprint);
    protected abstract void SetBlueprintImprover(UpgradeBlueprintImprover blueprintImprover);
    protected abstract void SetCarBooster(PrizeCarBooster carBooster);
    protected abstract void SetPrizeBox(PrizePrizeBox prizeBox);
    protected abstract void SetVipPoints(PrizeVipPoints vipPoints);
    protected abstract void SetVipStatusHours(PrizeVipStatusHours vipStatusHours);
    protected abstract void SetCarClassTier(PrizeCarClassTier prize);
    protected abstract void SetSeasonPoint(SeasonPoint seasonPoint);

    protected abstract void SetRealPrize();

    /// <summary>
    /// Checks run top to bottom and the first matching type wins. A prize whose type matches none
    /// of the branches, null included, falls through without showing anything.
    /// </summary>
    public void SetAward(TBase prize)
    {
        if(prize is PrizeCar)
        {
            SetCar((PrizeCar)prize);
        }
        else if(prize is PrizeRandomCar)
        {
            SetRandomCar((PrizeRandomCar)prize);
        }
        else if(prize is PrizeConsumable)
        {
            SetConsumable((PrizeConsumable)prize);
        }
        else if (prize is WildCard)
        {
            SetWildCard((WildCard)prize);
        }
        else if (prize is PrizeCoupon)
        {
            SetCoupon((PrizeCoupon)prize);
        }
        else if(prize is UpgradeBlueprint)
        {
            SetUpgradeBlueprint((UpgradeBlueprint)prize);
        }
        else if(prize is UpgradeBlueprintImprover)
        {
            SetBlueprintImprover((UpgradeBlueprintImprover)prize);
        }
        else if(prize is PrizeCarBooster)
        {
            SetCarBooster((PrizeCarBooster)prize);
        }
        else if(prize is PrizePrizeBox)
        {
            SetPrizeBox((PrizePrizeBox)prize);
        }
        else if(prize is PrizeFunds)
        {
            SetFunds((PrizeFunds)prize);
        }
        else if(prize is PrizePremiumFunds)
        {
            SetPremiumFunds((PrizePremiumFunds)prize);
        }
        else if(prize is PrizeVipPoints)
        {
            SetVipPoints((PrizeVipPoints)prize);
        }
        else if(prize is PrizeVipStatusHours)
        {
            SetVipStatusHours((PrizeVipStatusHours)prize);
        }
        else if(prize is PrizeCarClassTier)
        {
            SetCarClassTier((PrizeCarClassTier)prize);
        }
        else if(prize is SeasonPoint)
        {
            SetSeasonPoint((SeasonPoint)prize);
        }
        else if(prize is PrizeReal)
        {
            // PrizeReal carries no data into the view; the subclass decides what to show.
            SetRealPrize();
        }
    }

    /// <summary>
    /// Maps the booster kind to a localization key, which the caller localizes, for example through
    /// SetInventoryItemsReward in BigRewardController.
    /// </summary>
    protected string GetCarBoosterLabel(PrizeCarBooster booster)
    {
        switch (booster.CarBooster)
        {
            case CarBooster.POWER_BOOST:
                return "labelBoosterName1";
            case CarBooster.GRIP_BOOST: 
                return "labelBoosterName2";
            case CarBooster.NITRO_BOOST: 
                return "labelBoosterName3";
            case CarBooster.PERFECT_RT_BOOST:   
                return "labelBoosterName4";
        }
        // Any booster kind not listed gets an empty key.
        return string.Empty;
    }
}
