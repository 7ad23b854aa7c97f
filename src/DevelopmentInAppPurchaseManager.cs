using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class DevelopmentInAppPurchaseManager : InAppPurchaseManager
{
    /// <summary>
    /// Distinct SKUs in ordinal sort order; for example profile SKUs "b", "a", "b" become ["a",
    /// "b"], and product infos are returned in this order.
    /// </summary>
    private string[] cachedProductIds;

    /// <summary>
    /// Always reports ready, because there is no external store to wait for.
    /// </summary>
    public override bool StoreInitialized
    {
        get { return true; }
    }

    protected override string StoreName
    {
        get { return "Offline Store"; }
    }

    protected override void InitializeStoreInternal(System.Action onDone)
    {
        var products = GetProfileProducts();
        if (products != null && products.Count > 0)
        {
            // The completion callback runs only when the profile yields at least one product.
            cachedProductIds = products.Select(p => p.Sku).Distinct().OrderBy(x => x).ToArray();
            onDone.Fire();
        }
    }

    protected override List<InAppProductInfo> GetProductInfosInternal()
    {
        // Lazily retries initialization with no callback, so a caller that asks for products
        // before initialization still gets a list once the profile has products.
        if (cachedProductIds == null || cachedProductIds.Length == 0)
        {
            InitializeStoreInternal(null);
        }

        if (cachedProductIds == null || cachedProductIds.Length == 0)
        {
            return null;
        }

        var map = new Dictionary<string, float>();
        // Later lists overwrite earlier ones, so a SKU that also appears in VipOnlyProducts ends
        // up with that list's price.
        FillProductPrices(map, settings.Profile.PurchaseProducts.Products);
        FillProductPrices(map, settings.Profile.PurchaseProducts.FeaturedProducts);
        FillProductPrices(map, settings.Profile.PurchaseProducts.VipOnlyProducts);

        var infos = new List<InAppProductInfo>();

        for (int i = 0; i < cachedProductIds.Length; i++)
        {
            var sku = cachedProductIds[i];
            var price = map.GetOrDefault(sku);            
            infos.Add(new InAppProductInfo
            {
                Sku = sku,
                Title = sku,
                Price = "$" + price.ToString("0.##"),
                LocalizedPrice = (decimal) price,
                CurrencyCode = "USD",
            });
        }

        return infos;
    }

    /// <summary>
    /// The server has made the purchase's transactions; the purchase is logged as done and the
    /// player is told.
    /// </summary>
    private void OnPurchaseSuccessResponse(DevelopmentPurchase purchase, PurchaseResponse response)
    {
        // Analytics are logged only when cached product info exists for the SKU, but the alert is
        // always shown.
        var product = GetCachedProductInfo(purchase.Sku);
        if (product != null)
        {
            analytics.LogInAppPurchase("Success", purchase.Source, product);
        }
        uiManager.Alert.Message("labelMarketItemBought", "buttonLabelOk", true);
    }

    private IEnumerator DelayedCallback(float delay, System.Action callback)
    {
        // WaitForSeconds uses scaled game time, so the delay stretches or pauses along with
        // Time.timeScale.
        yield return new WaitForSeconds(delay);

        callback();
    }

    private void FillProductPrices(Dictionary<string, float> priceMap, List<PurchaseProduct> products)
    {
        if (products == null)
        {
            return;
        }

        foreach (var p in products)
        {
            var sku = p.Sku;
            var cost = p.PriceInDollars.FromFixedFloat();
            if (priceMap.ContainsKey(sku))
            {
                priceMap[sku] = cost;
            }
            else
            {
                priceMap.Add(sku, cost);
            }
        }
    }

    protected override void StartPurchase(PurchaseSource source, InAppProductInfo product, UIManager.InputLock inputLock,
        System.Action onSuccess, System.Action onFailure)
    {
        // The coroutine runs on the dispatcher's MonoBehaviour, and the two-second delay imitates
        // store latency before the request is built.
        appEventDispatcher.StartCoroutine(DelayedCallback(2f,
            () =>
            {
                var purchase = new DevelopmentPurchase
                {
                    Id = System.Guid.NewGuid().ToString(),
                    Sku = product.Sku,
                    Source = source
                };

                var specialOffer = productManager.GetPurchaseSpecialOffer(product.ServerId);
                if (specialOffer != null)
                {
                    purchase.SpecialOffer = specialOffer;
                }

                var request = new PurchaseRequest {DevelopmentPurchases = new List<DevelopmentPurchase> {purchase}};
                SendPurchaseRequest(request, response =>
                {
                    inputLock.Unlock();
                    OnPurchaseSuccessResponse(purchase, response);
                    onSuccess.Fire();
                }, (exception) =>
                {
                    // Input stays locked when the failure is a network error and is released for
                    // any other error.
                    if (!ErrorHandler.IsNetworkError(exception))
                    {
                        inputLock.Unlock();
                    }
                });
            })
        );
    }
}
