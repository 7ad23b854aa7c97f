/*
 * Builds and sends car purchase, rename, upgrade-offer and test-drive requests through the client,
 * and answers eligibility questions from the profile and config. Both PurchaseCar overloads end in
 * the virtual SendPurchaseReq. The overload that takes shop data gets its price, special offer and
 * customization from PriceManager and CarAssetManager. Optional request fields are assigned only
 * when a value is present. Results reach callers only through the callbacks passed to client.Send.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Thrift.Collections;
using UnityEngine;
using Profile = EVTELIX.Profile;

public class CarPurchaseManager
{
    [Inject]
    protected Settings settings;

    [Inject]
    private Client client;

    [Inject]
    private SystemTools systemTools;

    [Inject]
    private PriceManager priceManager;

    [Inject]
    private CarAssetManager carAssetManager;

    public IEnumerable<Car> ShopCars
    {
        get { return settings.Cars.Active; }
    }

    /// <summary>
    /// Assigning a Thrift property marks it as set, so the name, custom build id, customization and
    /// offer id are assigned only when they are non-empty or non-null. Otherwise the server sees
    /// them as absent.
    /// </summary>
    protected virtual void SendPurchaseReq(Price price, string specialOfferId, int carId, string newCarName,
        string customBuildCarId, Customization customization, Action<PurchaseCarResponse> onSuccess,
        Func<Exception, bool> onFailure)
    {
        var req = new PurchaseCarRequest
        {
            CarId = carId,
            PurchasePrice = price,
        };
        if (!string.IsNullOrEmpty(newCarName))
        {
            req.Name = newCarName;
        }
        if (!string.IsNullOrEmpty(customBuildCarId))
        {
            req.CustomBuildId = customBuildCarId;
        }
        if (customization != null)
        {
            req.Customization = customization;
        }

        if (!string.IsNullOrEmpty(specialOfferId))
        {
            req.SpecialOfferId = specialOfferId;
        }


        client.Send<PurchaseCarRequest, PurchaseCarResponse>(Operation.PURCHASE_CAR,
            req, onSuccess, onFailure);
    }

    public void PurchaseCar(Car car, string customBuildCarId, string specialOfferId, string newCarName,
        Price price, Customization customization, Action<PurchaseCarResponse> onSuccess,
        Func<Exception, bool> onError = null)
    {
        SendPurchaseReq(price, specialOfferId, car.Id, newCarName, customBuildCarId, 
            customization, onSuccess, onError);
    }

    public void PurchaseCar(CustomBuildOrStock shopData, string newCarName,
        PriceCurrency currency,
        Action<PurchaseCarResponse> onSuccess,
       Func<Exception, bool> errorHandler = null)
    {
        Customization customization = GetCustomization(shopData);
        Price priceToPay = priceManager.GetCurrentPrice(
            shopData,
            currency);

        // When there is no discount, the offer id is an empty string, which SendPurchaseReq then
        // leaves out of the request.
        string specialOfferId = priceManager.IsDiscounted(shopData) ? priceManager.GetSpecialOffer(shopData).Id : string.Empty;

        SendPurchaseReq(priceToPay, specialOfferId,
            shopData.Car.Id, newCarName, shopData.CustomBuildId, customization,
            onSuccess, errorHandler
            );
    }

    /// <summary>
    /// A stored customization is sent only for stock entries (CustomBuild is null) that have data
    /// for the car id. TryGetValue leaves data null when the id is missing, so the result is null
    /// in that case too.
    /// </summary>
    protected Customization GetCustomization(CustomBuildOrStock car)
    {
        CarCustomizationData data;
        carAssetManager.CarToCustomizationData.TryGetValue(car.Car.Id, out data);
        return (car.CustomBuild == null && data != null) ? data.ToThrift() : null;
    }

    /// <summary>
    /// A car must be unlocked in the profile. For example, a BuyingUnlockable car whose id is not
    /// in CarsUnlockedForPurchase is forbidden, so it counts as purchasable only when forPremium is
    /// true.
    /// </summary>
    public bool IsPurchasable(Car car, bool forPremium = false)
    {
        return settings.Profile.Locks.IsCarUnlocked(car) && (forPremium || !IsPurchaseForbidden(car));
    }

    public bool IsPurchaseForbidden(Car car)
    {
        return car.BuyingUnlockable && !settings.Profile.CarsUnlockedForPurchase.Contains(car.Id);
    }

    public bool IsPurchaseForbidden(CustomizationAsset customizationAsset)
    {
        return customizationAsset.BuyingUnlockable &&
               !settings.Profile.CustomizationAssetsUnlockedForPurchase.Contains(customizationAsset.Id);
    }

    public bool IsPurchaseForbiddenByAchievementLevel(Car car)
    {
        var unlocksByAchievementLevels =
            settings.Config.CarsUnlocksByAchievementLevels(settings.Profile.AchievementLevelVersion);
        return IsPurchaseForbiddenByAchievementLevel(car.Id, unlocksByAchievementLevels);
    }

    public bool IsPurchaseForbiddenByAchievementLevel(CustomizationAsset customizationAsset)
    {
        var unlocksByAchievementLevels =
            settings.Config.CustomizationAssetsUnlocksByAchievementLevels(settings.Profile.AchievementLevelVersion);
        return IsPurchaseForbiddenByAchievementLevel(customizationAsset.Id, unlocksByAchievementLevels);
    }

    /// <summary>
    /// An id missing from the map needs level 0. An id that needs level 5 is forbidden while the
    /// profile's level is 3, and allowed from level 5.
    /// </summary>
    private bool IsPurchaseForbiddenByAchievementLevel(int id, Dictionary<int, int> unlocksByAchievementLevels)
    {
        if (settings.Profile == null)
        {
            return false;
        }

        var requiredLevel = unlocksByAchievementLevels.ContainsKey(id) ? unlocksByAchievementLevels[id] : 0;
        return settings.Profile.AchievementLevel < requiredLevel;
    }

    public virtual void ChangePlayerCarName(PlayerCar playerCar, string name, Action onSuccess)
    {
        // When name.IsEmpty() is true, nothing is sent and onSuccess is not called.
        if (!name.IsEmpty())
        {
            client.Send<CustomizeRequest, CustomizeResponse>(Operation.PLAYER_CAR_CUSTOMIZE,
                new CustomizeRequest
                {
                    PlayerCarId = playerCar.Id,
                    Name = name
                },
                response => onSuccess.Fire()
                );
        }            
    }

    public virtual void PurchaseCarOffer(Profile profile, PlayerCar playerCar, CarUpgradeOffer carOffer, Action onSuccess)
    {
        var request = new PurchaseCarUpgradeOfferRequest
        {
            CarUpgradeOffer = carOffer,
        };

        // The error handler is empty, so onSuccess is the only callback the caller ever gets.
        client.Send<PurchaseCarUpgradeOfferRequest, PurchaseCarUpgradeOfferResponse>(
            Operation.PURCHASE_CAR_OFFER, request, resp => onSuccess(), ex => { });
    }

    public virtual void StartTestDrive(Car car, CarCustomBuild customBuiltCar, Price price, Action<CarDetails> callback, Action onFailure)
    {
        var req = new TestDriveRequest
        {
            CarId = car.Id,
            TestDrivePrice = price
        };

        // The custom build id is set only when a custom build is given. On success the callback
        // gets resp.Details.
        if (customBuiltCar != null)
        {
            req.CarCustomBuildId = customBuiltCar.Id;
        }

        client.Send<TestDriveRequest, TestDriveResponse>(Operation.TEST_DRIVE, req,
            resp => callback(resp.Details),
            ex => onFailure.Fire());
    }
}
