/*
 * Shop tile for VIP status time in three modes, each of which sets onClick for the button.
 * InitGenericView shows a summary that opens the VIP time product list and marks a sale when any
 * VIP status product is discounted now. InitInApp shows one real-money product with its days,
 * price, old sale price and VIP points. InitStatusPurchase shows a gold-priced purchase of VIP
 * days.
 */
using System;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileVipTime : MonoBehaviour
{
  [Inject] private Settings settings;
  [Inject] private UIManager uiManager;
  [Inject] private VipManager vipManager;
  [Inject] private InAppPurchaseManager inAppPurchaseManager;
  [Inject] private ProductManager productManager;

  [SerializeField] private Button button;
  [SerializeField] private Text header;
  
  [SerializeField] private GameObject genericViewRoot;
  [Header("Detailed View")]
  [SerializeField] private GameObject detailedViewRoot;
  [SerializeField] private Text numberOfDays;
  [SerializeField] private GameObject vipPointsRoot;
  [SerializeField] private Text vipPointsValue;
  
  [Header("Footer")]
  [SerializeField] private Text footerMainText;
  [SerializeField] private Text footerOldPriceText;

  [SerializeField] private GameObject saleMarker;
  
  private Action onClick;

  private void Awake()
  {
    DependencyInjector.Inject(this);
    // The listener reads onClick at click time, so each init call changes the action without
    // rewiring.
    button.onClick.AddListener(() => onClick.Fire());
  }

  public void InitGenericView()
  {
    header.gameObject.SetActive(false);
    genericViewRoot.gameObject.SetActive(true);
    detailedViewRoot.gameObject.SetActive(false);
    footerMainText.text = "labelLeaderboardShowMore".Localize();
    footerMainText.color = Color.white;
    footerOldPriceText.gameObject.SetActive(false);

    int currentTs = settings.CurrentServerTimestamp;

    if (productManager != null)
    {
      // A product counts as on sale when its original SKU is set and differs from the SKU, and now
      // is inside (Starts, Ends]. Unlike the subscription tile, accessibility is not checked.
      saleMarker.SetActive(productManager.InappProducts.Any(p =>
      p.Product.SubscriptionType == SubscriptionType.VIP_STATUS
        && p.Product.__isset.originalSku
        && !p.Product.OriginalSku.Equals(p.Product.Sku)
        && p.Product.__isset.discountInterval
        && p.Product.DiscountInterval.Starts < currentTs
        && currentTs <= p.Product.DiscountInterval.Ends));
    }

    onClick = () =>
    {
      var screen = uiManager.Open<ProductListPopupScreen>();
      screen.gameObject.AddComponent<ProductListVipTime>().Init(screen);
    };
  }

  public void InitInApp(InAppProductInfo product, Action afterPurchase)
  {
    DependencyInjector.Inject(this);
    header.gameObject.SetActive(true);
    genericViewRoot.gameObject.SetActive(false);
    detailedViewRoot.gameObject.SetActive(true);
    numberOfDays.text = "labelSubscriptionDays".Localize(product.Product.SubscriptionTerm);

    footerOldPriceText.gameObject.SetActive(false);
    
    // Inaccessible products show a not-available label and keep the previous footer colour. Their
    // click still starts a purchase.
    if (productManager.IsProductAccessible(product.Product, true))
    {
      footerMainText.text = product.Price;

      footerMainText.color = Color.white;

      //Active if not VIP or there is another product with other parameters
      var saleProduct = productManager.GetSaleProduct(product);
      footerOldPriceText.gameObject.SetActive(saleProduct != null);
      if (saleProduct != null)
        footerOldPriceText.text = saleProduct.Price;
    }
    else
    {
      footerMainText.text = "labelPremiumStoreVipProductNotAvailable".Localize();
    }
    
    int vipPoints = vipManager.GetVipPoints(product);
    vipPointsRoot.SetActive(vipPoints > 0 && vipManager.IsVipConfigActive());
    vipPointsValue.text = vipPoints.ToString();
    
    // afterPurchase is passed as both trailing callbacks of the purchase call.
    onClick = () => inAppPurchaseManager.Purchase(PurchaseSource.Popup, product, afterPurchase, afterPurchase);
  }

  public void InitStatusPurchase(VipStatusPurchase purchase, Action afterPurchase)
  {
    header.gameObject.SetActive(true);
    genericViewRoot.gameObject.SetActive(false);
    detailedViewRoot.gameObject.SetActive(true);
    // The price comes from the VIP manager for this purchase and is shown in gold, with no old
    // price.
    footerMainText.ShowSingleCurrency(vipManager.GetVipStatusPurchasePrice(purchase), CurrencyType.GOLD);
    numberOfDays.text = "labelSubscriptionDays".Localize(purchase.Days);
    vipPointsRoot.gameObject.SetActive(false);
    footerOldPriceText.gameObject.SetActive(false);
    // On success the VIP progress popup opens before afterPurchase runs; afterPurchase is also
    // passed as the second callback.
    onClick = () => vipManager.PurchaseVipStatusForGold(purchase, () =>
    {
      vipManager.ShowVipProgressPopup();
      afterPurchase.Fire();
    }, afterPurchase);
  }
}
