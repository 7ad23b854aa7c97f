/*
 * Shop tile for the all-access product; a click opens a popup, and a sale marker shows while a
 * discount runs. Init injects dependencies, stores the product and sets the marker only when the
 * product id matches.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileLicenseUnlock : MonoBehaviour
{
  [Inject] private Settings settings;
  [Inject] private UIManager uiManager;

  [SerializeField] private Button button;
  [SerializeField] private GameObject saleMarker;

  public InAppProductInfo Product { get; private set; }
  
  private void Awake()
  {
    button.onClick.AddListener(() => uiManager.Open<SpecialTilePopupScreen>());
  }

  public void Init(InAppProductInfo product)
  {
    DependencyInjector.Inject(this);
    Product = product;
    if (product == null || !purchase_productConstants.PRODUCT_ID_ACCESS_ALL.Equals(product.ServerId))
      return;

    int currentTs = settings.CurrentServerTimestamp;
    
    // A sale needs a set original SKU that differs from the current SKU, plus a discount interval
    // that contains now. Starts is exclusive and Ends inclusive, so with Starts 100 and Ends 200 a
    // time of 100 shows no marker and 200 does.
    saleMarker.SetActive(    product.Product.__isset.originalSku
                             && !product.Product.OriginalSku.Equals(product.Product.Sku) 
                             && product.Product.__isset.discountInterval
                             && product.Product.DiscountInterval.Starts < currentTs
                             && currentTs <= product.Product.DiscountInterval.Ends);
  }
}
