/*
 * Builds the list of purchasable products and starts purchases for a store integration whose
 * store-specific steps subclasses supply. GetProductInfos takes the store's raw product infos from
 * GetProductInfosInternal and keeps only those whose SKU appears in the player's profile product
 * lists. The result is cached together with the sorted SKU set and a timestamp. The cache is
 * cleared on store initialization and on language change, and is rebuilt when the profile's SKU
 * set changes or after ten minutes. Purchase locks input, notifies the server, and then hands the
 * lock to the subclass's StartPurchase.
 */
using UnityEngine.Purchasing;
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;

public abstract class InAppPurchaseManager : IDisposable
{
	[Inject]
	protected Client client;
	[Inject]
	protected Settings settings;
	[Inject]
	protected UIManager uiManager;
	[Inject]
	protected Analytics analytics;
	[Inject]
	protected VipManager vipManager;
	[Inject]
	protected ApplicationEventDispatcher appEventDispatcher;
	[Inject]
	protected ProductManager productManager;
	[Inject]
	private MemoryCleaner memoryCleaner;

	protected abstract void StartPurchase(PurchaseSource source, InAppProductInfo product, UIManager.InputLock lockedInput, Action onSuccess, Action onFailure);
	public abstract bool StoreInitialized { get; }
	protected abstract string StoreName { get; }
	/// <summary>
	/// Sorted, de-duplicated SKUs of the profile at the last rebuild, compared on each call to
	/// detect a changed product set.
	/// </summary>
	private string[] cacheProductIds;
	/// <summary>
	/// Stays at DateTime.MinValue until the first rebuild, so the first expiry check always reports
	/// expired.
	/// </summary>
	private DateTime cacheLastUpdated;
	private List<InAppProductInfo> cacheProductInfos;
    /// <summary>
    /// The handler added here is removed in Dispose; without that, the dispatcher would keep a
    /// reference to this manager and keep calling it after disposal.
    /// </summary>
    private void PostConstruct()
    {
		appEventDispatcher.OnLanguageChange += InvalidateProductCache;
    }

    public virtual void Dispose()
    {
		appEventDispatcher.OnLanguageChange -= InvalidateProductCache;
    }

    public void InitializeStore(Action onDone)
	{
		if (StoreInitialized) {
			onDone.Fire();
			return;
		}

		// Clearing the cache forces the next GetProductInfos to fetch from the newly initialized
		// store instead of returning infos from before initialization.
		this.cacheProductIds = null;
		this.cacheProductInfos = null;
		this.InitializeStoreInternal(onDone);
	}

    /// <summary>
    /// The base does nothing and never calls onDone, so a subclass that does not override it leaves
    /// InitializeStore's caller waiting.
    /// </summary>
    protected virtual void InitializeStoreInternal(Action onDone)
    {
    }

    public List<InAppProductInfo> GetProductInfos()
	{
		List<InAppProductInfo> products = new List<InAppProductInfo>();
		// Returns a fresh empty list, not null, when the store is not ready or the profile lists
		// no products.
		if (!StoreInitialized) {
			return products;
		}

		List<PurchaseProduct> purchaseProducts = GetProfileProducts();
		if (purchaseProducts == null || purchaseProducts.Count == 0) {
			return products;
		}

		// Sorting and Distinct make the comparison ignore order and repeats; for example, profile
		// SKUs [b, a, b] and [a, b] both give [a, b], so no rebuild happens.
		string[] productIds = purchaseProducts.Select(p => p.Sku).Distinct().OrderBy(x => x).ToArray();
		if (
			cacheProductIds == null || 
			cacheProductInfos == null || 
			!productIds.SequenceEqual(cacheProductIds) ||
			ProductsInfosExpired()) 
		{
			// If the subclass returns null (as the base does), the cached infos become null and
			// null is returned, while the ids and timestamp are still recorded; the null infos
			// force another fetch on the next call.
			products = ProcessProductInfos(GetProductInfosInternal());
			cacheLastUpdated = DateTime.UtcNow;
			cacheProductIds = productIds;
			cacheProductInfos = products;
		}

		// Returns the cached list instance itself, so every caller shares and can modify the same
		// list.
		return cacheProductInfos;
    }
    protected virtual List<InAppProductInfo> GetProductInfosInternal()
    {
        return null;
    }
    public bool ContainsSpecialProducts
    {
        get
        {
            List<PurchaseProduct> products = GetProfileProducts();
            return products != null && products.Any(p => !p.Featured && p.Special);
        }
    }
    public bool ContainsSpecialFeaturedProducts
    {
        get {
            List<PurchaseProduct> products = GetProfileProducts();
            return products != null && products.Any(p => p.Featured && p.Special);
        }
    }
    public string ISOCurrencyCode
    {
        get {
            // The currency comes from the first cached info only; it is null before a successful
            // fetch and after invalidation.
            return cacheProductInfos == null || cacheProductInfos.Count == 0 ? null : cacheProductInfos[0].CurrencyCode;
        }
    }
    public bool ProductsInfosExpired()
	{
		// Strict greater-than with Math.Abs: a rebuild 11 minutes ago gives 11 > 10, which is
		// expired; one exactly 10 minutes ago is not. A system clock moved back 15 minutes gives
		// -15, whose absolute value also counts as expired.
		return Math.Abs((DateTime.UtcNow - cacheLastUpdated).TotalMinutes) > 10;
	}

	/// <summary>
	/// The output follows the profile order (Products, then Featured, then VipOnly) with one entry
	/// per profile product that has a matching store SKU. Profile products the store did not return
	/// are dropped, and a SKU listed twice in the profile yields two entries.
	/// </summary>
	private List<InAppProductInfo> ProcessProductInfos(List<InAppProductInfo> unprocessedProductInfos)
	{
		if (unprocessedProductInfos == null) {
			return null;
		}

		List<PurchaseProduct> purchaseProducts = GetProfileProducts();
		var cashMultipliers = settings.Profile.PurchaseProducts.CashMultiplier;
		var products = new List<InAppProductInfo>();
		foreach (PurchaseProduct product in purchaseProducts) {
			// Find takes the first store info with an ordinally equal SKU.
			InAppProductInfo unprocessedProduct = unprocessedProductInfos.Find(x => string.Equals(x.Sku, product.Sku));
			if (unprocessedProduct != null) {
				products.Add(new InAppProductInfo(unprocessedProduct, product, cashMultipliers));
			}
		}

		return products;
	}

	public virtual void Purchase(PurchaseSource source, InAppProductInfo product, Action onSuccess, Action onFailure = null)
	{
		// The lock is taken before the memory cleanup and network round trip, so input stays
		// blocked during both. On notify failure it is released here; on success it is passed to
		// StartPurchase.
		UIManager.InputLock inputLock = uiManager.LockInput();
		memoryCleaner.CleanMemory(delegate {
			analytics.LogInAppPurchase("Started", source, product);
			var notifyRequest = new PurchaseNotifyRequest() {
				Product = product.Product,
				Source = source
			};

			client.Send<PurchaseNotifyRequest, PurchaseNotifyResponse>(
				Operation.PURCHASE_NOTIFY,
				notifyRequest,
				response => {
					// The lock can become invalid while the notify request is in flight. Taking a
					// new one ensures StartPurchase receives a lock that was valid when checked or
					// was just acquired.
					if (!inputLock.IsValid()) {
						inputLock = uiManager.LockInput();
					}
					StartPurchase(source, product, inputLock, onSuccess, onFailure);

				},
				ex => {
					analytics.LogInAppPurchaseError("Generic.PurchaseNotify#2", ex.Message);
					inputLock.Unlock();
					onFailure.Fire();
					return false;
				},
				showServerComputationTime: false
			);

		});
	}
    /// <summary>
    /// The timestamp is left alone because clearing the ids is enough to force a rebuild on the
    /// next GetProductInfos.
    /// </summary>
    protected void InvalidateProductCache()
	{
		this.cacheProductIds = null;
		this.cacheProductInfos = null;
	}

	protected InAppProductInfo GetCachedProductInfo(Product p)
	{
		// The Unity IAP product's definition id is compared against the cached SKUs.
		return GetCachedProductInfo(p.definition.id);
	}

	protected InAppProductInfo GetCachedProductInfo(string id)
	{
		// Returns null when nothing is cached or no SKU matches.
		return cacheProductInfos != null ? cacheProductInfos.Find(i => i.Sku == id) : null;
	}

	/// <summary>
	/// Returns a new list that concatenates the three profile lists in a fixed order and keeps
	/// duplicates across them. It returns null only when the profile or its PurchaseProducts is
	/// null, and an empty list when all three lists are null.
	/// </summary>
	protected List<PurchaseProduct> GetProfileProducts()
	{
		PurchaseProducts purchaseProducts = settings.Profile != null ? settings.Profile.PurchaseProducts : null;
		if (purchaseProducts == null) {
			return null;
		}
		var products = new List<PurchaseProduct>();
		if (purchaseProducts.Products != null) {
			foreach (PurchaseProduct product in purchaseProducts.Products) {
				products.Add(product);
			}
		}
		if (purchaseProducts.FeaturedProducts != null) {
			foreach (PurchaseProduct product in purchaseProducts.FeaturedProducts) {
				products.Add(product);
			}
		}
        if (purchaseProducts.VipOnlyProducts != null)
        {
            foreach (PurchaseProduct product in purchaseProducts.VipOnlyProducts)
            {
                products.Add(product);
            }
        }
        return products;
	}

	protected void SendPurchaseRequest(PurchaseRequest request, Action<PurchaseResponse> onSuccess, Action<Exception> onFailure)
	{
		client.Send<PurchaseRequest, PurchaseResponse>(
			Operation.PURCHASE,
			request, response => {
				// Transactions are logged before onSuccess runs; failures go straight to the
				// caller's handler without logging.
				analytics.LogInAppPurchaseTransactions(response.Transactions);
				onSuccess.Fire(response);
			}, onFailure
		);
	}
}
