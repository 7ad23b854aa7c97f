using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;

public class PriceManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;

    // Runs onEnough when the profile can pay the price; otherwise the screen for what is missing opens.
    public void CheckFunds(Price price, Action onEnough)
    {
        var profile = settings.Profile;
        if (price.IsEnough(profile)) {
            onEnough.Fire();
            return;
        }
        if (price.HaveConsumables() && price.Consumables.Any(c => c.Value > profile.GetConsumable(c.Key))) {
            var missing = new Price {
                Amount = Math.Max(0, price.Amount - profile.Funds),
                Consumables = price.Consumables.Where(c => c.Value > profile.GetConsumable(c.Key))
                    .ToDictionary(c => c.Key, c => c.Value - profile.GetConsumable(c.Key))
            };
            uiManager.Open<NotEnoughFundsAndConsumablesController>().Init(missing, price);
        } else if (!price.IsEnoughFunds(profile)) {
            uiManager.Open<NotEnoughFundsController>().Init();
        } else {
            uiManager.Open<NotEnoughPremiumController>();
        }
    }

    // The car ids under a running car offer.
    public List<int> DiscountedCars
    {
        get { return ActiveCarOffers().SelectMany(o => o.CarOffer.Entries).Select(e => e.CarId).Distinct().ToList(); }
    }

    private IEnumerable<SpecialOffer> ActiveCarOffers()
    {
        int now = settings.CurrentServerTimestamp;
        return settings.Profile.SpecialOffers.Where(o => o.Type == OfferType.CAR && o.CarOffer != null &&
            o.CarOffer.Entries != null && now < o.ExpirationTime);
    }

    public SpecialOffer GetSpecialOffer(CustomBuildOrStock car)
    {
        return ActiveCarOffers().FirstOrDefault(o => o.CarOffer.Entries.Any(e => e.CarId == car.Car.Id));
    }

    public CarOfferEntry GetCarOffer(CustomBuildOrStock car)
    {
        var offer = GetSpecialOffer(car);
        return offer == null ? null : offer.CarOffer.Entries.First(e => e.CarId == car.Car.Id);
    }

    public bool IsDiscounted(CustomBuildOrStock car)
    {
        return GetSpecialOffer(car) != null;
    }

    public Price GetDefaultPrice(CustomBuildOrStock car)
    {
        return car.CustomBuild != null && car.CustomBuild.Price != null ? car.CustomBuild.Price.Clone() : car.Car.PurchasePrice;
    }

    // The offer's price, or null when the car has no offer running.
    public Price GetDiscountPrice(CustomBuildOrStock car)
    {
        var entry = GetCarOffer(car);
        if (entry == null) {
            return null;
        }
        var price = GetDefaultPrice(car);
        price.Amount -= price.Amount * entry.DiscountInPercent / 100;
        price.PremiumAmount -= price.PremiumAmount * entry.DiscountInPercent / 100;
        return price;
    }

    // The price to pay in the currency: a soft-only price converts to premium at the divisor of
    // the car's class and tier, and a premium-only car has no soft price.
    public Price GetCurrentPrice(CustomBuildOrStock car, PriceCurrency currency)
    {
        var price = GetDiscountPrice(car) ?? GetDefaultPrice(car);
        if (price.PremiumAmount <= 0) {
            int divisor = settings.Config.GetCarClassTierConfig(car.Car.CarClassTier).PriceToPremiumDivisor;
            price.PremiumAmount = divisor > 0 ? (price.Amount + divisor - 1) / divisor : 0;
        }
        if (car.PremiumOnly || currency == PriceCurrency.Premium) {
            price.Amount = 0;
        }
        if (currency == PriceCurrency.Soft) {
            price.PremiumAmount = 0;
        }
        return price;
    }

    // A real-money amount in the store's currency, e.g. 9.99 USD.
    public string FormatRealPrice(float price)
    {
        string code = inAppPurchaseManager.ISOCurrencyCode;
        string amount = price.ToString("0.00");
        return string.IsNullOrEmpty(code) ? amount : code + " " + amount;
    }
}
