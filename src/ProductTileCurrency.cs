/*
 * Renders one gold or cash in-app product as a shop tile and reports clicks on it. Init injects
 * dependencies and stores the product. For currency products it also fills the tile and wires the
 * button to raise OnClick with the product. UpdateTile refreshes in three passes that must run in
 * order. UpdateValues sets the price, sale and amount texts and may claim the badge for a one-time
 * offer. UpdateView then sets background, title and badge unless that claim was made. UpdateVip
 * shows the VIP points.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileCurrency : MonoBehaviour
{
  [Inject] protected UIAssetManager uiAssetManager;
  [Inject] protected VipManager vipManager;
  [Inject] protected Settings Settings;

  [SerializeField] private Button button;
  [SerializeField] private Image background;
  [SerializeField] private GameObject markerRoot;
  [SerializeField] private Text markerText;
  [SerializeField] private Text realPriceText;
  [SerializeField] private Text titleText;
  [SerializeField] private Text baseAmountText;
  [SerializeField] private GameObject bonusRoot;
  [SerializeField] private Text bonusText;
  [SerializeField] private GameObject vipRoot;
  [SerializeField] private Text vipPointsTxt;
  [SerializeField] private Text oldAmountText;
  [SerializeField] private Text oldPriceText;
  [SerializeField] private GameObject saleBannerGo;
  [SerializeField] private GameObject shineAnimation;

  [Inject] private ProductManager productManager;

  public event Action<InAppProductInfo> OnClick;

  public InAppProductInfo Product { get; private set; }

  /// <summary>
  /// Set by UpdateValues when a one-time special offer takes over the marker. UpdateView reads it
  /// so it does not overwrite that badge, which is why UpdateValues must run first.
  /// </summary>
  private bool bageOverridden;

  public void Init(InAppProductInfo product)
  {
    DependencyInjector.Inject(this);
    Product = product;
    // Products that are neither gold nor cash leave the tile unfilled and the button unwired, so
    // clicks never raise OnClick.
    if (Product == null || (!Product.IsGold && !Product.IsCash))
    {
      return;
    }
    UpdateTile();
    // The lambda reads Product at click time, so it reports whatever product the tile holds when
    // clicked.
    button.onClick.AddListener(() => { OnClick.Fire(Product); });
  }

  public void UpdateTile()
  {
    if (Product == null || Product.Product == null)
    {
      return;
    }
    UpdateValues();
    UpdateView();
    UpdateVip();
  }


  private void UpdateView()
  {
    background.sprite = uiAssetManager.LoadSprite("PremiumShop/" + Product.ServerId, false);

    titleText.text = Product.LocalizedTitle();

    if (bageOverridden)
      return;

    markerText.text = Product.LocalizedBadge();
    if (Product.Product.Badge == PurchaseProductBadge.BEST_VALUE)
      shineAnimation.SetActive(true);

    // The marker root is visible only when the localized badge text is non-empty.
    markerRoot.SetActive(!string.IsNullOrEmpty(markerText.text));
  }

  private void UpdateValues()
  {
    realPriceText.text = Product.Price;

    var saleProduct = productManager.GetSaleProduct(Product);

    saleBannerGo.SetActive(saleProduct != null);
    oldPriceText.gameObject.SetActive(saleProduct != null);
    if (saleProduct != null)
      oldPriceText.text = saleProduct.Price;

    int baseAmount = Product.GetBaseAmount(Settings.Profile);

    SpecialOffer gemsOffer = productManager.GetSpecialOfferByServerId(Product.ServerId);
    oldAmountText.gameObject.SetActive(gemsOffer != null);

    // Reset on every refresh, so a tile whose one-time offer has ended goes back to the normal
    // badge.
    bageOverridden = false;
    if (gemsOffer != null)
    {
      if (gemsOffer.OneTime)
      {
        bageOverridden = true;
        markerRoot.SetActive(true);
        markerText.text = "labelLobbyOfferX2_3".Localize();
      }

      // The old amount shows the value before the offer bonus is added.
      oldAmountText.ShowSingleCurrency(baseAmount, Product.Product.CurrencyType);
      // The bonus is rounded up. For example, a base of 500 with a 30 percent bonus adds
      // CeilToInt(150) = 150, giving 650; 5 percent of 10 adds CeilToInt(0.5) = 1.
      baseAmount += Mathf.CeilToInt(gemsOffer.InAppPurchaseOffer.BonusInPercent * baseAmount / 100f);
    }

    baseAmountText.ShowSingleCurrency(baseAmount, Product.Product.CurrencyType);

    int bonusAmount = Product.GetBonusAmount(Settings.Profile);

    // A numeric bonus wins over a text bonus title. With neither, the text is emptied, which hides
    // bonusRoot below.
    if (bonusAmount > 0)
    {
      bonusText.ShowSingleCurrency(bonusAmount, Product.Product.CurrencyType);
      // The prefix is added after ShowSingleCurrency has written the amount, so it wraps that text
      // instead of being overwritten.
      bonusText.text = "<color=white>" + "labelBonus".Localize() + " </color>" + bonusText.text;
      bonusText.supportRichText = true;
    }
    else if (Product.Product != null && !string.IsNullOrEmpty(Product.Product.BonusTitle))
    {
      bonusText.text = Product.Product.BonusTitle;
    }
    else
    {
      bonusText.text = string.Empty;
    }
    bonusRoot.SetActive(!string.IsNullOrEmpty(bonusText.text));
  }

  private void UpdateVip()
  {
    int vipPoints = vipManager.GetVipPoints(Product);

    // The points text is still written when the root stays hidden.
    vipRoot.gameObject.SetActive(vipManager.IsVipConfigActive() && vipPoints > 0);
    vipPointsTxt.text = vipPoints.ToString();
  }
}
