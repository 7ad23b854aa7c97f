/*
 * Maps each kind of reward, upgrade, shop and HUD item to a sprite by composing an asset name and
 * asking the injected UIAssetManager to load it, either by name through LoadSpriteFromAtlas or by
 * resource-style path through LoadSprite. Enum arguments are joined into names with string
 * concatenation or interpolation, which uses the enum member name, while casts to int give numeric
 * segments. A few methods chain lookups from most specific to most general, moving on when a load
 * gives null. The class keeps no state beyond the injected asset manager.
 */
using System;
using UnityEngine;

public class SpriteManager
{
    #region injection
    /// <summary>
    /// Filled by injection; every method below calls it, so none of them work before injection has
    /// run.
    /// </summary>
    [Inject]
    private UIAssetManager assetManager;
    #endregion

    public Sprite GetRealPrize()
    {
        return assetManager.LoadSpriteFromAtlas("RealPrize");
    }

    public Sprite GetConsumableGroupSmall()
    {
        return assetManager.LoadSpriteFromAtlas("Consumable-Random");
    }

    public Sprite GetConsumableGroupBig()
    {
        return assetManager.LoadSpriteFromAtlas("Consumable-All");
    }

    /// <summary>
    /// The name is "Consumable-" followed by the member name of type, since concatenating an enum
    /// with a string calls its ToString.
    /// </summary>
    public Sprite GetConsumableIcon(EVTELIX.Network.Thrift.Model.Consumable type)
    {
        return assetManager.LoadSpriteFromAtlas("Consumable-" + type);
    }

    public Sprite GetFundIcon()
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Credits");
    }

    public Sprite GetPremiumFundIcon()
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Gold");
    }

    public Sprite GetSeasonPointIcon()
    {
        return assetManager.LoadSpriteFromAtlas("Reward-SeasonPoint");
    }

    public Sprite GetCouponSprite()
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Coupon");
    }

    public Sprite GetCouponSmallSprite()
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Coupon-Small");
    }

    public Sprite GetImpoverSprite(EVTELIX.Network.Thrift.Model.UpgradeBlueprintImproverType type)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Improver-Small-" + type);
    }

    public Sprite GetWildCardSprite(EVTELIX.Network.Thrift.Model.WildCardType type)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-WildCard-" + type);
    }

    /// <summary>
    /// The number is used as written, so plusPoints 3 asks for "Reward-Blueprint-Small-3".
    /// </summary>
    public Sprite GetBlueprintUpgradeIcon(int plusPoints)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Blueprint-Small-" + plusPoints);
    }

    /// <summary>
    /// Delegates to the int overload, so both overloads share one naming scheme.
    /// </summary>
    public Sprite GetBlueprintUpgradeIcon(EVTELIX.Network.Thrift.Model.UpgradeBlueprint upgrade)
    {
        return GetBlueprintUpgradeIcon(upgrade.PlusPoints);
    }

    public Sprite GetBoosterIcon(EVTELIX.Network.Thrift.Model.CarBooster booster)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Underground-" + booster);
    }

    public Sprite GetChestIcon(EVTELIX.Network.Thrift.Model.PrizeBoxType type)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Chest-" + type);
    }

    public Sprite GetChestSmallIcon(EVTELIX.Network.Thrift.Model.PrizeBoxType type)
    {
        return assetManager.LoadSpriteFromAtlas("Reward-Chest-Small-" + type);
    }

    /// <summary>
    /// Uses LoadSprite with a "PremiumShop/" path rather than an atlas name, unlike the chest icons
    /// above.
    /// </summary>
    public Sprite GetPrizeboxBackground(EVTELIX.Network.Thrift.Model.PrizeBoxType type)
    {
        return assetManager.LoadSprite("PremiumShop/Prizebox-" + type);
    }

    public Sprite GetRandomCarSmallIcon()
    {
        return assetManager.LoadSpriteFromAtlas("RandomCar");
    }

    /// <summary>
    /// Uses the bare category member name, with "UpgradeCategory" passed as the second argument.
    /// </summary>
    public Sprite GetUpgradeCategorySprite(EVTELIX.Network.Thrift.Model.UpgradeCategory category)
    {
        return assetManager.LoadSpriteFromAtlas(category.ToString(), "UpgradeCategory");
    }

    /// <summary>
    /// The marker name ends in the upgrade's PlusPoints, so PlusPoints 2 gives
    /// "Marker-Category-Unit-2".
    /// </summary>
    public Sprite GetUpgadeUnitMarker(EVTELIX.Network.Thrift.Model.PlayerCarUpgrade upgrade)
    {
        return assetManager.LoadSpriteFromAtlas("Marker-Category-Unit-" + upgrade.PlusPoints);
    }

    public Sprite GetEmptyUpgadeUnitMarker()
    {
        return assetManager.LoadSpriteFromAtlas("Marker-Category-Unit-empty");
    }

    /// <summary>
    /// Tries three paths in order. If Brand is set and PlusPoints is 3, Category casts to 2 and
    /// Unit to 5, it asks for "Upgrades/{Brand}-3-c2p5", then "Upgrades/{Brand}-any-c2p5", then the
    /// generic "Upgrades/c2p5".
    /// </summary>
    public Sprite GetUpgradeUnitImage(EVTELIX.Network.Thrift.Model.UpgradeBlueprint bp)
    {
        Sprite result = null;
        // Brand is read only when the Thrift isset flag says it was set; otherwise the generic
        // image is used at once.
        if (bp.__isset.brand)
        {
            result = assetManager.LoadSprite($"Upgrades/{bp.Brand}-{bp.PlusPoints}-c{((int)bp.Category)}p{((int)bp.Unit)}", true) ??
                     assetManager.LoadSprite($"Upgrades/{bp.Brand}-any-c{((int)bp.Category)}p{((int)bp.Unit)}", true);
        }

        return result != null
            ? result
            : GetUpgradeUnitImage(bp.Category, bp.Unit);
    }

    /// <summary>
    /// The path uses the numeric values of category and unit, not their names.
    /// </summary>
    public Sprite GetUpgradeUnitImage(EVTELIX.Network.Thrift.Model.UpgradeCategory category, EVTELIX.Network.Thrift.Model.UpgradeUnit unit)
    { 
        return assetManager.LoadSprite($"Upgrades/c{((int)category)}p{((int)unit)}");
    }

    public Sprite GetSuspensionUgradeImage(EVTELIX.Network.Thrift.Model.SuspensionTuningUpgrade tuningUpgrade)
    {
        // The tuning type value is shifted down by one and the category segment is fixed at 7, so
        // a type with value 1 loads "Upgrades/c7p0".
        int index = ((int) tuningUpgrade.Type) - 1;
        return assetManager.LoadSprite($"Upgrades/c7p{index}");
    }

    public Sprite GetUpgradeUnitImageUnknown()
    {
        return assetManager.LoadSprite($"Upgrades/Unknown");
    }
    
    /// <summary>
    /// When Brand is set, it tries "{Brand}-{PlusPoints}" and then "{Brand}-any" with
    /// "Manufacturers" as the second argument. If neither loads, it falls back to the car-based
    /// overload below.
    /// </summary>
    public Sprite GetManufacturerLogo(EVTELIX.Cars.Car car, EVTELIX.Network.Thrift.Model.UpgradeBlueprint bp)
    {
        Sprite result = null;
        if (bp.__isset.brand)
        {
            result = assetManager.LoadSpriteFromAtlas($"{bp.Brand}-{bp.PlusPoints}", "Manufacturers")
                   ?? assetManager.LoadSpriteFromAtlas($"{bp.Brand}-any", "Manufacturers");
        }

        return result != null
            ? result
            : GetManufacturerLogo(car, bp.Category);
    }

    /// <summary>
    /// A car's TuningAtelier, when present, decides the logo by itself. Otherwise the primary
    /// attribute of the car's upgrade assembly for this category picks a fixed name. Any attribute
    /// without a case leaves assetName as initialised.
    /// </summary>
    public Sprite GetManufacturerLogo(EVTELIX.Cars.Car car, EVTELIX.Network.Thrift.Model.UpgradeCategory category)
    {
        string assetName = string.Empty;

        if (car.TuningAtelier != null)
        {
            assetName = car.TuningAtelier.ToString();
        }
        else
        {
            var upgradeAssembly = EVTELIX.Upgrades.GetUpgradeAssembly(car.Upgrades, category);
            switch (upgradeAssembly.Primary)
            {
                // POWER and TORQUE share one logo, and so do the two nitro attributes below.
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.POWER:
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.TORQUE:
                    assetName = "DEC"; break;
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.WEIGHT:
                    assetName = "Tokyo-Auto-Zaibatsu"; break;
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.DURABILITY:
                    assetName = "EP-LTD"; break;
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.GRIP:
                    assetName = "SCA-Pneumatique"; break;
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.NITRO_TORQUE:
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.NITRO_DURATION:
                    assetName = "Carbon"; break;
                case EVTELIX.Network.Thrift.Model.UpgradeAttribute.SHIFT_TIME:
                    assetName = "Antrieb"; break;
            }
        }

        return assetManager.LoadSpriteFromAtlas(assetName, "Manufacturers");
    }

    public Sprite GetSubscriptionBackground(EVTELIX.Network.Thrift.Model.SubscriptionSubType type)
    {
        return assetManager.LoadSprite("PremiumShop/Subscription-" + type);
    }

    /// <summary>
    /// The country id is appended as a number, so 5 asks for "country_5", with "Flags" as the
    /// second argument.
    /// </summary>
    public Sprite GetCountryIcon(int countryId)
    {
        return assetManager.LoadSpriteFromAtlas("country_" + countryId, "Flags");
    }

    public Sprite GetClanLogo(int clanId)
    {
        return assetManager.LoadSpriteFromAtlas("Clanlogo" + clanId);
    }

    /// <summary>
    /// Falls back to the "CareerOffer/Unknown" sprite when the car-specific one gives null.
    /// </summary>
    public Sprite GetCareerOfferCar(EVTELIX.Cars.Car car)
    {
        Sprite sprite = assetManager.LoadSprite("CareerOffer/" + car.AdditionalAssetName);
        if (sprite == null)
        {
            sprite = assetManager.LoadSprite("CareerOffer/Unknown");
        }
        return sprite;
    }

    public Sprite GetHolidayCharacter(EVTELIX.Network.Thrift.Model.SpecialAppearance specialAppearance)
    {
        return assetManager.LoadSprite("Holiday/Character-" + specialAppearance);
    }

    public Sprite GetHolidayCollectible(EVTELIX.Network.Thrift.Model.SpecialAppearance specialAppearance)
    {
        return assetManager.LoadSprite("Holiday/Collectible-" + specialAppearance);
    }

    /// <summary>
    /// All spaces are removed before lookup, so "A B" becomes "AB". A null brandName throws on
    /// Replace.
    /// </summary>
    public Sprite GetBrandSprite(string brandName)
    {
        return assetManager.LoadSpriteFromAtlas(brandName.Replace(" ", string.Empty), "Brands");
    }

    public Sprite GetSeasonLeagueOrQualificationIcon(EVTELIX.Network.Thrift.Model.SeasonLeague? leagueOrQualification)
    {
        // A null league means qualification and gives "LeagueIconQ". Otherwise the numeric value
        // is used, so a league with value 2 gives "LeagueIcon2".
        return assetManager.LoadSpriteFromAtlas("LeagueIcon" + (leagueOrQualification != null ? ((int)leagueOrQualification).ToString() : "Q"));
    }

    public Sprite GetDriftControlIcon(EVTELIX.Client.Thrift.Model.DriftHudControl driftHudControl)
    {
        return assetManager.LoadSpriteFromAtlas(driftHudControl.ToString());
    }
}
