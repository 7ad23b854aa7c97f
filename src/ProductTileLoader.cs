/*
 * Instantiates shop tile prefabs from Resources and puts them where placeholders stood. The
 * placeholder overloads check their input, hide the placeholder and use its parent as the new
 * tile's parent. They then either call Init on the tile with its data or copy the placeholder's
 * position and layout sizes through SetUpLayout. The Transform overloads only load and parent a
 * prefab, leaving setup to the caller. Every load goes through LoadTile.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ProductTileLoader
{
  public ProductTileCurrency LoadCurrency(InAppProductInfo product, ProductTilePlaceholder placeholder)
  {
    // On invalid input the placeholder stays visible and null is returned, so callers must check
    // the result.
    if (product == null || product.Product == null || placeholder == null)
      return null;

    // The prefab path depends on the currency type; for example, a GOLD product loads
    // Products/Element-ProductTile-Currency-GOLD.
    var result = LoadCurrency(product.Product.CurrencyType, placeholder.DisablePlaceholder());
    // Currency and prizebox tiles skip SetUpLayout, so they stay where SetParent put them, as the
    // last child, not at the placeholder's index.
    result.Init(product);
    return result;
  }

  public ProductTilePrizebox LoadPrizebox(PurchasePrizeBox prizebox, ProductTilePlaceholder placeholder)
  {
    if (prizebox == null || placeholder == null)
      return null;

    var result = LoadPrizebox(placeholder.DisablePlaceholder());
    result.Init(prizebox);
    return result;
  }

  public ProductTileLicenseUnlock LoadLicenseUnlock(InAppProductInfo product, ProductTilePlaceholder placeholder)
  {
    if (product == null || product.Product == null || placeholder == null)
    {
      // Unlike the currency and prizebox loaders, a missing product still hides a given
      // placeholder, so the slot disappears.
      if (placeholder != null)
        placeholder.DisablePlaceholder();
      
      return null;
    }

    var result = LoadLicenseUnlock(placeholder.DisablePlaceholder());
    result.Init(product);
    return result;
  }

  public SubscriptionStatusTileWide LoadSubscriptionStatus(ProductTilePlaceholder placeholder)
  {
    // The placeholder must not be null; it is used here without a check.
    var result = LoadSubscriptionStatus(placeholder.DisablePlaceholder());
    placeholder.SetUpLayout(result.transform);
    return result;
  }

  public ProductTileFreeStuff LoadFreeStuff(ProductTilePlaceholder placeholder)
  {
    var result = LoadTile<ProductTileFreeStuff>("Products/Element-ProductTile-FreeStuff", placeholder.DisablePlaceholder());
    placeholder.SetUpLayout(result.transform);
    return result;
  }

  public ProductTileCurrency LoadCurrency(CurrencyType currency, Transform root)
  {
    return LoadTile<ProductTileCurrency>("Products/Element-ProductTile-Currency-" + currency, root);
  }

  public ProductTilePrizebox LoadPrizebox(Transform root)
  {
    return LoadTile<ProductTilePrizebox>("Products/Element-ProductTile-Prizebox", root);
  }

  public ProductTileLicenseUnlock LoadLicenseUnlock(Transform root)
  {
    return LoadTile<ProductTileLicenseUnlock>("Products/Element-ProductTile-LicenseUnlock", root);
  }

  public ProductTileSubscription LoadSubscription(Transform root)
  {
    return LoadTile<ProductTileSubscription>("Products/Element-ProductTile-Subscription", root);
  }
  
  public SubscriptionStatusTileWide LoadSubscriptionStatus(Transform root)
  {
    return LoadTile<SubscriptionStatusTileWide>("Products/Element-StatusTile-SubscriptionWide", root);
  }

  public ProductTileCareerOffer LoadCareerOffer(Transform root)
  {
    return LoadTile<ProductTileCareerOffer>("Products/Element-ProductTile-CareerOffer", root);
  }

  public RectTransform LoadUnavailableOverlay(Transform root)
  {
    return LoadTile<RectTransform>("Products/Element-Overlay-NotAvailable", root);
  }

  public ProductTileVipTime LoadVipTime(Transform root)
  {
    return LoadTile<ProductTileVipTime>("Products/Element-ProductTile-VipTime", root);
  }

  private static T LoadTile<T>(string name, Transform parent) where T : Component
  {
    // Instantiate clones the prefab and returns the matching component on the clone.
    var prefab = Resources.Load<T>(name);
    var tile = Object.Instantiate(prefab);
    // With worldPositionStays false, the prefab's local position and layout values are kept under
    // the new parent.
    tile.transform.SetParent(parent, false);
    tile.gameObject.SetActive(true);
    // Copying the prefab name drops the "(Clone)" suffix Unity adds to instantiated objects.
    tile.gameObject.name = prefab.name;

    return tile;
  }
}
