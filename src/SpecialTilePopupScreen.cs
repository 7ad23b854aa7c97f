/*
 * Offers an in-app product that unlocks all car classes and tiers. Init may supply a product list;
 * otherwise InitScreen asks InAppPurchaseManager for one. InitScreen picks the product whose
 * ServerId equals the access-all constant and fills in the text and price. The buy button is
 * enabled only when that product exists, at least one listed unlock is still locked, and the
 * player's license meets the product's requirement. Otherwise a disabled button reports the reason
 * through a ticker message. Buying passes CloseScreen to the purchase manager as its completion
 * callback.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SpecialTilePopupScreen : PlanimatedScreen
{
    /// <summary>
    /// These content ids are checked for lock state; once every one is unlocked, the offer can no
    /// longer be bought.
    /// </summary>
    public static UnlockableContent[] CarClassUnlocks = new UnlockableContent[]
        {
            UnlockableContent.CAR_CLASS_R_COMPACT_SPORTS,
            UnlockableContent.CAR_CLASS_R_STREET_RACER,
            UnlockableContent.CAR_CLASS_R_CLASSIC_MUSCLE,
            UnlockableContent.CAR_CLASS_R_MODERN_SPORTS,
            UnlockableContent.CAR_CLASS_R_LUXURY_SPORTS,
            UnlockableContent.CAR_CLASS_R_MODERN_MUSCLE,
            UnlockableContent.CAR_CLASS_R_SUPERCAR,
            UnlockableContent.CAR_CLASS_R_EXOTIC,
            UnlockableContent.CAR_CLASS_S_COMPACT_SPORTS,
            UnlockableContent.CAR_CLASS_S_STREET_RACER,
            UnlockableContent.CAR_CLASS_S_CLASSIC_MUSCLE,
            UnlockableContent.CAR_CLASS_S_MODERN_SPORTS,
            UnlockableContent.CAR_CLASS_S_LUXURY_SPORTS,
            UnlockableContent.CAR_CLASS_S_MODERN_MUSCLE,
            UnlockableContent.TIER_STREET,
            UnlockableContent.TIER_RACE
        };

    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;

    [Inject]
    private MemoryCleaner memoryCleaner;

	[Inject]
	private VipManager vipManager;

	[Inject]
	private TickersManager tickersManager;

	[Inject]
	private UIAssetManager uiAssetManager;

	[SerializeField]
	private Text bodyText;

	[SerializeField]
	private Text priceText;

	[SerializeField]
	private Text presalePriceText;

	[SerializeField]
	private GameObject buyButtonGo;

	[SerializeField]
	private GameObject disabledButtonGo;

	[SerializeField]
	private GameObject vipGO;

	[SerializeField]
	private Text vipPointsText;

	[SerializeField]
	private RawImage infoImage;

	private List<InAppProductInfo> inAppProducts;
    private InAppProductInfo purchaseProduct;
    private System.Action onBuyProduct;

    /// <summary>
    /// Optional; a null or omitted list makes InitScreen fetch products from InAppPurchaseManager.
    /// </summary>
    public void Init(List<InAppProductInfo> products = null)
    {
        inAppProducts = products;
    }

    protected override void OnStart()
    {
        InitScreen();
    }

    private void InitScreen()
    {
		if (inAppProducts == null)
        {
			inAppProducts = inAppPurchaseManager.GetProductInfos();
        }
		
		infoImage.texture = uiAssetManager.LoadTexture2D("PremiumShop/AllLicenses");

        // Stays null if no product matches; the body text and price are then left as they are, and
        // the disabled button is shown.
        purchaseProduct = inAppProducts
			.FirstOrDefault(product => purchase_productConstants.PRODUCT_ID_ACCESS_ALL.Equals(product.ServerId));

        if (purchaseProduct != null)
		{
			bodyText.text = "labelUnlockAllItemBodyHint".Localize((int)purchaseProduct.Product.RequiredLicense);
			SetInAppPurchase();
        }

        var available = IsUnlockAvailable();

		buyButtonGo.SetActive(available);
		disabledButtonGo.SetActive(!available);

		// Computed even when purchaseProduct is null; the VIP badge shows only for a positive
		// point count while the VIP config is active.
		var vipPoints = vipManager.GetVipPoints(purchaseProduct);
		vipGO.SetActive(vipPoints > 0 && vipManager.IsVipConfigActive());
		vipPointsText.text = vipPoints.ToString();
    }

    private void SetInAppPurchase()
    {
		// The price is wrapped in bold rich-text tags with a leading space.
		priceText.text = " <b>" + purchaseProduct.Price + "</b>";

		// The presale label is optional, so every presale step is skipped when it is not assigned.
		if (presalePriceText != null)
		{
			var currentServerTimestamp = settings.CurrentServerTimestamp;
			// The presale price shows only when the product has an original sku that differs from
			// its sku and server time lies inside the discount interval. The start is exclusive
			// and the end inclusive: with Starts 100 and Ends 200, time 100 hides it while 150 and
			// 200 show it.
			var showPresale = purchaseProduct.Product.__isset.originalSku && !purchaseProduct.Product.OriginalSku.Equals(purchaseProduct.Product.Sku) &&
				purchaseProduct.Product.__isset.discountInterval && purchaseProduct.Product.DiscountInterval.Starts < currentServerTimestamp && 
				currentServerTimestamp <= purchaseProduct.Product.DiscountInterval.Ends;
			
			presalePriceText.gameObject.SetActive(showPresale);

			if (showPresale)
			{
				// The original price comes from the sibling product carrying that sku; if none is
				// found, the label stays visible with its previous text.
				var originalPurchase = inAppProducts.FirstOrDefault(p => p.Product.Sku == purchaseProduct.Product.OriginalSku);
				if (originalPurchase != null)
				{
					presalePriceText.text = originalPurchase.Price;
				}
			}
		}
	}

    public void OnActivatePressed()
    {
		inAppPurchaseManager.Purchase(PurchaseSource.Popup, purchaseProduct, CloseScreen, null);
    }

    public void OnCancelPressed()
    {
        CloseScreen();
    }

	public void OnNotAvailablePressed()
	{
		// unlocked is true when at least one class or tier unlock is still locked on the profile.
		var unlocked = CarClassUnlocks.Any(unlock => !settings.Profile.Locks.IsUnlocked(unlock));
		
		string message = string.Empty;
		if (purchaseProduct != null && purchaseProduct.Product != null)
		{
			// With nothing left to unlock, the key is passed to the ticker as is. With too low a
			// license, a localized message carrying the required license number is shown. In any
			// other case nothing is shown.
			if (!unlocked)
			{
				message = "labelAllLicensesUnlocked";
			}
			else if (purchaseProduct.Product.__isset.requiredLicense && (int)purchaseProduct.Product.RequiredLicense > (int)settings.Profile.License)
			{
				message = "labelPurchaseAvailableAfter".Localize((int)purchaseProduct.Product.RequiredLicense);
			}

			if (!string.IsNullOrEmpty(message))
			{
				tickersManager.ShowMessage(message);
			}
		}
	}

    private bool IsUnlockAvailable()
    {
        // The same conditions OnNotAvailablePressed explains; a product whose requiredLicense is
        // not set has no license gate.
        return purchaseProduct != null && CarClassUnlocks.Any(unlock => !settings.Profile.Locks.IsUnlocked(unlock))
            && (!purchaseProduct.Product.__isset.requiredLicense || (int)purchaseProduct.Product.RequiredLicense <= (int)settings.Profile.License);
    }
}
