/*
 * Shop tile for gold-pass subscriptions in one of two modes, chosen by which init method the
 * caller runs. InitGenericView shows a summary that opens a subscription product list, with a sale
 * marker when any eligible pass is discounted. InitSpecificType shows one pass type with daily and
 * total gold, VIP points and price, or hides the tile when no product exists. Both set onClick,
 * which the button fires. PurchaseSubscription checks license and VIP requirements before starting
 * the in-app purchase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileSubscription : MonoBehaviour
{
  [Inject] private Settings settings;
  [Inject] private UIManager uiManager;
  [Inject] private SpriteManager spriteManager;
  [Inject] private VipManager vipManager;
  [Inject] private TickersManager tickersManager;
  [Inject] private InAppPurchaseManager inAppPurchaseManager;
  [Inject] private ProductManager productManager;

  [SerializeField] private Button button;
  [SerializeField] private Image background;
  [SerializeField] private GameObject saleMarker;
  [SerializeField] private GameObject vipMarker;

  [Header("Generic View")] 
  [SerializeField] private GameObject genericViewRoot;

  [Header("Detailed View Root")] 
  [SerializeField] private GameObject detailedViewRoot;
  [SerializeField] private Text amountPerDayTxt;
  [SerializeField] private Text totalAmount;
  [SerializeField] private Text numberOfDays;
  [SerializeField] private Image highlighImage;
  
  [SerializeField] private GameObject vipPointsRoot;
  [SerializeField] private Text vipPointsTxt;
  
  [Header("Footer")]
  [SerializeField] private Text footerMainText;
  [SerializeField] private Text footerOldPriceText;

  /// <summary>
  /// Replaced by each init call. The button listener reads it at click time, so no rewiring is
  /// needed.
  /// </summary>
  private Action onClick;

  /// <summary>
  /// Highlight colour per pass type. InitSpecificType indexes this map directly, so a type without
  /// an entry throws there.
  /// </summary>
  private Dictionary<SubscriptionSubType, Color> typeColorMap = new Dictionary<SubscriptionSubType, Color>(4)
  {
    { SubscriptionSubType.GOLD_PASS_MONTH, new Color32(0xd7, 0xda, 0x6a, 0xff) },
    { SubscriptionSubType.GOLD_PASS_YEAR, new Color32(0x32, 0x98, 0xa9, 0xff) },
    { SubscriptionSubType.GOLD_PASS_LIFETIME, new Color32(0x82, 0xbc, 0x7b, 0xff) },
    { SubscriptionSubType.GOLD_PASS_CUSTOM, new Color32(0x82, 0xbc, 0x7b, 0xff) },
  };

  private void Awake()
  {
    DependencyInjector.Inject(this);
    button.onClick.AddListener(() => onClick.Fire());
  }

  public void InitGenericView()
  {
    genericViewRoot.SetActive(true);
    detailedViewRoot.SetActive(false);
    footerMainText.text = "labelLeaderboardShowMore".Localize();
    footerOldPriceText.gameObject.SetActive(false);

    var lifeTimeSub = productManager.GetLifetimeSubscriptionProduct();
    int currentTs = settings.CurrentServerTimestamp;
    // Month and year passes count whenever they are discounted; a lifetime pass counts only if its
    // SKU matches the one the manager returns. The discount needs a set, differing original SKU
    // and now inside (Starts, Ends]. The product must also be accessible.
    bool hasSale = productManager.InappProducts.Any(p =>
      p.IsSubscription
      && (p.Product.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_MONTH
          || p.Product.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_YEAR
          || (lifeTimeSub != null && p.Product.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_LIFETIME && p.Sku.Equals(lifeTimeSub.Sku)))
      && (p.Product.__isset.originalSku
        && !p.Product.OriginalSku.Equals(p.Product.Sku)
        && p.Product.__isset.discountInterval
        && p.Product.DiscountInterval.Starts < currentTs
        && currentTs <= p.Product.DiscountInterval.Ends)
      && productManager.IsProductAccessible(p.Product)
    );
    
    saleMarker.SetActive(hasSale);
    
    onClick = () =>
    {
      var screen = uiManager.Open<ProductListPopupScreen>();
      // The list behaviour is attached as a component to the opened screen and given that screen.
      screen.gameObject.AddComponent<ProductListSubscriptions>().Init(screen);
    };
  }

  public void InitSpecificType(SubscriptionSubType type, Action afterPurchase)
  {
    var product = productManager.GetSubscriptionInApp(type);
    bool lifeTime = type == SubscriptionSubType.GOLD_PASS_LIFETIME;

    if (product == null)
    {
      gameObject.SetActive(false);
      return;
    }
    
    // Only reached with a product, so a hidden tile never touches the colour map.
    highlighImage.color = typeColorMap[type];

    background.sprite = spriteManager.GetSubscriptionBackground(type);
    numberOfDays.text = lifeTime ? "labelInifiniteSubscription".Localize() : "labelSubscriptionDays".Localize(product.Product.SubscriptionTerm);
    vipMarker.SetActive(!productManager.IsProductAccessible(product.Product, true));
    saleMarker.SetActive(!vipMarker.activeSelf); // Show sale only if not vip
    amountPerDayTxt.ShowSingleCurrency(product.Product.TotalAmount, CurrencyType.GOLD);
    totalAmount.gameObject.SetActive(!lifeTime);
    // The per-day text shows TotalAmount as is; the total multiplies it by the term, so 20 and 30
    // show 600. Lifetime passes hide the total.
    if(!lifeTime)
      totalAmount.ShowSingleCurrency(product.Product.TotalAmount * product.Product.SubscriptionTerm, CurrencyType.GOLD);

    //Active if not VIP or there is another product with other parameters
    footerOldPriceText.gameObject.SetActive(false);

    if (productManager.IsProductAccessible(product.Product, true))
    {
      footerMainText.text = product.Price;
      
      var saleProduct = productManager.GetSaleProduct(product);
      footerOldPriceText.gameObject.SetActive(saleProduct != null);
      // For accessible products this replaces the earlier marker value, so the sale marker shows
      // only when a sale product exists. Inaccessible products have vipMarker active, so their
      // sale marker stays off.
      saleMarker.SetActive(saleProduct != null);
      if(saleProduct != null)
        footerOldPriceText.text = saleProduct.Price;
    }
    else
    {
      footerMainText.text = "labelPremiumStoreVipProductNotAvailable".Localize();
    }

    int vipPoints = vipManager.GetVipPoints(product);
    vipPointsRoot.SetActive(vipPoints > 0 && vipManager.IsVipConfigActive());
    vipPointsTxt.text = vipPoints.ToString();
    
    // The product and callback are captured now, so a later click buys this exact product.
    onClick = () => PurchaseSubscription(product, afterPurchase);
  }

  private void PurchaseSubscription(InAppProductInfo product, Action afterPurchase)
  {
    if (product == null)
      return;

    var purchaseProduct = product.Product;
    
    // The license gate runs first and applies only when requiredLicense is set. The ticker shows
    // the required level as a number.
    if (product.Product.__isset.requiredLicense
        && purchaseProduct.RequiredLicense > settings.Profile.License)
    {
      tickersManager.ShowMessage("labelPurchaseAvailableAfter".Localize((int)purchaseProduct.RequiredLicense));
      return;
    }
    
    // VIP-only products need both accessibility and an active VIP status. The first failing check
    // picks the message, and any message stops the purchase.
    if(purchaseProduct.VipOnly)
    {
      bool isProductAccessible = productManager.IsProductAccessible(purchaseProduct);

      string messageKey = string.Empty;
      if (!isProductAccessible)
      {
        messageKey = "labelPremiumStoreVipLevelNotAchived";
      }
      else if(!vipManager.IsVipStatusActive())
      {
        messageKey = "labelPremiumStoreVipLevelAchivedStatusNotActive";
      }

      if (!string.IsNullOrEmpty(messageKey))
      {
        tickersManager.ShowMessage(messageKey);
        return;
      }
    }

    inAppPurchaseManager.Purchase(PurchaseSource.Popup, product, afterPurchase);
  }
}
