/*
 * Renders one slot of an inventory list. Init picks the slot kind from the model, shows only the
 * matching child object and creates a small subcontroller for it, then sets the lock and new
 * markers. The first Init subscribes to the parent list's selection changes, and OnDestroy
 * unsubscribes. UpdateSelection shows the selection frame when this object is the list's selected
 * item. It highlights the item for gamepads on selection change and hides the new marker.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class InventoryItemListElement : MonoBehaviour
{
	[Inject]
	private Settings settings;

	[Inject]
	private MarketManager inventoryManager;

	[SerializeField]
	private GameObject selectionGO;

	[SerializeField]
	private GameObject emptyGO;

	[SerializeField]
	private GameObject buySlotGO;

	[SerializeField]
	private UILabel buySlotPriceLabel;

	[SerializeField]
	private GameObject blueprintParentGO;

	private ItemSmallBlueprintSubcontroller blueprintSubcontroller;

	[SerializeField]
	private GameObject improverParentGO;

	private ItemSmallImproverSubcontroller improverSubcontroller;

	[SerializeField]
	private GameObject wildCardParentGO;

	private ItemSmallWildCardSubcontroller wildCardSubcontroller;

	[SerializeField]
	private GameObject markerLockGO;

	[SerializeField]
	private UISprite markerLockSprite;

	[SerializeField]
	private GameObject markerNewGO;

	[SerializeField]
	private GameObject suspensionUpgradeParentGO;

	private ItemSmallSuspensionUpgradeSubcontroller suspensionSubcontroller;

	/// <summary>
	/// True once the handler is attached, so Init adds it only once and OnDestroy removes it only
	/// if it was added.
	/// </summary>
	private bool subscribed;

	private bool updateRefreshTimer;

	private UniversalList parentUniversalList;

	/// <summary>
	/// Looks up the parent list lazily and caches it; while the lookup returns null, it is repeated
	/// on each access.
	/// </summary>
	private UniversalList ParentUList
	{
		get
		{
			if (this.parentUniversalList == null)
			{
				this.parentUniversalList = base.GetComponentInParent<UniversalList>();
			}
			return this.parentUniversalList;
		}
	}

	private void Awake()
	{
		this.InjectDependency();
		this.selectionGO.SetActive(false);
		// Hides every variant until Init chooses one.
		this.SetVisibilities(false, false, false, false, false, false, false);
		this.markerLockGO.SetActive(false);
		this.markerNewGO.SetActive(false);
	}

	public void Init(InventoryItemModel itemModel)
	{
		// A null model skips all display setup but still subscribes below.
		if (itemModel != null)
		{
			if (itemModel.IsEmpty())
			{
				this.InitEmpty();
			}
			else if (itemModel.IsBuySlot())
			{
				this.InitBuySlot(itemModel);
			}
			else if (itemModel.IsBlueprint())
			{
				this.InitBlueprint(itemModel);
			}
			else if (itemModel.IsWildCard())
			{
				this.InitWildCard(itemModel);
			}
			else if (itemModel.IsReroll() || itemModel.IsImprover())
			{
				this.InitRerollOrImprover(itemModel.GetImprover());
			}
			else if (itemModel.IsSuspensionUpgrade())
			{
				this.InitSuspensionUpgrade(itemModel);
			}
			// Blueprints and suspension upgrades pass their lock flags to their subcontrollers, so
			// this marker is for other locked items. It shows a black cart icon when market-locked
			// and a white used marker for other locks.
			if (itemModel.IsAnyLock() && !itemModel.IsBlueprint() && !itemModel.IsSuspensionUpgrade())
			{
				this.markerLockGO.SetActive(true);
				if (itemModel.LockMarket)
				{
					this.markerLockSprite.spriteName = "Icon-Cart";
					this.markerLockSprite.color = Color.black;
				}
				else
				{
					this.markerLockSprite.spriteName = "upgrades-used-marker";
					this.markerLockSprite.color = Color.white;
				}
			}
			else
			{
				this.markerLockGO.SetActive(false);
			}
			this.markerNewGO.SetActive(itemModel.IsNew);
		}
		if (!this.subscribed)
		{
			this.subscribed = true;
			if (this.ParentUList != null)
			{
				this.ParentUList.OnSelectionChange += this.OnParentListSelectionChange;
			}
			// Checks at once, so an element that is already selected when first initialized shows
			// its frame.
			this.UpdateSelection(true);
		}
	}

	private void OnDestroy()
	{
		if (this.subscribed)
		{
			this.subscribed = false;
			if (this.ParentUList != null)
			{
				this.ParentUList.OnSelectionChange -= this.OnParentListSelectionChange;
			}
		}
	}

	private void OnParentListSelectionChange()
	{
		this.UpdateSelection(true);
	}

	private void OnEnable()
	{
		// Re-enabled elements refresh their frame without a gamepad highlight.
		this.UpdateSelection(false);
	}

	private void InitEmpty()
	{
		this.SetVisibilities(true, false, false, false, false, false, false);
	}

	private void InitBuySlot(InventoryItemModel itemModel)
	{
		this.SetVisibilities(false, true, false, false, false, false, false);
		// The buy-slot price comes from GetSellPrice called with null instead of settings.
		this.buySlotPriceLabel.text = itemModel.GetSellPrice(null).PremiumAmount.ToString("0");
	}

	private void InitBlueprint(InventoryItemModel itemModel)
	{
		this.SetVisibilities(false, false, false, true, false, false, false);
		// Each call creates a new subcontroller under the variant's parent object.
		this.blueprintSubcontroller = AbstractItemSubcontroller.Create<ItemSmallBlueprintSubcontroller>(this.blueprintParentGO, false);
		this.blueprintSubcontroller.AbsoluteValues = false;
		this.blueprintSubcontroller.Init(itemModel.GetBlueprint(), itemModel.LockMarket, itemModel.LockImprove, itemModel.LockReroll, false);
	}

	private void InitSuspensionUpgrade(InventoryItemModel itemModel)
	{
		this.SetVisibilities(false, false, false, false, false, false, true);
		this.suspensionSubcontroller = AbstractItemSubcontroller.Create<ItemSmallSuspensionUpgradeSubcontroller>(this.suspensionUpgradeParentGO, false);
		this.suspensionSubcontroller.Init(itemModel.GetSuspensionTuningUpgrade(), itemModel.LockMarket);
	}

	private void InitRerollOrImprover(UpgradeBlueprintImprover blueprintImprover)
	{
		this.SetVisibilities(false, false, false, false, true, false, false);
		this.improverSubcontroller = AbstractItemSubcontroller.Create<ItemSmallImproverSubcontroller>(this.improverParentGO, false);
		this.improverSubcontroller.Init(blueprintImprover, false);
	}

	private void InitWildCard(InventoryItemModel itemModel)
	{
		this.SetVisibilities(false, false, false, false, false, true, false);
		this.wildCardSubcontroller = AbstractItemSubcontroller.Create<ItemSmallWildCardSubcontroller>(this.wildCardParentGO, false);
		this.wildCardSubcontroller.Init(itemModel.GetWildCard(), 1);
	}

	private void UpdateSelection(bool gamepadHighlight)
	{
		if (this.IsNullOrInactive())
		{
			return;
		}
		// Selected only when the parent list's selected object is this game object; without a
		// parent list it is never selected.
		bool flag = this.ParentUList != null && this.ParentUList.SelectedItemGO == base.gameObject;
		this.selectionGO.SetActive(flag);
		if (flag)
		{
			if (gamepadHighlight)
			{
				NGUINavigationItem component = base.GetComponent<NGUINavigationItem>();
				NGUINavigationRoot.Instance.HighlightIfGamepad(component);
			}
			// Selecting an item clears its new marker.
			this.markerNewGO.SetActive(false);
		}
	}

	/// <summary>
	/// Each call sets all six variant objects, so only those passed true stay visible.
	/// </summary>
	private void SetVisibilities(bool empty = false, bool buy = false, bool refresh = false, bool blueprint = false, bool improver = false, bool wildCard = false, bool suspensionUpgrade = false)
	{
		this.emptyGO.SetActive(empty);
		this.buySlotGO.SetActive(buy);
		this.blueprintParentGO.SetActive(blueprint);
		this.improverParentGO.SetActive(improver);
		this.wildCardParentGO.SetActive(wildCard);
		this.suspensionUpgradeParentGO.SetActive(suspensionUpgrade);
	}
}
