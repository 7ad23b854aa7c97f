/*
 * Keeps the player's storage and market state for the current profile and sends the market,
 * inventory and upgrade requests through the network client. Profile events rebuild the sorted
 * storage list and the slot counters. Market listings are fetched through MarketAds, sorted and
 * cached per profile and current car until a cooldown passes, and every queued callback gets the
 * cache or null. A market purchase runs as one flow at a time: BuyMarketItem stores the item and
 * callback, may offer an extra storage slot, checks funds, sends the request and ends through
 * InvokeOnBuyMarketItemFinish. Two nested classes hold filter toggles for the market and storage
 * views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Thrift.Collections;
using EVTELIX;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

/// <summary>
/// PostConstruct reads settings, the dispatcher and the VIP manager, so the injected fields must be
/// set before it runs.
/// </summary>
public class MarketManager
{
	#region Injectables
	[Inject]
	protected Settings settings;
	[Inject]
	private EVTELIX.Network.Client networkClient;
	[Inject]
	private ApplicationEventDispatcher appEventDispatcher;
	[Inject]
	private PlayerManager playerManager;
	[Inject]
	private UIManager uiManager;
	[Inject]
	private TickersManager tickersManager;
	[Inject]
	private VipManager vipManager;
	#endregion

	/// <summary>
	/// Sorted listings from the last successful MarketAds call; they count as valid only while the
	/// profile id and current car id match the two fields below and the cooldown since
	/// marketCacheTime has not passed.
	/// </summary>
	private readonly List<InventoryItemModel> marketCache = new List<InventoryItemModel>();
	private long marketCacheProfileId;
	private long marketCachePlayerCarId;
	/// <summary>
	/// Local DateTime.Now of the last fetch; null means nothing is cached, which makes
	/// IsMarketCacheValid false and MarketItemsRefreshTimestamp return 0.
	/// </summary>
	private DateTime? marketCacheTime;
	/// <summary>
	/// When true, GetMarketItems only queues the callback and returns without starting a fetch.
	/// </summary>
	private bool requestInProgress;

	/// <summary>
	/// Storage view holding the accepted inventory items plus the player's own listings on sale; it
	/// is rebuilt by RefreshProfileItems and handed out by reference.
	/// </summary>
	private readonly List<InventoryItemModel> storageItemModels = new List<InventoryItemModel>();

	/// <summary>
	/// Starts at the profile's total inventory slots and drops by one for each model added to the
	/// storage list, listings included; zero or less makes BuyMarketItem offer a slot purchase
	/// first.
	/// </summary>
	public int StorageEmptySlotsCount { get; private set; }

	/// <summary>
	/// Base count from OnProfileSwitched minus own listings, plus the VIP bonus only while VIP is
	/// active; e.g. 3 purchased + 5 from config − 2 on sale + 2 VIP gives 8.
	/// </summary>
	public int AuctionEmptySlotsCount
	{
		get
		{
			int slotsCount = auctionEmptySlots;
			if (vipManager.IsVipStatusActive())
				slotsCount += additionalSlotsFromVip;

			return slotsCount;
		}
	}

	/// <summary>
	/// Shared model built with false and 0, the same constructor the buy-slot models below use with
	/// true and a price.
	/// </summary>
	public readonly InventoryItemModel EmptySlotItemModel = new InventoryItemModel(false, 0);

	/// <summary>
	/// Callbacks waiting for market items; FireMarketRequestFinish takes and clears them in one
	/// step so each queued callback is called once per finish.
	/// </summary>
	private event Action<List<InventoryItemModel>> onMarketRequestFinish;

	/// <summary>
	/// Filter state kept separately for the market view and the storage view; no method of this
	/// class reads it.
	/// </summary>
	public readonly InventoryBlueprintsFilter FilterMarketBlueprints = new InventoryBlueprintsFilter();
	public readonly InventoryImproversFilter FilterMarketImprovers = new InventoryImproversFilter();

	public readonly InventoryBlueprintsFilter FilterStorageBlueprints = new InventoryBlueprintsFilter();
	public readonly InventoryImproversFilter FilterStorageImprovers = new InventoryImproversFilter();

	/// <summary>
	/// Read from the VIP manager on every profile refresh, but added to the auction count only
	/// while VIP status is active.
	/// </summary>
	private int additionalSlotsFromVip;
	private int auctionEmptySlots;

	/// <summary>
	/// Item of the running purchase flow; set by BuyMarketItem, read by the slot offer, the funds
	/// check and the finish handlers, and set to null after a success or when the item turned out
	/// sold.
	/// </summary>
	private InventoryItemModel itemModelToPurchase;

	private bool buyingMarketItemInProgress;
	private Action<bool, int> onBuyMarketItemFinish;

	/// <summary>
	/// Reused result list for GetStorageBlueprints; each call clears it, so a caller holding an
	/// earlier result sees it change.
	/// </summary>
	private readonly List<InventoryItemModel> buffer = new List<InventoryItemModel>();

	/// <summary>
	/// Subscribes the same handler to both profile update and profile switch, then builds the state
	/// at once if a profile already exists, so a manager created after login does not stay empty
	/// until the next event.
	/// </summary>
	[UsedImplicitly]
	private void PostConstruct()
	{
		appEventDispatcher.OnProfileUpdate += OnProfileSwitched;
		appEventDispatcher.OnProfileSwitched += OnProfileSwitched;
		if (settings.Profile != null)
			RefreshProfileItems();
	}

	/// <summary>
	/// Rebuilds from settings.Profile, so a profile must be set before calling.
	/// </summary>
	public void RefreshProfileItems()
	{
		OnProfileSwitched(settings.Profile);
	}

	/// <summary>
	/// Both slot counters are reset to their totals here before RefreshProfileItems subtracts the
	/// items, so repeated refreshes do not subtract twice; this order must be kept.
	/// </summary>
	private void OnProfileSwitched(Profile profile)
	{
		auctionEmptySlots = profile.MarketPurchasedSlots + settings.Config.MarketSlots;
		additionalSlotsFromVip = vipManager.GetAdditionalMarketSlots();

		StorageEmptySlotsCount = profile.InventorySlotsTotal;
		RefreshProfileItems(profile.InventoryItems, profile.MarketItemsOnSale);
	}

	/// <summary>
	/// Reads settings.Profile for the new-item flag, so a profile must be set even though the item
	/// lists come in as arguments.
	/// </summary>
	private void RefreshProfileItems(List<InventoryItem> storageItems, List<MarketItem> itemsOnSale)
	{
		storageItemModels.Clear();
		if (storageItems != null)
		{
			foreach (var item in storageItems)
			{
				var itemModel = new InventoryItemModel(item, settings.Profile.NewStorageItems.IsNew(item), false);
				// Only blueprints, rerolls, improvers, wild cards and suspension upgrades are
				// kept; other kinds neither show in the list nor use up a slot in this count.
				if (itemModel.IsBlueprint() || itemModel.IsReroll() || itemModel.IsImprover() || itemModel.IsWildCard() || itemModel.IsSuspensionUpgrade())
				{
					storageItemModels.Add(itemModel);
					StorageEmptySlotsCount--;
				}
			}
		}

		if (itemsOnSale != null)
		{
			foreach (var item in itemsOnSale)
			{
				// Own listings are flagged with true and counted against both market and storage
				// slots; wild cards are not among the kinds accepted here.
				var itemModel = new InventoryItemModel(item, true, false);
				if (itemModel.IsBlueprint() || itemModel.IsReroll() || itemModel.IsImprover() || itemModel.IsSuspensionUpgrade())
				{
					storageItemModels.Add(itemModel);
					auctionEmptySlots--;
					StorageEmptySlotsCount--;
				}
			}
		}

		// Orders by stars descending, then car id descending, then item id descending; e.g. two
		// 3-star items for cars 12 and 7 put car 12 first, and items of the same car put the
		// higher id first.
		storageItemModels.Sort((item1, item2) =>
		{
			var stars1 = item1.GetStarsCount();
			var stars2 = item2.GetStarsCount();
			if (stars1 != stars2)
				return stars2.CompareTo(stars1);
			var carId1 = item1.GetCarId();
			var carId2 = item2.GetCarId();
			if (carId1 != carId2)
				return carId2.CompareTo(carId1);
			return item2.Id.CompareTo(item1.Id);
		});
	}

	/// <summary>
	/// Returns the live list, so the next profile refresh changes what the caller holds.
	/// </summary>
	public virtual List<InventoryItemModel> GetStorageItems()
	{
		return storageItemModels;
	}

	/// <summary>
	/// Collects blueprints with no lock for exactly this category and car id into the shared
	/// buffer.
	/// </summary>
	public List<InventoryItemModel> GetStorageBlueprints(UpgradeCategory category, int carId)
	{
		buffer.Clear();
		foreach (var inItem in storageItemModels)
		{
			if (inItem.IsBlueprint() && !inItem.IsAnyLock() && inItem.GetBlueprint().Category == category && inItem.GetBlueprint().CarId == carId)
				buffer.Add(inItem);
		}

		return buffer;
	}

	/// <summary>
	/// Unix time when the cache expires: fetch time plus cooldown, e.g. a fetch at 1000 with a 300
	/// s cooldown gives 1300; 0 when nothing was fetched or the cache was cleared.
	/// </summary>
	public virtual int MarketItemsRefreshTimestamp
	{
		get
		{
			if (marketCacheTime.HasValue)
			{
				var cacheTime = marketCacheTime.Value;
				return DateUtils.ToUnixTimestamp(cacheTime) + settings.Config.MarketConfig.RefreshCooldownInSeconds;
			}

			return 0;
		}
	}

	/// <summary>
	/// Each caller's callback joins the event first, so one finish call serves all waiting callers.
	/// The cache is reused only when valid and holding at least one blueprint; a valid cache
	/// without blueprints is fetched again.
	/// </summary>
	public virtual void GetMarketItems(Action<List<InventoryItemModel>> resultCallback)
	{
		onMarketRequestFinish += resultCallback;

		if (requestInProgress)
			return;

		requestInProgress = false;

		if (IsMarketCacheValid())
		{
			if (marketCache.Any(item => item.IsBlueprint()))
			{
				FireMarketRequestFinish();
				return;
			}
		}

		ExecuteGetMarketItems();
	}

	/// <summary>
	/// False when the profile or current car changed, nothing was fetched, the cache is empty, or
	/// more than the cooldown has passed; with a 300 s cooldown, 300 s after the fetch is still
	/// valid and 301 s is not.
	/// </summary>
	private bool IsMarketCacheValid()
	{
		if (marketCacheProfileId != settings.Profile.Id || marketCachePlayerCarId != settings.Profile.PlayerCars.CurrentCar.Id || !marketCacheTime.HasValue) return false;
		var cacheTime = marketCacheTime.Value;
		bool needUpdate = (DateTime.Now - cacheTime).TotalSeconds > settings.Config.MarketConfig.RefreshCooldownInSeconds;
		if (needUpdate || marketCache.Count <= 0) return false;
		return true;
	}

	/// <summary>
	/// The event is copied and cleared before invoking, so a callback that calls GetMarketItems
	/// again queues for the next round instead of joining this one. Callbacks get the cache only if
	/// it is still valid, else null.
	/// </summary>
	private void FireMarketRequestFinish()
	{
		var action = onMarketRequestFinish;
		onMarketRequestFinish = null;
		action.Fire(IsMarketCacheValid() ? marketCache : null);
	}

	/// <summary>
	/// Requests listings for the current car's stock car id; on failure the waiting callbacks still
	/// fire and receive the older cache if it is still valid, else null.
	/// </summary>
	protected virtual void ExecuteGetMarketItems()
	{
		MarketAds(settings.Profile, settings.Profile.PlayerCars.CurrentCar.StockCar.Id, OnGetMarketItemsSuccess, exception => { FireMarketRequestFinish(); });
	}

	/// <summary>
	/// A null list leaves an empty cache, and since IsMarketCacheValid rejects an empty cache, the
	/// callbacks then get null.
	/// </summary>
	protected void OnGetMarketItemsSuccess(List<MarketItem> items)
	{
		var itemModels = new List<InventoryItemModel>(0);
		if (items != null)
		{
			for (int i = 0, count = items.Count; i < count; i++)
			{
				var item = items[i];
				var itemModel = new InventoryItemModel(item, false);
				itemModels.Add(itemModel);
			}
		}

		// Stars descending; for two blueprints with equal stars the larger affection value from
		// Upgrade.GetAffections comes first, and any other pair with equal stars compares equal,
		// so List.Sort, which is not stable, may put them in any order.
		itemModels.Sort((i1, i2) =>
		{
			var stars1 = i1.GetStarsCount();
			var stars2 = i2.GetStarsCount();
			if (stars1 != stars2)
				return stars2.CompareTo(stars1);

			if (!i1.IsBlueprint() || !i2.IsBlueprint())
				return 0;

			int bpAffection1;
			EVTELIX.Upgrade.GetAffections(settings, i1.GetBlueprint(), out bpAffection1, true);
			int bpAffection2;
			EVTELIX.Upgrade.GetAffections(settings, i2.GetBlueprint(), out bpAffection2, true);
			return bpAffection2.CompareTo(bpAffection1);
		});

		// Stamps the cache with the profile and current car at the time of the response, not of
		// the request.
		marketCacheProfileId = settings.Profile.Id;
		marketCachePlayerCarId = settings.Profile.PlayerCars.CurrentCar.Id;
		marketCacheTime = DateTime.Now;

		marketCache.Clear();
		marketCache.AddRange(itemModels);

		FireMarketRequestFinish();
	}

	/// <summary>
	/// Resets every key so IsMarketCacheValid fails and the next GetMarketItems fetches again.
	/// </summary>
	private void ClearMarketItemsCache()
	{
		marketCacheProfileId = 0;
		marketCachePlayerCarId = 0;
		marketCacheTime = null;
		marketCache.Clear();
	}

	/// <summary>
	/// On success the bought listing is dropped from the cache. The busy flag is cleared before the
	/// callback, so the callback may start a new purchase; the stored callback and item stay set,
	/// and callers that end the flow for good null them afterwards.
	/// </summary>
	private void InvokeOnBuyMarketItemFinish(bool itemBought, int inventoryItemId)
	{
		if (itemBought && itemModelToPurchase != null)
			RemoveItemWithId(itemModelToPurchase.Id);

		buyingMarketItemInProgress = false;
		onBuyMarketItemFinish.Fire(itemBought, inventoryItemId);
	}

	/// <summary>
	/// Removes only the first cache entry with this id; with no match the cache stays as is.
	/// </summary>
	private void RemoveItemWithId(int itemId)
	{
		for (int i = 0; i < marketCache.Count; i++)
		{
			InventoryItemModel item = marketCache[i];
			if (item.Id == itemId)
			{
				marketCache.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// A second call while a purchase runs is answered at once with (false, 0) and leaves the
	/// running flow untouched. With no free storage slot, the flow first offers buying a slot
	/// together with the item.
	/// </summary>
	public virtual void BuyMarketItem(InventoryItemModel itemModel, Action<bool, int> onFinishAction)
	{
		if (buyingMarketItemInProgress)
		{
			onFinishAction.Invoke(false, 0);
			return;
		}

		itemModelToPurchase = itemModel;
		buyingMarketItemInProgress = true;
		onBuyMarketItemFinish = onFinishAction;

		if (StorageEmptySlotsCount <= 0)
		{
			OfferSlotPurchase();
		}
		else
		{
			CheckFundsAndPurchase(itemModelToPurchase.MarketItem.Price, false);
		}
	}

	/// <summary>
	/// Adds the listing price to the slot price to show one total; confirming checks funds against
	/// that total and sends the purchase with the slot flag, cancelling ends the flow with (false,
	/// 0).
	/// </summary>
	private void OfferSlotPurchase()
	{
		var totalPrice = settings.GetPrice(network_commonConstants.INVENTORY_ADDITIONAL_SLOT_PRICE_ID);
		totalPrice.Add(itemModelToPurchase.MarketItem.Price);

		var controller = uiManager.Open<BuySlotPopupController>();
		controller.Init(
			"labelBuyInventorySlotAndMarketItem".Localize(),
			totalPrice.PremiumAmount,
			() => { CheckFundsAndPurchase(totalPrice, true); },
			() => { InvokeOnBuyMarketItemFinish(false, 0); }
		);
	}

	/// <summary>
	/// With enough funds the purchase is sent; otherwise the not-enough-premium popup opens. If the
	/// player then buys something in the premium shop, the same check repeats with the same total
	/// when the shop closes; closing without buying or cancelling ends the flow with (false, 0).
	/// </summary>
	private void CheckFundsAndPurchase(Price totalPrice, bool purchaseSlot)
	{
		if (totalPrice.IsEnough(settings.Profile))
		{
			MarketPurchase(itemModelToPurchase.MarketItem, purchaseSlot,
				OnPurchaseOk,
				OnItemAlreadySold);
		}
		else
		{
			var controller = uiManager.Open<NotEnoughPremiumController>();
			controller.OnPremiumOpen += () =>
			{
				var shop = uiManager.GetScreen<PremiumScreen>();

				Action actionAfterShop = () =>
				{
					if (shop.SomethingPurchased)
					{
						CheckFundsAndPurchase(totalPrice, purchaseSlot);
					}
					else
					{
						InvokeOnBuyMarketItemFinish(false, 0);
						onBuyMarketItemFinish = null;
						itemModelToPurchase = null;
					}
				};
				shop.OnClosed += actionAfterShop;
			};
			controller.OnCancel += () =>
			{
				InvokeOnBuyMarketItemFinish(false, 0);
			};
		}
	}

	/// <summary>
	/// Shows a ticker with the item's name, then reports the id of the first profile inventory item
	/// whose blueprint equals the bought one, or 0 when none matches.
	/// </summary>
	private void OnPurchaseOk(MarketItem purchaseItem)
	{
		var purchaseItemName = GetInventoryItemName(purchaseItem.InventoryItem);
		tickersManager.ShowLocalizedMessage("labelItemBought".Localize(purchaseItemName));
		InventoryItem item = null;
		foreach (var iitem in settings.Profile.InventoryItems)
		{
			if (iitem.UpgradeBlueprint != null && iitem.UpgradeBlueprint.Equals(purchaseItem.InventoryItem.UpgradeBlueprint))
			{
				item = iitem;
				break;
			}
		}

		InvokeOnBuyMarketItemFinish(true, item != null ? item.Id : 0);
		onBuyMarketItemFinish = null;
		itemModelToPurchase = null;
	}

	/// <summary>
	/// When the server answers that the item is already sold, a ticker is shown, the listing leaves
	/// the cache and the flow ends; any other error only ends the flow with (false, 0) and keeps
	/// the cached listing.
	/// </summary>
	private void OnItemAlreadySold(Exception exception, MarketItem purchaseItem)
	{
		if (exception.IsResponseErr(ResponseError.MARKET_ITEM_SOLD))
		{
			tickersManager.ShowMessage("labelItemBeenSold");
			RemoveItemWithId(itemModelToPurchase.Id);
			InvokeOnBuyMarketItemFinish(false, 0);
			onBuyMarketItemFinish = null;
			itemModelToPurchase = null;
		}
		else
		{
			InvokeOnBuyMarketItemFinish(false, 0);
		}
	}

	/// <summary>
	/// Wraps the callbacks so both carry the market item, and attaches the configured slot price to
	/// the request only when a slot is bought too.
	/// </summary>
	private void MarketPurchase(MarketItem marketItem, bool purchaseSlot, Action<MarketItem> onSuccess, Action<Exception, MarketItem> onInternalFail)
	{
		MarketPurchase(marketItem, purchaseSlot ? settings.GetPrice(network_commonConstants.INVENTORY_ADDITIONAL_SLOT_PRICE_ID) : null,
			() => onSuccess.Fire(marketItem),
			exception => onInternalFail.Fire(exception, marketItem));
	}

	/// <summary>
	/// Takes back an own listing for the configured recall price. Lacking funds, it offers the
	/// premium shop and retries the whole recall after a purchase there, or reports false. If the
	/// server answers that the item is already sold, the player is synced and the result is true
	/// when the sync succeeds, false when it fails.
	/// </summary>
	public void RecallMarketItem(InventoryItemModel itemModel, Action<bool> onFinished)
	{
		var marketRecallPrice = settings.GetPrice(network_commonConstants.MARKET_RECALL_PRICE_ID);
		if (!marketRecallPrice.IsEnough(settings.Profile))
		{
			var controller = uiManager.Open<NotEnoughPremiumController>();
			controller.OnPremiumOpen += () =>
			{
				var shop = uiManager.GetScreen<PremiumScreen>();

				Action actionAfterShop = () =>
				{
					if (shop.SomethingPurchased)
					{
						RecallMarketItem(itemModel, onFinished);
					}
					else
					{
						onFinished.Fire(false);
					}
				};

				shop.OnClosed += () => actionAfterShop.Fire();
			};

			controller.OnCancel += () =>
			{
				onFinished.Fire(false);
			};
		}
		else
		{
			MarketRecall(itemModel.Id, marketRecallPrice,
				() => { onFinished.Fire(true); },
				exception =>
				{
					if (exception.GetType().IsAssignableFrom(typeof(ClientServerException)) && ((ClientServerException) exception).Error == ResponseError.MARKET_ITEM_SOLD)
					{
						playerManager.Sync(() => { onFinished.Fire(true); }, e => { onFinished.Fire(false); });
					}
					else
					{
						onFinished.Fire(false);
					}
				});
		}
	}

	/// <summary>
	/// Names a blueprint by category and unit and an improver by its type group; any other item, or
	/// an improver type not listed, gives an empty string.
	/// </summary>
	public static string GetInventoryItemName(InventoryItem item)
	{
		var itemName = string.Empty;
		if (item.__isset.upgradeBlueprint)
		{
			itemName = item.UpgradeBlueprint.Category.GetUpgradeUnitName(item.UpgradeBlueprint.Unit, true);
		}
		else if (item.__isset.upgradeBlueprintImprover)
		{
			switch (item.UpgradeBlueprintImprover.Type)
			{
				case UpgradeBlueprintImproverType.UPGRADE_1:
				case UpgradeBlueprintImproverType.UPGRADE_2:
					itemName = "labelNewMechanicUpgraderName".Localize();
					break;
				case UpgradeBlueprintImproverType.MODIFY_1:
				case UpgradeBlueprintImproverType.MODIFY_2:
				case UpgradeBlueprintImproverType.MODIFY_3:
					itemName = "labelNewMechanicModifierName".Localize();
					break;
			}
		}

		return itemName;
	}

	/// <summary>
	/// Walks every unlocked category and every unit and returns true at the first option the player
	/// can pay for: a purchased upgrade that is not the active one, a storage blueprint for this
	/// stock car, or a default schema upgrade for a unit with no active upgrade. Missing
	/// dictionaries count as empty.
	/// </summary>
	public bool IsAnyUpgradeToInstall(PlayerCar playerCar)
	{
		int blueprintCount = 0;
		var values = Enum.GetValues(typeof(UpgradeCategory));
		var unitValues = Enum.GetValues(typeof(UpgradeUnit));

		foreach (UpgradeCategory category in values)
		{
			if (IsCategoryLocked(category))
				continue;

			var activeUpgrades = playerCar.ActiveUpgrades != null && playerCar.ActiveUpgrades.ContainsKey(category) ? playerCar.ActiveUpgrades[category] : new Dictionary<UpgradeUnit, int>();
			var purchasedUpgrades = playerCar.PurchasedUpgrades != null && playerCar.PurchasedUpgrades.ContainsKey(category) ? playerCar.PurchasedUpgrades[category] : new Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>();
			var storageBlueprints = GetStorageBlueprints(category, playerCar.StockCar.Id);

			foreach (UpgradeUnit unit in unitValues)
			{
				if (purchasedUpgrades.ContainsKey(unit))
				{
					foreach (var pair in purchasedUpgrades[unit])
					{
						if (activeUpgrades.ContainsKey(unit) && activeUpgrades[unit] == pair.Key)
						{
							continue;
						}

						// Purchased upgrades that are not active are priced as white blueprints.
						var price = Upgrade.GetUpgradePrice(playerCar.StockCar, category, unit, UpgradeBlueprintType.WHITE);
						if (price != null)
						{
							blueprintCount++;
							if (IsEnoughFundsToInstall(playerCar, price))
							{
								return true;
							}
						}
					}
				}

				foreach (var storageItem in storageBlueprints)
				{
					if (storageItem.GetBlueprint().Unit == unit)
					{
						// Storage blueprints are priced by casting their plus points to the
						// blueprint type.
						var price = Upgrade.GetUpgradePrice(playerCar.StockCar, category, unit, (UpgradeBlueprintType) storageItem.GetBlueprint().PlusPoints);
						if (price != null)
						{
							blueprintCount++;
							if (IsEnoughFundsToInstall(playerCar, price))
							{
								return true;
							}
						}
					}
				}

				// blueprintCount is not reset per category or unit, so once any priced option was
				// found, no later unit falls back to the default schema.
				if (blueprintCount == 0 && !activeUpgrades.ContainsKey(unit))
				{
					if (playerCar.StockCar.GetDefaultUpgradeSchema(category, unit).HasValue)
					{
						var price = Upgrade.GetUpgradePrice(playerCar.StockCar, category, unit, UpgradeBlueprintType.WHITE);
						if (price != null && IsEnoughFundsToInstall(playerCar, price))
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Checks the plain price first; failing that, lets the price move what is missing into premium
	/// and then checks premium funds alone.
	/// </summary>
	private bool IsEnoughFundsToInstall(PlayerCar playerCar, Price price)
	{
		if (price.IsEnough(settings.Profile))
			return true;

		price.SubtractMissingToPremiumIfRequired(settings, settings.Profile, playerCar.StockCar);
		if (price.IsEnoughPremiumFunds(settings.Profile))
			return true;
		return false;
	}

	private bool IsCategoryLocked(UpgradeCategory category)
	{
		var locks = settings.Profile.Locks;
		return !locks.IsUnlockedUpgrade(category);
	}

	/// <summary>
	/// Counts every category and unit the stock car offers and how many of them have an active
	/// upgrade; true when the counts match, also when the car offers none (0 == 0). Locks are not
	/// checked here.
	/// </summary>
	public bool IsAllWhiteUpgradesInstalled(PlayerCar playerCar)
	{
		int installedUpgradesCount = 0;
		int maxUpgradesCount = 0;
		var values = Enum.GetValues(typeof(UpgradeCategory));
		var unitValues = Enum.GetValues(typeof(UpgradeUnit));

		foreach (UpgradeCategory category in values)
		{
			var activeUpgrades = playerCar.ActiveUpgrades != null && playerCar.ActiveUpgrades.ContainsKey(category) ? playerCar.ActiveUpgrades[category] : new Dictionary<UpgradeUnit, int>();

			foreach (UpgradeUnit unit in unitValues)
			{
				if (playerCar.StockCar.HasUpgrade(category, unit))
				{
					maxUpgradesCount++;
					if (activeUpgrades.ContainsKey(unit))
						installedUpgradesCount++;
				}
			}
		}

		return installedUpgradesCount == maxUpgradesCount;
	}

	/// <summary>
	/// Pending item ids go into the request only when given; the success callback gets no response
	/// data.
	/// </summary>
	public virtual void PurchaseSlots(int quantity, Price price, List<int> pendingItems, Action onSuccess = null, Action<Exception> onFailure = null)
	{
		var request = new InventoryPurchaseSlotRequest
		{
			SlotsQuantity = quantity,
			PurchasePrice = price
		};
		if (pendingItems != null)
			request.PendingItems = pendingItems;

		networkClient.Send<InventoryPurchaseSlotRequest, InventoryPurchaseSlotResponse>(Operation.INVENTORY_PURCHASE_SLOT, request, response => { onSuccess.Fire(); }, onFailure);
	}

	/// <summary>
	/// Sends the items with the given sale price; only the failure callback receives details.
	/// </summary>
	public virtual void SellItems(List<InventoryItem> items, Price price, Action onSuccess, Action<Exception> onFailure = null)
	{
		var request = new InventorySaleRequest
		{
			Items = items,
			SalePrice = price
		};

		networkClient.Send<InventorySaleRequest, InventorySaleResponse>(Operation.INVENTORY_SALE, request, response => { onSuccess.Fire(); }, onFailure);
	}

	public virtual void SellUpgrade(int upgradeId, UpgradeCategory upgradeCategoty, UpgradeUnit upgradeUnit, Price price, Action onSuccess, Action<Exception> onFailure)
	{
		var request = new UpgradeSaleRequest
		{
			UpgradeId = upgradeId,
			UpgradeCategory = upgradeCategoty,
			UpgradeUnit = upgradeUnit,
			SalePrice = price
		};

		networkClient.Send<UpgradeSaleRequest, UpgradeSaleResponse>(Operation.PLAYER_CAR_UPGRADE_SALE, request, response => { onSuccess.Fire(); }, onFailure);
	}

	/// <summary>
	/// Only the car id goes into the request; the profile argument is not used, and the trailing
	/// false is passed on to Send.
	/// </summary>
	protected virtual void MarketAds(Profile profile, int carId, Action<List<MarketItem>> onSuccess, Action<Exception> onFailure)
	{
		var request = new MarketAdsRequest
		{
			CarId = carId
		};

		networkClient.Send<MarketAdsRequest, MarketAdsResponse>(Operation.MARKET_ADS, request, response => { onSuccess.Fire(response.MarketItems); }, onFailure, false);
	}

	protected virtual void MarketPurchase(MarketItem marketItem, Price slotPrice, Action onSuccess, Action<Exception> onFailure)
	{
		var request = new MarketPurchaseRequest()
		{
			MarketItem = marketItem
		};

		if (slotPrice != null)
			request.InventorySlotPurchasePrice = slotPrice;

		networkClient.Send<MarketPurchaseRequest, MarketPurchaseResponse>(Operation.MARKET_PURCHASE, request, response => { onSuccess.Fire(); }, onFailure);
	}

	/// <summary>
	/// Buys exactly one market slot; unlike the other requests no failure callback is passed.
	/// </summary>
	public virtual void MarketPurchaseSlot(Price price, Action onSuccess)
	{
		var request = new MarketPurchaseSlotRequest()
		{
			PurchasePrice = price,
			SlotsQuantity = 1
		};

		networkClient.Send<MarketPurchaseSlotRequest, MarketPurchaseSlotResponse>(Operation.MARKET_PURCHASE_SLOT, request, response => { onSuccess.Invoke(); });
	}

	/// <summary>
	/// A slot price, when given, buys a market slot in the same request as the listing.
	/// </summary>
	public virtual void MarketSale(int inventoryId, Price price, Price slotPrice, Action onSuccess, Action<Exception> onFailure = null)
	{
		var request = new MarketSaleRequest()
		{
			InventoryItemId = inventoryId,
			Price = price
		};

		if (slotPrice != null)
			request.MarketSlotPurchasePrice = slotPrice;

		networkClient.Send<MarketSaleRequest, MarketSaleResponse>(Operation.MARKET_SALE, request, response => { onSuccess.Fire(); }, onFailure);
	}

	protected virtual void MarketRecall(int inventoryId, Price marketRecallPrice, Action onSuccess, Action<Exception> onFailure)
	{
		var request = new MarketRecallRequest()
		{
			InventoryItemId = inventoryId,
			MarketRecallPrice = marketRecallPrice
		};

		networkClient.Send<MarketRecallRequest, MarketRecallResponse>(Operation.MARKET_RECALL, request, response => { onSuccess.Fire(); }, onFailure);
	}

	/// <summary>
	/// Only the offer is sent; the profile argument is not used.
	/// </summary>
	public virtual void PurchaseBlueprintOffer(Profile profile, SpecialOffer offer, Action onSuccess, Action<Exception> onFailure)
	{
		var request = new SpecialOfferPurchaseRequest()
		{
			SpecialOffer = offer
		};

		networkClient.Send<SpecialOfferPurchaseRequest, SpecialOfferPurchaseResponse>(Operation.SPECIAL_OFFER_PURCHASE, request, response => { onSuccess.Fire(); }, onFailure);
	}

	/// <summary>
	/// Sends ForceCreate as true; the player car id argument is not put into the request.
	/// </summary>
	public virtual void ApplyWildCard(long playerCarId, int inventoryItemId, UpgradeCategory category, UpgradeUnit unit, Action<ApplyWildCardResponse> onSuccess, Action<Exception> onFailure)
	{
		var request = new ApplyWildCardRequest
		{
			InventoryItemId = inventoryItemId,
			Category = category,
			Unit = unit,
			ForceCreate = true,
		};

		networkClient.Send(Operation.APPLY_WILD_CARD, request, onSuccess, onFailure, false);
	}

	/// <summary>
	/// Reuses the wild card request without a unit and without ForceCreate, and passes back only
	/// the units whose best upgrade is already installed.
	/// </summary>
	public virtual void RequestTopUpgradedUnits(long playerCarId, int inventoryItemId, UpgradeCategory category,
		Action<THashSet<UpgradeUnit>> onSuccess, Action<Exception> onFailure)
	{
		var request = new ApplyWildCardRequest
		{
			InventoryItemId = inventoryItemId,
			Category = category,
		};

		networkClient.Send<ApplyWildCardRequest, ApplyWildCardResponse>(Operation.APPLY_WILD_CARD, request, response =>
		{
			onSuccess.Fire(response.UnitsBestUpgradeAlreadyInstalled);
		}, onFailure);
	}

	/// <summary>
	/// An empty category list lets every category pass; only 1, 2 and 3 stars are tracked, other
	/// counts read as false and setting them changes nothing.
	/// </summary>
	public class InventoryBlueprintsFilter
	{
		private bool filterByCar;
		private bool filterByCarClassTier;
		private bool filterSuspension;

		private readonly List<UpgradeCategory> filterCategories = new List<UpgradeCategory>(0);
		private bool filterOneStar;
		private bool filterTwoStars;
		private bool filterThreeStars;
		private bool filterOnlyOnSale;

		public InventoryBlueprintsFilter()
		{
		}

		public InventoryBlueprintsFilter(InventoryBlueprintsFilter other)
		{
			Set(other);
		}

		public bool IsFilterByCategory(UpgradeCategory category)
		{
			return filterCategories.IsEmpty() || filterCategories.Contains(category);
		}

		/// <summary>
		/// Toggles the category: present means remove, absent means add.
		/// </summary>
		public void SwitchFilterByCategory(UpgradeCategory category)
		{
			if (filterCategories.Contains(category))
				filterCategories.Remove(category);
			else
				filterCategories.Add(category);
		}

		public bool IsFilterByCar()
		{
			return filterByCar;
		}

		public void SetFilterByCar(bool value)
		{
			filterByCar = value;
		}

		public bool IsSuspensionFilter()
		{
			return filterSuspension;
		}

		public void SetSuspensionFilter(bool value)
		{
			filterSuspension = value == true;
		}

		public bool IsFilterByCarClassTier()
		{
			return filterByCarClassTier;
		}

		public void SetFilterByCarClassTier(bool value)
		{
			filterByCarClassTier = value;
		}

		public bool IsFilterByStars(int starsCount)
		{
			if (starsCount == 1)
				return filterOneStar;

			if (starsCount == 2)
				return filterTwoStars;

			if (starsCount == 3)
				return filterThreeStars;

			return false;
		}

		public void SetFilterByStars(int starsCount, bool value)
		{
			if (starsCount == 1)
			{
				filterOneStar = value;
			}
			else if (starsCount == 2)
			{
				filterTwoStars = value;
			}
			else if (starsCount == 3)
			{
				filterThreeStars = value;
			}
		}

		public bool IsFilterOnlyOnSale()
		{
			return filterOnlyOnSale;
		}

		public void SetFilterOnlyOnSale(bool value)
		{
			filterOnlyOnSale = value;
		}

		public void Clear()
		{
			filterCategories.Clear();
			filterByCar = filterByCarClassTier = filterOneStar = filterTwoStars = filterThreeStars = filterOnlyOnSale = filterSuspension = false;
		}

		/// <summary>
		/// True when any toggle is on or any category is selected.
		/// </summary>
		public bool HaveFilters()
		{
			return
				!filterCategories.IsEmpty()
				|| filterByCar
				|| filterByCarClassTier
				|| HaveStarFilters()
				|| filterOnlyOnSale
				|| IsSuspensionFilter();
		}

		public bool HaveCategoryFilters()
		{
			return !filterCategories.IsEmpty();
		}

		public bool HaveStarFilters()
		{
			return filterOneStar || filterTwoStars || filterThreeStars;
		}

		/// <summary>
		/// Clears first so categories are replaced, not merged; copying a filter onto itself
		/// therefore leaves it cleared.
		/// </summary>
		public void Set(InventoryBlueprintsFilter filter)
		{
			Clear();

			filterCategories.AddRange(filter.filterCategories);
			filterByCar = filter.IsFilterByCar();
			filterByCarClassTier = filter.IsFilterByCarClassTier();
			filterOneStar = filter.IsFilterByStars(1);
			filterTwoStars = filter.IsFilterByStars(2);
			filterThreeStars = filter.IsFilterByStars(3);
			filterOnlyOnSale = filter.IsFilterOnlyOnSale();
			filterSuspension = filter.IsSuspensionFilter();
		}
	}

	/// <summary>
	/// Same car and star toggles as the blueprint filter, without categories, car tier, suspension
	/// or on-sale.
	/// </summary>
	public class InventoryImproversFilter
	{
		private bool filterByCar;
		private bool filterOneStar;
		private bool filterTwoStars;
		private bool filterThreeStars;

		public bool IsFilterByCar()
		{
			return filterByCar;
		}

		public void SetFilterByCar(bool value)
		{
			filterByCar = value;
		}

		public bool IsFilterByStars(int starsCount)
		{
			if (starsCount == 1)
				return filterOneStar;

			if (starsCount == 2)
				return filterTwoStars;

			if (starsCount == 3)
				return filterThreeStars;

			return false;
		}

		public void SetFilterByStars(int starsCount, bool value)
		{
			if (starsCount == 1)
			{
				filterOneStar = value;
			}
			else if (starsCount == 2)
			{
				filterTwoStars = value;
			}
			else if (starsCount == 3)
			{
				filterThreeStars = value;
			}
		}

		public void Clear()
		{
			filterByCar = filterOneStar = filterTwoStars = filterThreeStars = false;
		}

		public bool HaveFilters()
		{
			return filterByCar || HaveStarFilters();
		}

		public bool HaveStarFilters()
		{
			return filterOneStar || filterTwoStars || filterThreeStars;
		}

		/// <summary>
		/// Overwrites all four toggles, so no Clear is needed first.
		/// </summary>
		public void Set(InventoryImproversFilter filter)
		{
			filterByCar = filter.IsFilterByCar();
			filterOneStar = filter.IsFilterByStars(1);
			filterTwoStars = filter.IsFilterByStars(2);
			filterThreeStars = filter.IsFilterByStars(3);
		}
	}

	/// <summary>
	/// Built once on first read with the slot premium price at that moment; later price changes in
	/// settings do not reach it.
	/// </summary>
	public InventoryItemModel BuyStorageSlotItemModel
	{
		get
		{
			if (buyStorageSlotItemModel == null)
			{
				var price = settings.GetPrice(network_commonConstants.INVENTORY_ADDITIONAL_SLOT_PRICE_ID).PremiumAmount;
				buyStorageSlotItemModel = new InventoryItemModel(true, price);
			}

			return buyStorageSlotItemModel;
		}
	}

	private InventoryItemModel buyStorageSlotItemModel;

	/// <summary>
	/// Built once on first read with the market slot premium price at that moment; later price
	/// changes in settings do not reach it.
	/// </summary>
	public InventoryItemModel BuyAuctionSlotItemModel
	{
		get
		{
			if (buyAuctionSlotItemModel == null)
			{
				var price = settings.GetPrice(network_commonConstants.MARKET_ADDITIONAL_SLOT_PRICE_ID).PremiumAmount;
				buyAuctionSlotItemModel = new InventoryItemModel(true, price);
			}

			return buyAuctionSlotItemModel;
		}
	}

	private InventoryItemModel buyAuctionSlotItemModel;
}
