/*
 * Joins a store product's reported fields with the server product of the same sku through the
 * copying constructor. That constructor also takes a table of cash multipliers by license. Every
 * flag and amount falls back to false, null or 0 when no server product is joined. Base and bonus
 * amounts pass through Multiply, which scales them by the player's license multiplier only when
 * the product asks for it.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

// A store product as the store reports it (sku, title, price text), joined with the server's
// product of the same sku.
public class InAppProductInfo
{
    /// <summary>
    /// Multiplier per license; a null table leaves amounts unscaled.
    /// </summary>
    private readonly Dictionary<License, int> cashMultipliers;

    public string Sku { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Price { get; set; }
    public decimal LocalizedPrice { get; set; }
    public string CurrencyCode { get; set; }
    /// <summary>
    /// Set only by the joining constructor, so it is null for an info made with the empty
    /// constructor.
    /// </summary>
    public PurchaseProduct Product { get; private set; }

    public InAppProductInfo()
    {
    }

    public InAppProductInfo(InAppProductInfo info, PurchaseProduct product, Dictionary<License, int> cashMultipliers)
    {
        Sku = info.Sku;
        Title = info.Title;
        Description = info.Description;
        Price = info.Price;
        LocalizedPrice = info.LocalizedPrice;
        CurrencyCode = info.CurrencyCode;
        Product = product;
        this.cashMultipliers = cashMultipliers;
    }

    public string ServerId { get { return Product == null ? null : Product.Id; } }

    public bool IsFeatured { get { return Product != null && Product.Featured; } }

    public bool IsSpecial { get { return Product != null && Product.Special; } }

    public bool IsGold { get { return Product != null && Product.CurrencyType == CurrencyType.GOLD; } }

    public bool IsCash { get { return Product != null && Product.CurrencyType == CurrencyType.CASH; } }

    /// <summary>
    /// Counts as a subscription whenever the subscription type field is set, whatever its value.
    /// </summary>
    public bool IsSubscription { get { return Product != null && Product.__isset.subscriptionType; } }

    // Cash amounts grow with the player's license when the product says so.
    private int Multiply(int amount, Profile profile)
    {
        int multiplier;
        // A license missing from the table leaves the amount as it is; e.g. base 100 with
        // multiplier 3 gives 300.
        if (Product.UseCashMultiplier && cashMultipliers != null && cashMultipliers.TryGetValue(profile.License, out multiplier)) {
            return amount * multiplier;
        }
        return amount;
    }

    public int GetBaseAmount(Profile profile)
    {
        return Product == null ? 0 : Multiply(Product.BaseAmount, profile);
    }

    public int GetBonusAmount(Profile profile)
    {
        return Product == null ? 0 : Multiply(Product.BonusAmount, profile);
    }

    // Stores add the app's name in brackets to a product title; it is left out.
    public string LocalizedTitle()
    {
        if (string.IsNullOrEmpty(Title)) {
            return string.Empty;
        }
        // Cuts at the last " (", e.g. "Gold Pack (App)" gives "Gold Pack". A title that starts
        // with the bracket or doesn't end in ")" is kept whole.
        int bracket = Title.LastIndexOf(" (");
        return bracket > 0 && Title.EndsWith(")") ? Title.Substring(0, bracket) : Title;
    }

    public string LocalizedBadge()
    {
        if (Product == null || Product.Badge == PurchaseProductBadge.NONE) {
            return string.Empty;
        }
        // The badge name completes the localization key.
        return ("labelProductBadge_" + Product.Badge).Localize();
    }
}
