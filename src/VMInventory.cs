/*
 * Drives the inventory screen, which lists market offers, the player's storage, the player's own
 * auction listings and a blueprint picker, split into Blueprints, Rerolls, Improvers, Consumables
 * and Boosters sections. The SelectedTab and SelectedSection setters only update highlights,
 * filter visibility and the top panel; each Switch method then calls the matching Refresh method,
 * which rebuilds the shared UniversalList. Each rebuild re-enables the section buttons for item
 * kinds it finds, applies the market manager's filters, and picks a fallback when the result is
 * empty. List selection changes go to OnListSelectionChange, which either starts a slot purchase
 * or redraws the info panel through ShowInfo. The Loading flag hides the list while a server call
 * is pending, and most actions return early while it is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class VMInventory : DeprecatedViewModelAbstract
{
	/// <summary>
	/// Top-level modes of the screen; the SelectedTab setter hides the tab and section buttons for
	/// BlueprintSelection.
	/// </summary>
	public enum MarketTab
	{
		Market,
		Sale,
		Storage,
		BlueprintSelection,
	}

	/// <summary>
	/// Item groups within a tab; Consumables and Boosters are only reachable on the Storage tab and
	/// have no list contents of their own.
	/// </summary>
	public enum MarketSection
	{
		Blueprints,
		Rerolls,
		Improvers,
		Consumables,
		Boosters,
	}

	[Inject]
	private CrewManager crewManager;
	[Inject]
	private MarketManager marketManager;
	[Inject]
	private TickersManager tickersManager;
	[Inject]
	private ShopFilter shopFilter;
    [Inject]
    private ShortProfileManager shortProfileManager;

	[SerializeField]
	private GameObject loadingGO;
	[SerializeField]
	private GameObject listGO;
	[SerializeField]
	private UniversalList list;

	[SerializeField]
	private GameObject tabsButtons;
	[SerializeField]
	private GameObject sectionsButtonsGO;

	[SerializeField]
	private GameObject infoMarketGO;
	/// <summary>
	/// Looked up from its GameObject in OnStart, like the other info components below, so they are
	/// null before OnStart runs.
	/// </summary>
	private InfoMarket infoMarket;
	[SerializeField]
	private GameObject infoStorageGO;
	private InfoStorage infoStorage;
	[SerializeField]
	private GameObject infoSaleGO;
	private InfoSale infoSale;
	[SerializeField]
	private GameObject infoBlueprintSelectionGO;
	private InfoBlueprintSelection infoBlueprintSelection;
	[SerializeField]
	private GameObject infoConsumablesGO;
	private InfoConsumables infoConsumables;
	[SerializeField]
	private GameObject infoBoostersGO;
	private InfoBoosters infoBoosters;
	[SerializeField]
	private GameObject blueprintParentGO;
	[SerializeField]
	private GameObject improverParentGO;
	[SerializeField]
	private GameObject wildCardParentGO;
	[SerializeField]
	private GameObject suspensionParentGO;

	[SerializeField]
	private GameObject buttonTabMarketSelectionGO;
	[SerializeField]
	private GameObject buttonTabSaleSelectionGO;
	[SerializeField]
	private GameObject buttonTabStorageSelectionGO;

	[SerializeField]
	private GameObject buttonBlueprintsGO;
	/// <summary>
	/// Each section button has a separate selection GameObject that UpdateButtonsSelection switches
	/// on to mark the active section.
	/// </summary>
	[SerializeField]
	private GameObject buttonSectionBlueprintsSelectionGO;
	private UIButtonEVTELIX buttonBlueprints;
	[SerializeField]
	private GameObject buttonRerollsGO;
	[SerializeField]
	private GameObject buttonSectionRerollsSelectionGO;
	private UIButtonEVTELIX buttonRerolls;
	[SerializeField]
	private GameObject buttonImproversGO;
	[SerializeField]
	private GameObject buttonSectionImproversSelectionGO;
	private UIButtonEVTELIX buttonImprovers;
	[SerializeField]
	private GameObject buttonConsumablesGO;
	[SerializeField]
	private GameObject buttonSectionConsumablesSelectionGO;
	[SerializeField]
	private GameObject buttonBoostersGO;
	[SerializeField]
	private GameObject buttonSectionBoostersSelectionGO;
	/// <summary>
	/// Re-run whenever the Consumables and Boosters buttons are shown or hidden so the remaining
	/// buttons are repositioned.
	/// </summary>
	[SerializeField]
	private NguiLayouts.NguiLayout buttonsLayout;

	private UIButtonEVTELIX buttonSaleTab;
	[SerializeField]
	private GameObject buttonSaleTabGO;

	[SerializeField]
	private GameObject infoPanel;

	private int selectedImproverItemId;

	/// <summary>
	/// True for the Market or Storage tab combined with the Blueprints, Rerolls or Improvers
	/// section, the four views that have a filter screen in OnControlCarsFilterReceived.
	/// </summary>
	public override bool HasTopPanelCustomButton
	{
		get
		{
			bool viewBlueprintMarket = IsMarketTabSelected
										&& IsBlueprintsSectionSelected;

			bool viewImproversMarket = IsMarketTabSelected
										&& (IsRerollsSectionSelected
										|| IsImproversSectionSelected);

			bool viewBlueprintStorage = IsStorageTabSelected
										&& IsBlueprintsSectionSelected;

			bool viewImproversStorage = IsStorageTabSelected
										&& (IsRerollsSectionSelected
										|| IsImproversSectionSelected);

			return viewBlueprintMarket
					|| viewImproversMarket
					|| viewBlueprintStorage
					|| viewImproversStorage;
		}
	}

	/// <summary>
	/// Uses the same four views as HasTopPanelCustomButton and reports whether the filter for the
	/// current view has any active entries; Rerolls and Improvers share one filter per tab.
	/// </summary>
	public override bool TopPanelCustomButtonHightlighted
	{
		get
		{
			bool viewBlueprintMarket = IsMarketTabSelected
										&& IsBlueprintsSectionSelected;

			bool viewImproversMarket = IsMarketTabSelected
										&& (IsRerollsSectionSelected
										|| IsImproversSectionSelected);

			bool viewBlueprintStorage = IsStorageTabSelected
										&& IsBlueprintsSectionSelected;

			bool viewImproversStorage = IsStorageTabSelected
										&& (IsRerollsSectionSelected
										|| IsImproversSectionSelected);

			if (viewBlueprintMarket
					|| viewImproversMarket
					|| viewBlueprintStorage
					|| viewImproversStorage)
			{
				if (viewBlueprintMarket)
					return marketManager.FilterMarketBlueprints.HaveFilters();
				else if (viewImproversMarket)
					return marketManager.FilterMarketImprovers.HaveFilters();
				else if (viewBlueprintStorage)
					return marketManager.FilterStorageBlueprints.HaveFilters();
				else return marketManager.FilterStorageImprovers.HaveFilters();
			} else
			{
				return false;
			}
		}
	}

	/// <summary>
	/// The loading indicator and the list are always toggled in opposite directions, so setting
	/// true hides the list and false shows it; the getter reads only the indicator.
	/// </summary>
	private bool Loading
	{
		get
		{
			return loadingGO.activeSelf;
		}
		set
		{
			loadingGO.SetActive(value);
			listGO.SetActive(!value);
		}
	}

	/// <summary>
	/// Starts at Market, the enum's first value, so a first assignment of Market is treated as
	/// unchanged and skips the setter's UI updates.
	/// </summary>
	private MarketTab selectedTab;
	/// <summary>
	/// The setter returns early when the tab does not change, so highlights, filter visibility and
	/// the top panel are refreshed only on a real change.
	/// </summary>
	private MarketTab SelectedTab
	{
		get
		{
			return selectedTab;
		}
		set
		{
			var changed = selectedTab != value;

			if (!changed) return;

			selectedTab = value;

			UpdateButtonsSelection();

			// Filters stay hidden for the BlueprintSelection tab and for the whole session when
			// the screen was opened from upgrades.
			var showFilters = !IsBlueprintSelectionTabSelected && !storageOpenedFromUpgrades;

			tabsButtons.SetActive(showFilters);
			sectionsButtonsGO.SetActive(showFilters);

			uiManager.TopPanel.UpdatePanel(this);
		}
	}

	/// <summary>
	/// The initial Boosters value has no effect on the Is*SectionSelected checks until a section is
	/// assigned, because those checks also require sectionSelected.
	/// </summary>
	private MarketSection selectedSection = MarketSection.Boosters;
	private MarketSection SelectedSection
	{
		get
		{
			return selectedSection;
		}
		set
		{
			selectedSection = value;
			// Unlike SelectedTab, this setter has no change check, and every assignment marks that
			// a section has been chosen.
			sectionSelected = true;

			UpdateButtonsSelection();

			uiManager.TopPanel.UpdatePanel(this);
		}
	}

	private bool IsMarketTabSelected { get { return SelectedTab == MarketTab.Market; }}
	private bool IsSaleTabSelected { get { return SelectedTab == MarketTab.Sale; }}
	private bool IsStorageTabSelected { get { return SelectedTab == MarketTab.Storage; } }
	private bool IsBlueprintSelectionTabSelected { get { return SelectedTab == MarketTab.BlueprintSelection; } }

	/// <summary>
	/// All five checks return false until the first SelectedSection assignment, even though the
	/// field already holds Boosters.
	/// </summary>
	private bool IsBlueprintsSectionSelected { get { return sectionSelected && SelectedSection == MarketSection.Blueprints; } }
	private bool IsRerollsSectionSelected { get { return sectionSelected && SelectedSection == MarketSection.Rerolls; } }
	private bool IsImproversSectionSelected { get { return sectionSelected && SelectedSection == MarketSection.Improvers; } }
	private bool IsConsumablesSectionSelected { get { return sectionSelected && SelectedSection == MarketSection.Consumables; } }
	private bool IsBoostersSectionSelected { get { return sectionSelected && SelectedSection == MarketSection.Boosters; } }

	private void UpdateButtonsSelection()
	{
		buttonTabMarketSelectionGO.SetActive(IsMarketTabSelected);
		buttonTabSaleSelectionGO.SetActive(IsSaleTabSelected);
		buttonTabStorageSelectionGO.SetActive(IsStorageTabSelected);

		buttonSectionBlueprintsSelectionGO.SetActive(IsBlueprintsSectionSelected);
		buttonSectionRerollsSelectionGO.SetActive(IsRerollsSectionSelected);
		buttonSectionImproversSelectionGO.SetActive(IsImproversSectionSelected);
		buttonSectionConsumablesSelectionGO.SetActive(IsConsumablesSectionSelected);
		buttonSectionBoostersSelectionGO.SetActive(IsBoostersSectionSelected);
	}

	/// <summary>
	/// Read once in OnStart (tab) and in OnFirstShow (section); callers set these before the screen
	/// starts.
	/// </summary>
	public VMInventory.MarketTab? StartTabOverride = null;
	public VMInventory.MarketSection? StartSectionOverride = null;

	/// <summary>
	/// Created empty so its Type, CarId and stars can be read without a null check in
	/// ReturnToStorageTab and RefreshBlueprintsSelectionItems.
	/// </summary>
	private EVTELIX.Network.Thrift.Model.UpgradeBlueprintImprover selectedImprover = new EVTELIX.Network.Thrift.Model.UpgradeBlueprintImprover();

	/// <summary>
	/// Updated only when a market purchase reports success with an item id above zero; otherwise it
	/// keeps the previous value.
	/// </summary>
	public int LastBuyedInventoryItemId { get; private set; }

	private bool sectionSelected = false;
	/// <summary>
	/// Set only by SetOpeningFromUpgrades; it hides the filter controls and closes the screen
	/// whenever the shown list ends up empty.
	/// </summary>
	private bool storageOpenedFromUpgrades = false;

	public VMInventory()
		: base()
	{
	}

    /// <summary>
    /// Sets the start overrides that OnStart reads, so it takes effect on the tab choice only when
    /// called before OnStart; the button GameObjects are hidden immediately.
    /// </summary>
    public void SetOpeningFromUpgrades()
	{
		storageOpenedFromUpgrades = true;
		StartTabOverride = VMInventory.MarketTab.Market;
		StartSectionOverride = VMInventory.MarketSection.Blueprints;
		tabsButtons.SetActive(false);
		SetConsumablesAndBoostersButtonsActivity(false);
		sectionsButtonsGO.SetActive(false);
	}

	/// <summary>
	/// Picks the starting tab, caches components, hides the info panels and list, and defers
	/// section selection to the first show.
	/// </summary>
	protected override void OnStart()
	{
		// Example: an override of Market while MARKET is still locked in the profile ends on
		// Storage instead.
		if (StartTabOverride != null)
		{
			SelectedTab = (MarketTab)StartTabOverride;
			// Если запрашивалась вкладка market, то она должна быть доступна,
			// иначе выбираем вкладку хранилища
			if (SelectedTab == MarketTab.Market && !settings.Profile.Locks.IsUnlocked(UnlockableContent.MARKET))
			{
				SelectedTab = MarketTab.Storage;
			}
		} else
		{
			// Without an override the choice depends only on whether MARKET is unlocked: Market if
			// it is, Storage if not.
			SelectedTab = settings.Profile.Locks.IsUnlocked(UnlockableContent.MARKET) ? MarketTab.Market : MarketTab.Storage;
		}

		// Subscribed once here; every later selection in the list, including ones made by
		// SelectByIndex during refreshes, goes through OnListSelectionChange.
		list.OnSelectionChange += OnListSelectionChange;

		buttonBlueprints = buttonBlueprintsGO.GetComponent<UIButtonEVTELIX>();
		buttonRerolls = buttonRerollsGO.GetComponent<UIButtonEVTELIX>();
		buttonImprovers = buttonImproversGO.GetComponent<UIButtonEVTELIX>();

		buttonSaleTab = buttonSaleTabGO.GetComponent<UIButtonEVTELIX>();
		// The sale tab button keeps its lock message ticker locked, while its enabled state is set
		// from the number of listed items.
		buttonSaleTab.lockMessageTicker = true;

		infoMarketGO.SetActive(false);
		infoMarket = infoMarketGO.GetComponent<InfoMarket>();

		infoStorageGO.SetActive(false);
		infoStorage = infoStorageGO.GetComponent<InfoStorage>();

		infoSaleGO.SetActive(false);
		infoSale = infoSaleGO.GetComponent<InfoSale>();

		infoBlueprintSelectionGO.SetActive(false);
		infoBlueprintSelection = infoBlueprintSelectionGO.GetComponent<InfoBlueprintSelection>();

		infoConsumablesGO.SetActive(false);
		infoConsumables = infoConsumablesGO.GetComponent<InfoConsumables>();

		infoBoostersGO.SetActive(false);
		infoBoosters = infoBoostersGO.GetComponent<InfoBoosters>();

		// Both start hidden, so Loading reads false and the list stays invisible until the first
		// refresh sets Loading.
		loadingGO.SetActive(false);
		listGO.SetActive(false);

		// Consumables and Boosters buttons exist only on the Storage tab.
		SetConsumablesAndBoostersButtonsActivity(SelectedTab == MarketTab.Storage);

		// Section selection and the first list fill wait for the screen to be shown.
		OnShown += OnFirstShow;
	}

	/// <summary>
	/// Chooses the starting section from StartSectionOverride, defaulting to Blueprints, which also
	/// triggers the first refresh for the current tab.
	/// </summary>
	private void OnFirstShow()
	{
		if (StartSectionOverride == VMInventory.MarketSection.Rerolls)
		{
			SwitchToRerollsSectionInternal();
		} else if (StartSectionOverride == VMInventory.MarketSection.Improvers)
		{
			SwitchToImproversSectionInternal();
		} else
			SwitchToBlueprintsSectionInternal();

		// Хак: из-за невозможности проверить секции при открытии из за реролл/импров.
		if (SelectedTab == MarketTab.Storage)
		{
			// Storage refreshes run synchronously, so list.Count is already final after each
			// switch; an empty section cascades Blueprints to Rerolls to Improvers to Consumables,
			// and each step runs only if the previous one left the list empty.
			if (IsBlueprintsSectionSelected && list.Count == 0)
			{
				SwitchToRerollsSectionInternal();
			}

			if (IsRerollsSectionSelected && list.Count == 0)
			{
				SwitchToImproversSectionInternal();
			}

			if (IsImproversSectionSelected && list.Count == 0)
			{
				SwitchToConsumablesSectionInternal();
			}
		}

		// The sale tab is usable only while at least one storage item is listed on the market.
		buttonSaleTab.SetEnabled(GetItemsOnSale() > 0, "labelThereIsNoItemInSection");
	}

	protected override void CrossFadeAlpha(float from, float to, Action callback)
	{
		base.CrossFadeAlpha(from, to, callback);

		// Layouts are re-run after every fade so the section buttons and the storage info panel
		// are aligned to what is currently active.
		buttonsLayout.Execute();
		infoStorage.AlignLayouts();
	}

	/// <summary>
	/// Closes the screen when it was opened from upgrades and the visible list has nothing left,
	/// for example after the last blueprint was installed elsewhere.
	/// </summary>
	protected override void OnShow()
	{
		if (
			listGO.activeSelf
			&& storageOpenedFromUpgrades
			&& list.Count == 0)
		{
			CloseScreen();
		}
	}

	/// <summary>
	/// Checks run in order: the upgrades entry closes the screen, the blueprint picker returns to
	/// Storage at index 0, the lobby closes the screen, and any other scene loads the lobby.
	/// </summary>
	public override void OnBackPressed()
	{
		if (storageOpenedFromUpgrades)
		{
			CloseScreen();
		} else if (IsBlueprintSelectionTabSelected)
		{
			ReturnToStorageTab(0);
		} else if (SceneExtensions.IsLobbyScene())
		{
			CloseScreen();
		} else
		{
			uiManager.LoadScene(SceneName.Lobby);
		}
	}

	/// <summary>
	/// Opens the filter screen matching the current view; the list is rebuilt only after the filter
	/// screen closes and this screen is shown again.
	/// </summary>
	public void OnControlCarsFilterReceived()
	{
		var viewBlueprintMarket = IsMarketTabSelected
									&& IsBlueprintsSectionSelected;

		var viewImproversMarket = IsMarketTabSelected
									&& (IsRerollsSectionSelected
									|| IsImproversSectionSelected);

		var viewBlueprintStorage = IsStorageTabSelected
									&& IsBlueprintsSectionSelected;

		var viewImproversStorage = IsStorageTabSelected
									&& (IsRerollsSectionSelected
									|| IsImproversSectionSelected);

		// В рынке обновляем только товары из рынка
		if (viewBlueprintMarket)
		{
			// The refresh is registered on OnShown rather than run on close so the list is rebuilt
			// when this screen is visible again.
			var controller = uiManager.Open<FilterMarketController>(null, false);
			controller.OnClosed += () => { OnShown += RefreshMarketItems; };
		} else if (viewImproversMarket)
		{
			var controller = uiManager.Open<FilterUpgradeCardController>(null, false);
			controller.MarketFilters = true;
			controller.Rerolls = IsRerollsSectionSelected;
			controller.OnClosed += () => { OnShown += RefreshMarketItems; };
		}

		// В хранилище обновляем только товары из хранилища и вкладку в рынке.
		// Это решение оставляет неактуальный список товаров на рынке, котоырй
		// обновится при открытии вкладки
		else if (viewBlueprintStorage)
		{
			// The second argument is passed as false to every filter screen opened here.
			var controller = uiManager.Open<FilterStorageController>(null, false);
			controller.OnClosed += () => { OnShown += () => { RefreshStorageItems(); }; };
		} else if (viewImproversStorage)
		{
			var controller = uiManager.Open<FilterUpgradeCardController>(null, false);
			controller.MarketFilters = false;
			controller.Rerolls = IsRerollsSectionSelected;
			// Records the current section so OnFirstShow can restore Rerolls or Improvers instead
			// of falling back to Blueprints.
			StartSectionOverride = IsRerollsSectionSelected ? VMInventory.MarketSection.Rerolls : VMInventory.MarketSection.Improvers;
			controller.OnClosed += () => { OnShown += () => { RefreshStorageItems(); }; };
		}
	}

	/// <summary>
	/// Ignored while a load is pending or when already on Market; the Consumables and Boosters
	/// buttons are hidden first because the market has no such items.
	/// </summary>
	public void SwitchToMarketTab()
	{
		if (IsMarketTabSelected || Loading) return;

		SetConsumablesAndBoostersButtonsActivity(false);

		SelectedTab = MarketTab.Market;

		// A Consumables or Boosters section has no market counterpart, so the section falls back
		// to Blueprints before the refresh.
		if (IsConsumablesSectionSelected || IsBoostersSectionSelected)
			SelectedSection = MarketSection.Blueprints;

		RefreshMarketItems();
	}

	public void SwitchToSaleTab()
	{
		SwitchToSaleTabInternal();
	}

	private void SwitchToSaleTabInternal()
	{
		if (IsSaleTabSelected || Loading) return;

		SetConsumablesAndBoostersButtonsActivity(false);

		SelectedTab = MarketTab.Sale;

		if (IsConsumablesSectionSelected || IsBoostersSectionSelected)
			SelectedSection = MarketSection.Blueprints;

		RefreshSaleItems();
	}

	public void SwitchToStorageTab()
	{
		if (IsStorageTabSelected || Loading) return;

		SetConsumablesAndBoostersButtonsActivity(true);

		SelectedTab = MarketTab.Storage;

		RefreshStorageItems();
	}

	/// <summary>
	/// The tab is set before the section so the SelectedTab setter hides the filter buttons before
	/// the refresh runs.
	/// </summary>
	private void SwitchToBlueprintSelectionTab()
	{
		if (IsBlueprintSelectionTabSelected || Loading) return;

		SelectedTab = MarketTab.BlueprintSelection;

		// InfoPanel will updated on refreshing list

		SelectedSection = MarketSection.Blueprints;

		RefreshBlueprintsSelectionItems();
	}

	public void SwitchToBlueprintsSection()
	{
		SwitchToBlueprintsSectionInternal();
	}

	/// <summary>
	/// Public and internal section switches share this body; Loading blocks a switch while a market
	/// fetch is still pending.
	/// </summary>
	private void SwitchToBlueprintsSectionInternal()
	{
		// Only the three list-backed tabs refresh here; on BlueprintSelection only the section
		// value and highlights change.
		if (IsBlueprintsSectionSelected || Loading) return;

		SelectedSection = MarketSection.Blueprints;

		if (IsMarketTabSelected)
		{
			RefreshMarketItems();
		} else if (IsStorageTabSelected)
		{
			RefreshStorageItems();
		} else if (IsSaleTabSelected)
		{
			RefreshSaleItems();
		}
	}

	public void SwitchToRerollsSection()
	{
		SwitchToRerollsSectionInternal();
	}

	private void SwitchToRerollsSectionInternal()
	{
		if (IsRerollsSectionSelected || Loading) return;

		SelectedSection = MarketSection.Rerolls;

		if (IsMarketTabSelected)
		{
			RefreshMarketItems();
		} else if (IsStorageTabSelected)
		{
			RefreshStorageItems();
		} else if (IsSaleTabSelected)
		{
			RefreshSaleItems();
		}
	}

	public void SwitchToImproversSection()
	{
		SwitchToImproversSectionInternal();
	}

	private void SwitchToImproversSectionInternal()
	{
		if (IsImproversSectionSelected || Loading) return;

		SelectedSection = MarketSection.Improvers;

		if (IsMarketTabSelected)
		{
			RefreshMarketItems();
		} else if (IsStorageTabSelected)
		{
			RefreshStorageItems();
		} else if (IsSaleTabSelected)
		{
			RefreshSaleItems();
		}
	}

	public void SwitchToConsumablesSection()
	{
		SwitchToConsumablesSectionInternal();
	}

	/// <summary>
	/// Consumables exist only in storage, so the call is ignored on any other tab.
	/// </summary>
	private void SwitchToConsumablesSectionInternal()
	{
		// These sections show no list: the list is emptied and ShowInfo hands the panel to the
		// consumables or boosters info component.
		if (IsConsumablesSectionSelected || !IsStorageTabSelected || Loading) return;

		SelectedSection = MarketSection.Consumables;

		list.Clear();
		ShowInfo();
	}

	public void SwitchToBoostersSection()
	{
		if (IsBoostersSectionSelected || !IsStorageTabSelected || Loading) return;

		SelectedSection = MarketSection.Boosters;

		list.Clear();
		ShowInfo();
	}

	/// <summary>
	/// Works only on the Market tab with a selected market item and no pending load.
	/// </summary>
	public void ShowSellerProfile()
	{
		if (SelectedItemModel == null)
		{
			return;
		}

		if (SelectedItemModel.MarketItem == null)
		{
			return;
		}

		if (Loading)
		{
			return;
		}

		if (IsMarketTabSelected)
		{
			// A hidden profile or a zero user id shows a ticker instead of requesting the profile.
			if (SelectedItemModel.MarketItem.HiddenProfile || SelectedItemModel.MarketItem.UserId == 0)
			{
				tickersManager.ShowMessage("labelTickerProfileHidden");
			} else
			{
				// The callback covers the case where the profile service reports the shared
				// profile as hidden.
				shortProfileManager.ShowProfileScreen(SelectedItemModel.MarketItem.UserId, () =>
				{
					//shared profile is hidden
					tickersManager.ShowMessage("labelTickerProfileHidden");
				});
			}
		}
	}

	/// <summary>
	/// Only valid on the Market tab; the list is refreshed after every purchase attempt, successful
	/// or not.
	/// </summary>
	public void BuySelectedMarketItem()
	{
		if (SelectedItemModel == null) return;
		if (Loading) return;

		if (IsMarketTabSelected)
		{
			// Set before the request so a second tap is ignored by the Loading guard until
			// RefreshMarketItems finishes.
			Loading = true;
			marketManager.BuyMarketItem(SelectedItemModel, (bool success, int itemId) =>
			{
				if (success && itemId > 0)
				{
					LastBuyedInventoryItemId = itemId;
				}
				RefreshMarketItems();
			});
		}
	}

	/// <summary>
	/// Installs a blueprint or suspension upgrade from storage, first switching to an owned car of
	/// the matching stock model if needed.
	/// </summary>
	public void StorageInstallItem()
	{
		if (!IsStorageTabSelected) return;
		if (Loading) return;
		if (!SelectedItemModel.IsBlueprint() && !SelectedItemModel.IsSuspensionUpgrade()) return;

		// The current car is compared by stock model id, not by the player's own car id.
		var currentCar = settings.Profile.PlayerCars.CurrentCar;

		// Не серьезный фикс #127477
		// [CLIENTSKL-1202] Уводить с текущей машины на подходящую при установке апгрейда с хранилища
		// Не понятно как иначе разобраться с позицией тюнинга без кого-то его знающего
		int needStockCarId = -1;

		if (SelectedItemModel.IsBlueprint())
		{
			needStockCarId = SelectedItemModel.GetBlueprint().CarId;
		}

		if (SelectedItemModel.IsSuspensionUpgrade())
		{
			needStockCarId = SelectedItemModel.GetSuspensionTuningUpgrade().CarId;
		}

		// needStockCarId always comes from the item here, because the guard above returned for
		// anything that is neither a blueprint nor a suspension upgrade.
		if (currentCar.StockCar.Id != needStockCarId)
		{
			var matchedCars = settings.Profile.PlayerCars.GetAllCarsByStockId(needStockCarId);
			var carName = settings.Cars[needStockCarId].ModelName;

            // #187649: Машины с ключом не должны рассматриваться.
            long crewCarId = crewManager.CrewRacerActiveCarId;
            // Walking backwards keeps RemoveAt from shifting entries not yet checked; cars with a
            // blown engine and the crew's active racer car are dropped, the rest kept.
            for (int i = matchedCars.Count - 1; i >= 0; i--)
            {
                if ((matchedCars[i].EngineBlown == false) && (matchedCars[i].Id.Equals(crewCarId) == false))
                    continue;
                matchedCars.RemoveAt(i);
            }

            // With no usable car the player is offered the shop, filtered to this one stock model.
            if (matchedCars.Count == 0)
			{
				uiManager.Alert.Confirm("labelBuyAndSwitchCar".Localize(carName), "buttonLabelYes", () =>
				{
					shopFilter.Reset();
					shopFilter.SetModelIdsFilter(new int[] { needStockCarId });
					uiManager.LoadScene(SceneName.Shop);
				},
				"buttonLabelNo", null);
			} else
			{
				// The first remaining car becomes current before InstallItem, so the install opens
				// for that car.
				uiManager.Alert.Confirm("labelSwitchCarTo".Localize(carName), "buttonLabelYes", () =>
				{
					settings.Profile.PlayerCars.CurrentCar = matchedCars [0];
					InstallItem();
				},
				"buttonLabelNo", null);
			}
			return;
		}
		else if (currentCar.EngineBlown)
		{
			// The item matches the current car, but a blown engine blocks the install with a
			// message.
			uiManager.Alert.Message("errorEngineBlownUpgrade", "buttonLabelOk", true);
			return;
		}
		InstallItem();
	}

	/// <summary>
	/// Leaves the inventory for the garage; blueprints open the upgrades screen with the item's
	/// category and id, suspension upgrades open the tuning screen.
	/// </summary>
	private void InstallItem()
	{
		// Апгрейд
		if (SelectedItemModel.IsBlueprint())
		{
				// Both values are read now, while the item is still selected, because the init
				// callback runs only after the garage scene loads.
				var category = SelectedItemModel.GetBlueprint().Category;
				var itemId = SelectedItemModel.InventoryItem.Id;

				marketManager.FilterStorageBlueprints.Clear();
				marketManager.FilterStorageImprovers.Clear();

				// Storage filters are cleared just above so the inventory opens unfiltered when
				// the player returns.
				uiManager.LoadScene<UpgradesScreenController>(
					SceneName.Garage,
					(_) => { _.Init(category, itemId, false); }
				);
		}

		// Тюнинг
		if (SelectedItemModel.IsSuspensionUpgrade())
		{
			uiManager.LoadScene<SuspensionTuningScreen>(SceneName.Garage, null);
		}
	}

	/// <summary>
	/// Unmarketable items and wildcards are sold directly for their sell price; everything else
	/// opens the sale screen, which may place it on auction.
	/// </summary>
	public void StorageSellItem()
	{
		if (!IsStorageTabSelected) return;
		if (Loading) return;

		// Unmarketable and wildcard: Directly sell

		if (SelectedItemModel.Unmarketable || SelectedItemModel.IsWildCard())
		{
			uiManager.Alert.Confirm("labelSellItemConfirm", "buttonLabelOk", () =>
			{
				// The old index is kept so the refreshed list reselects the same position after
				// the sold item disappears.
				var oldListSelectedIndex = list.SelectedIndex;
				var itemId = SelectedItemModel.Id;
				var price = SelectedItemModel.GetSellPrice(settings);
				Loading = true;
				list.Clear();
				var inventoryItem = settings.Profile.GetInventoryItem(itemId);
				var items = new List<InventoryItem> {
						inventoryItem // Use for getting details from NewUpgrades
					};
				// Success and failure both clear Loading and rebuild storage at the old index;
				// only success unmarks the blueprint as new.
				marketManager.SellItems(items, price, () =>
				{
					settings.Profile.NewUpgrades.UnMarkBlueprint(inventoryItem);

					Loading = false;
					RefreshStorageItems(oldListSelectedIndex);
					ShowInfo();
				},
				(exception) =>
				{
					Loading = false;
					RefreshStorageItems(oldListSelectedIndex);
					ShowInfo();
				});
			}, "buttonLabelCancel", () =>
			{
				Loading = false;
			});
		} else // Marketable and not wildcard: Showing auction
		{
			// The id and index are captured before list.Clear, which removes the selection that
			// SelectedItemModel reads.
			var inventoryItemId = SelectedItemModel.Id;
			var oldListSelectedIndex = list.SelectedIndex;
			list.Clear();
			Loading = true;
			// Loading stays set while the sale screen is open, so storage actions are blocked
			// until this screen is shown again.
			var screen = uiManager.Open<VMStorageSell>().Init(inventoryItemId);
			screen.OnClosed += () =>
			{
				OnShown += () =>
				{
					// Loading must be cleared first, since SwitchToSaleTabInternal returns early
					// while it is set.
					Loading = false;
					if (screen.ItemPlacedOnAuction || screen.ItemSold)
					{
						settings.Profile.NewUpgrades.UnMarkBlueprint(inventoryItemId);
					}

					// After a new auction listing the Sale tab is opened to show it, and the flag
					// on the screen is reset.
					if (screen.ItemPlacedOnAuction)
					{
						SwitchToSaleTabInternal();
						screen.ItemPlacedOnAuction = false;
					} else
					{
						RefreshStorageItems(oldListSelectedIndex);
					}
				};
			};
		}
	}

	/// <summary>
	/// Withdraws a listed item from the Storage tab; its id is added to the session's
	/// cancelled-sale set before the recall request.
	/// </summary>
	public void StorageCancelAuction()
	{
		if (SelectedItemModel == null) return;
		if (!IsStorageTabSelected) return;
		if (Loading) return;

		Loading = true;
		settings.Profile.Session.CancelledSaleItemIds.Add(SelectedItemModel.Id);
		marketManager.RecallMarketItem(SelectedItemModel, (success) => {
			Loading = false;
			// Storage filters are cleared so the recalled item is not hidden by an active filter
			// after the refresh.
			marketManager.FilterStorageBlueprints.Clear();
			marketManager.FilterStorageImprovers.Clear();
			RefreshStorageItems(list.SelectedIndex);
			buttonSaleTab.SetEnabled(GetItemsOnSale() > 0, "labelThereIsNoItemInSection");
		});
	}

	/// <summary>
	/// Opens the mechanic screen for wildcards, rerolls and improvers; storage is rebuilt when it
	/// closes.
	/// </summary>
	public void StorageApplyImprover()
	{
		if (SelectedItemModel == null) return;
		if (!IsStorageTabSelected) return;
		if (Loading) return;

		if (
			SelectedItemModel.IsWildCard()
			|| SelectedItemModel.IsReroll()
			|| SelectedItemModel.IsImprover())
		{
			var controller = uiManager.Open<MechanicScreen>();
			controller.OnClosed += () => RefreshStorageItems();
		}
	}

	/// <summary>
	/// Same recall flow as StorageCancelAuction but from the Sale tab, ending with a sale list
	/// rebuild, which may fall back to Storage when nothing is left listed.
	/// </summary>
	public void SaleCancelAuction()
	{
		if (SelectedItemModel == null) return;
		if (!IsSaleTabSelected) return;
		if (Loading) return;

		Loading = true;

		settings.Profile.Session.CancelledSaleItemIds.Add(SelectedItemModel.Id);
		marketManager.RecallMarketItem(SelectedItemModel, (success) => {
			Loading = false;
			RefreshSaleItems();
		});
	}

	private void SetConsumablesAndBoostersButtonsActivity(bool activity)
	{
		buttonConsumablesGO.SetActive(activity);
		buttonBoostersGO.SetActive(activity);
		// The layout is forced at once so hiding these two buttons repacks the others in the same
		// frame.
		buttonsLayout.ForceExecute();
	}

	/// <summary>
	/// Leaves the blueprint picker; the section is chosen from the improver's type and storage is
	/// rebuilt at the given index.
	/// </summary>
	private void ReturnToStorageTab(int selectIndexAfter)
	{
		SelectedTab = MarketTab.Storage;
		// UPGRADE_1 and UPGRADE_2 improvers belong to Improvers. Every other type goes back to Rerolls.
		if (selectedImprover.Type == EVTELIX.Network.Thrift.Model.UpgradeBlueprintImproverType.UPGRADE_1 ||
				selectedImprover.Type == EVTELIX.Network.Thrift.Model.UpgradeBlueprintImproverType.UPGRADE_2)
		{
			SelectedSection = MarketSection.Improvers;
		} else {
			SelectedSection = MarketSection.Rerolls;
		}
		SetConsumablesAndBoostersButtonsActivity(true);
		RefreshStorageItems(selectIndexAfter);
	}

	/// <summary>
	/// Moves to another section that has items, judged by the section buttons that the last refresh
	/// enabled, and reports whether it did.
	/// </summary>
	private bool SwitchFromEmptySection()
	{
		bool improvers = false;
		bool reroll = false;
		bool blueprints = false;

		// The flags are read by target section as follows: from Blueprints, Rerolls is tried, then
		// Improvers; from Rerolls, Blueprints then Improvers; from Improvers, Blueprints then
		// Rerolls.
		if (IsBlueprintsSectionSelected)
			reroll = blueprints = true;
		if (IsRerollsSectionSelected)
			improvers = blueprints = true;
		if (IsImproversSectionSelected)
			improvers = reroll = true;

		// Rerolls and Improvers also need GameUnLocked, since their buttons can be enabled
		// state-wise while still locked in the game.
		if (improvers && buttonBlueprints.IsEnabled)
		{
			SwitchToBlueprintsSectionInternal();
			return true;
		}
		else if (reroll && buttonRerolls.IsEnabled && buttonRerolls.GameUnLocked)
		{
			SwitchToRerollsSectionInternal();
			return true;
		}
		else if (blueprints && buttonImprovers.IsEnabled && buttonImprovers.GameUnLocked)
		{
			SwitchToImproversSectionInternal();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Null when nothing is selected or the selected entry's CustomData is not an
	/// InventoryItemModel.
	/// </summary>
	private InventoryItemModel SelectedItemModel
	{
		get
		{
			if (list.SelectedItem != null)
			{
				var selectedElement = list.SelectedItem.CustomData as InventoryItemModel;
				return selectedElement;
			} else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Shows the info component for the current tab and fills the large preview with the selected
	/// item.
	/// </summary>
	private void ShowInfo()
	{
		infoPanel.SetActive(true);

		if (
			IsConsumablesSectionSelected
			|| IsBoostersSectionSelected
			)
		{
			// Конструкторы и бустеры обрабатываются отдельно
		} else
		{
			// For list-backed sections, no selection or an empty slot hides every info and preview
			// object; past this point SelectedItemModel is non-null outside Consumables and
			// Boosters.
			if (SelectedItemModel == null || SelectedItemModel.IsEmpty())
			{
				infoMarketGO.SetActive(false);
				infoStorageGO.SetActive(false);
				infoSaleGO.SetActive(false);
				infoBlueprintSelectionGO.SetActive(false);

				infoConsumablesGO.SetActive(false);
				infoBoostersGO.SetActive(false);

				blueprintParentGO.SetActive(false);
				improverParentGO.SetActive(false);
				wildCardParentGO.SetActive(false);
				suspensionParentGO.SetActive(false);
				return;
			}
		}

		// Storage uses its info component only for the three list-backed sections; Consumables and
		// Boosters have their own.
		var showInfoForStorage = IsStorageTabSelected &&
			(IsBlueprintsSectionSelected
				|| IsRerollsSectionSelected
				|| IsImproversSectionSelected);

		bool showInfoForConsumables = IsStorageTabSelected && IsConsumablesSectionSelected;
		bool showInfoForBoosters = IsStorageTabSelected && IsBoostersSectionSelected;

		infoMarketGO.SetActive(IsMarketTabSelected);
		infoStorageGO.SetActive(showInfoForStorage);
		infoSaleGO.SetActive(IsSaleTabSelected);
		infoBlueprintSelectionGO.SetActive(IsBlueprintSelectionTabSelected);

		infoConsumablesGO.SetActive(showInfoForConsumables);
		infoBoostersGO.SetActive(showInfoForBoosters);

		if (IsMarketTabSelected)
		{
			infoMarket.Apply(SelectedItemModel);
		}

		if (showInfoForStorage)
		{
			infoStorage.Apply(SelectedItemModel);
		}

		if (IsSaleTabSelected)
		{
			infoSale.Apply(SelectedItemModel);
		}

		if (IsBlueprintSelectionTabSelected)
		{
			infoBlueprintSelection.Apply(SelectedItemModel, selectedImprover);
		}

		if (showInfoForConsumables)
		{
			infoConsumables.Apply();
		}

		if (showInfoForBoosters)
		{
			infoBoosters.Apply();
		}

		// Defaults for the blueprint section are set here and then narrowed to one preview below
		// based on the item kind.
		blueprintParentGO.SetActive(IsBlueprintsSectionSelected);
		improverParentGO.SetActive(IsRerollsSectionSelected || IsImproversSectionSelected);
		wildCardParentGO.SetActive(IsBlueprintsSectionSelected);
		suspensionParentGO.SetActive(IsBlueprintsSectionSelected);

		if (IsBlueprintsSectionSelected)
		{
			if (SelectedItemModel != null)
			{
				if (SelectedItemModel.IsBlueprint())
				{
					blueprintParentGO.SetActive(true);
					wildCardParentGO.SetActive(false);
					suspensionParentGO.SetActive(false);
					// A new preview subcontroller is created under the parent each time; the
					// source depends on the tab: the market copy on Market, the market copy with
					// true on Sale or for a listed item, otherwise the inventory copy.
					var itemController = AbstractItemSubcontroller.Create<ItemBigBlueprintSubcontroller>(blueprintParentGO, false);
					if (IsMarketTabSelected)
					{
						itemController.Init(SelectedItemModel.MarketItem, false);
					} else if (IsSaleTabSelected || SelectedItemModel.LockMarket)
					{
						itemController.Init(SelectedItemModel.MarketItem, true);
					} else
					{
						itemController.Init(SelectedItemModel.InventoryItem, false);
					}
				} else if (SelectedItemModel.IsWildCard())
				{
					blueprintParentGO.SetActive(false);
					wildCardParentGO.SetActive(true);
					suspensionParentGO.SetActive(false);
					AbstractItemSubcontroller.Create<ItemBigWildCardSubcontroller>(wildCardParentGO, false).Init(SelectedItemModel.GetWildCard());
				} else if (SelectedItemModel.IsSuspensionUpgrade())
				{
					blueprintParentGO.SetActive(false);
					wildCardParentGO.SetActive(false);
					suspensionParentGO.SetActive(true);
					var itemController = AbstractItemSubcontroller.Create<ItemBigSuspensionSubcontroller>(suspensionParentGO, false);
					if (IsMarketTabSelected)
					{
						itemController.Init(SelectedItemModel.MarketItem, false);
					} else if (IsSaleTabSelected || SelectedItemModel.LockMarket)
					{
						itemController.Init(SelectedItemModel.MarketItem, true);
					} else
					{
						itemController.Init(SelectedItemModel.InventoryItem, false);
					}
				}
			}
		} else if (IsRerollsSectionSelected || IsImproversSectionSelected)
		{
			// The null check above guarantees a selection here, because empty selections in these
			// sections already returned.
			if (SelectedItemModel.IsReroll() || SelectedItemModel.IsImprover())
			{
				var itemController = AbstractItemSubcontroller.Create<ItemBigImproverSubcontroller>(improverParentGO, false);
				if (IsMarketTabSelected)
				{
					itemController.Init(SelectedItemModel.MarketItem, false);
				} else if (IsSaleTabSelected || SelectedItemModel.LockMarket)
				{
					itemController.Init(SelectedItemModel.MarketItem, true);
				} else
				{
					itemController.Init(SelectedItemModel.InventoryItem, false);
				}
			}
		}
	}

	/// <summary>
	/// Selecting the buy slot starts a purchase; any other item is unmarked as new in the model and
	/// in the profile, then shown.
	/// </summary>
	private void OnListSelectionChange()
	{
		var selectedItemModel = SelectedItemModel;

		if (selectedItemModel == null)
		{
			return;
		}

		if (selectedItemModel.IsBuySlot())
		{
			BuyAdditionalSlot(selectedItemModel);
		} else
		{
			if (selectedItemModel.IsNew)
			{
				selectedItemModel.UnmarkNewItem();
				settings.Profile.NewStorageItems.UnMarkStorageItem(selectedItemModel.InventoryItem);
			}
			ShowInfo();
		}
	}

	/// <summary>
	/// Requests market items asynchronously; section buttons are disabled first and
	/// ApplyMarketItems re-enables those with matching items.
	/// </summary>
	private void RefreshMarketItems()
	{
		// Buttons locked in the game keep their lock state; only unlocked ones are switched to the
		// empty-section message.
		buttonBlueprints.SetEnabled(false, "labelThereIsNoItemInSection");
		buttonRerolls.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonRerolls.GameUnLocked)
		{
			buttonRerolls.SetEnabled(false, "labelThereIsNoItemInSection");
		}
		buttonImprovers.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonImprovers.GameUnLocked)
		{
			buttonImprovers.SetEnabled(false, "labelThereIsNoItemInSection");
		}

        // The list's current index is kept only when Market is selected at call time; otherwise
        // selection restarts at 0.
        int selectIndexAfter = 0;
		if (this.IsMarketTabSelected)
		{
			selectIndexAfter = list.SelectedIndex;
		}

		Loading = true;
        
		marketManager.GetMarketItems((List<InventoryItemModel> models) =>
		{
			// When the response arrives while the screen is hidden, applying it waits for the next
			// show.
			if (Shown)
			{
				ApplyMarketItems(models, selectIndexAfter);
			} else
			{
				OnShown += () =>
				{
					ApplyMarketItems(models, selectIndexAfter);
				};
			}
		});
	}

	/// <summary>
	/// Fills the list from a market response, filtering by section and by the market filters, then
	/// selects an item or handles an empty result.
	/// </summary>
	private void ApplyMarketItems(List<InventoryItemModel> marketItemModels, int selectIndexAfter)
	{
		// The response can arrive after this object is destroyed or deactivated, so nothing is
		// touched then.
		if (this.IsNullOrInactive())
		{
			return;
		}

		infoPanel.SetActive(true);

		Loading = false;
		list.Clear();

		if (marketItemModels != null)
		{
			foreach (var item in marketItemModels)
			{
				// Фильтрация блюпринтов и улучшений по категории и по платежке

				if (item.IsBlueprint())
				{
					// Buttons are enabled before the section check, so they reflect every kind
					// present in the response, not just the shown section.
					buttonBlueprints.SetEnabled(true);

					if (!IsBlueprintsSectionSelected) continue;

					if (marketManager.FilterMarketBlueprints.HaveFilters())
					{
						var blueprint = item.GetBlueprint();

						// A blueprint matches by category only when the suspension filter is off
						// and either no category is set or its category is chosen; stars compare
						// against PlusPoints.
						var matchByCategory = !marketManager.FilterMarketBlueprints.IsSuspensionFilter() && (!marketManager.FilterMarketBlueprints.HaveCategoryFilters()
												|| marketManager.FilterMarketBlueprints.IsFilterByCategory(blueprint.Category));

						var matchByStar = !marketManager.FilterMarketBlueprints.HaveStarFilters()
												|| marketManager.FilterMarketBlueprints.IsFilterByStars(blueprint.PlusPoints);

						if (!matchByCategory
							|| !matchByStar)
						{
							continue;
						}
					}
				}

				if (item.IsSuspensionUpgrade())
				{
					buttonBlueprints.SetEnabled(true);

					if (!IsBlueprintsSectionSelected) continue;

					if (marketManager.FilterMarketBlueprints.HaveFilters())
					{
						var suspension = item.GetSuspensionTuningUpgrade();

						// A suspension upgrade appears under active blueprint filters only when
						// the suspension filter is on; its stars compare against Level.
						var matchByCategory = marketManager.FilterMarketBlueprints.IsSuspensionFilter();

						var matchByStar = !marketManager.FilterMarketBlueprints.HaveStarFilters()
												|| marketManager.FilterMarketBlueprints.IsFilterByStars((int)suspension.Level);

						if (!matchByCategory
							|| !matchByStar)
						{
							continue;
						}
					}
				}

				// Marks rerolls and improvers shown in the current section so the improver star
				// filter applies only to them.
				var shouldAdd = false;

				if (item.IsReroll())
				{
					if (buttonRerolls.GameUnLocked)
					{
						buttonRerolls.SetEnabled(true);
					}

					if (!IsRerollsSectionSelected) continue;

					shouldAdd = true;
				}

				if (item.IsImprover())
				{
					if (buttonImprovers.GameUnLocked)
					{
						buttonImprovers.SetEnabled(true);
					}

					if (!IsImproversSectionSelected) continue;

					shouldAdd = true;
				}

				// Фильтр по звездам
				if (shouldAdd && marketManager.FilterMarketImprovers.HaveStarFilters())
				{
					// Example: with a star filter holding only 3, an improver of 2 stars is
					// skipped and one of 3 is added.
					var improverStars = item.GetImprover().GetImproverStars();
					if (!marketManager.FilterMarketImprovers.IsFilterByStars(improverStars))
					{
						continue;
					}
				}

				// Добавляем в список
				list.AddElement(true, item, (listItem) =>
				{
					var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
					itemElement.Init(listItem.CustomData as InventoryItemModel);
				});
			}
		}

		list.ForceAlign();

		// Empty results try, in order: close when opened from upgrades, clear the section's filter
		// and fetch again, switch section, or clear all filters and hide the info panel.
		if (list.Count == 0)
		{
			if (storageOpenedFromUpgrades)
			{
				if (Shown)
				{
					CloseScreen();
				}
			} else if (IsBlueprintsSectionSelected && marketManager.FilterMarketBlueprints.HaveFilters())
			{
				// The retry cannot loop, because the filter is now empty and this branch needs
				// HaveFilters.
				marketManager.FilterMarketBlueprints.Clear();
				uiManager.TopPanel.UpdatePanel(this);
				RefreshMarketItems();
			} else if ((IsImproversSectionSelected || IsRerollsSectionSelected) && marketManager.FilterMarketImprovers.HaveFilters())
			{
				marketManager.FilterMarketImprovers.Clear();
				uiManager.TopPanel.UpdatePanel(this);
				RefreshMarketItems();
			} else if (!SwitchFromEmptySection())
			{
				marketManager.FilterMarketBlueprints.Clear();
				marketManager.FilterMarketImprovers.Clear();
				uiManager.TopPanel.UpdatePanel(this);
				infoPanel.SetActive(false);
			}
		} else
		{
		    // Example: a saved index of 7 with 4 listed items becomes 3; a negative index becomes
		    // 0.
		    if (selectIndexAfter < 0)
		        selectIndexAfter = 0;
			 if (selectIndexAfter >= list.Count)
			 	selectIndexAfter = list.Count - 1;
			 
		    list.ForceSetToItem(selectIndexAfter);
			list.SelectByIndex(selectIndexAfter);
		}
	}

	/// <summary>
	/// Rebuilds the storage list synchronously from the market manager, applying the storage
	/// filters, then appends empty slots and a buy slot.
	/// </summary>
	private void RefreshStorageItems(int selectIndexAfter = 0)
	{
		infoPanel.SetActive(true);

		// Cleared at once because storage data is read locally; this also unblocks the Switch
		// methods called from the empty-list fallback.
		Loading = false;

		buttonBlueprints.SetEnabled(false, "labelThereIsNoItemInSection");
		buttonRerolls.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonRerolls.GameUnLocked)
		{
			buttonRerolls.SetEnabled(false, "labelThereIsNoItemInSection");
		}
		buttonImprovers.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonImprovers.GameUnLocked)
		{
			buttonImprovers.SetEnabled(false, "labelThereIsNoItemInSection");
		}

		list.Clear();

		// A listed item whose model is empty is skipped, so an empty trade slot never appears in
		// storage.
		var items = marketManager.GetStorageItems();

		foreach (var item in items)
		{
			// Не стоит выводить пустой слот торговли
			if (item.LockMarket && item.IsEmpty()) continue;

			// Blueprints, wildcards and suspension upgrades all belong to the Blueprints section.
			if (item.IsBlueprint() || item.IsWildCard() || item.IsSuspensionUpgrade())
			{
				buttonBlueprints.SetEnabled(true);

				// Фильтр по blueprints выводим в блюпринты, вайлдкарты
				if (!IsBlueprintsSectionSelected) continue;

				var filter = marketManager.FilterStorageBlueprints;

				// Under active filters wildcards are always hidden, and the on-sale filter keeps
				// only listed items.
				if (filter.HaveFilters())
				{
					// Не показываем вайлдкарты в фильтрации и в импросах
					if (item.IsWildCard()) continue;

					if (filter.IsFilterOnlyOnSale()
						&& !item.LockMarket)
					{
						continue;
					}

					if (item.IsBlueprint())
					{
						var blueprint = item.GetBlueprint();
						var currentPlayerCar = settings.Profile.PlayerCars.CurrentCar;

						// Car filters compare with the current car: by stock model id, or by the
						// stock car's class and tier, looked up in settings by the blueprint's car
						// id.
						if (filter.IsFilterByCar() && blueprint.CarId != currentPlayerCar.StockCar.Id)
						{
							continue;
						}

						if (filter.IsFilterByCarClassTier())
						{
							var car = settings.Cars[blueprint.CarId];
							if (car.Class != currentPlayerCar.Class
								|| car.Tier != currentPlayerCar.Tier)
							{
								continue;
							}
						}

						if (filter.HaveCategoryFilters() && !filter.IsFilterByCategory(blueprint.Category))
						{
							continue;
						}

						if (filter.HaveStarFilters() && !filter.IsFilterByStars(blueprint.PlusPoints))
						{
							continue;
						}

						// Switching on the suspension filter hides blueprints unless a category
						// filter is also set.
						if (filter.IsSuspensionFilter() && !filter.HaveCategoryFilters())
						{
							continue;
						}
					}

					if (item.IsSuspensionUpgrade())
					{
						var suspension = item.GetSuspensionTuningUpgrade();
						var currentPlayerCar = settings.Profile.PlayerCars.CurrentCar;

						if (filter.IsFilterByCar() && suspension.CarId != currentPlayerCar.StockCar.Id)
						{
							continue;
						}

						if (filter.IsFilterByCarClassTier())
						{
							var car = settings.Cars[suspension.CarId];
							if (car.Class != currentPlayerCar.Class
								|| car.Tier != currentPlayerCar.Tier)
							{
								continue;
							}
						}

						// The reverse rule for suspension upgrades: they stay only while the
						// suspension filter is on.
						if (!filter.IsSuspensionFilter())
						{
							continue;
						}

						if (filter.HaveStarFilters() && !filter.IsFilterByStars((int)suspension.Level))
						{
							continue;
						}
					}
				}
			}

			var shouldAdd = false;

			if (item.IsReroll())
			{
				if (buttonRerolls.GameUnLocked)
				{
					buttonRerolls.SetEnabled(true);
				}

				if (!IsRerollsSectionSelected) continue;

				shouldAdd = true;
			}

			if (item.IsImprover())
			{
				if (buttonImprovers.GameUnLocked)
				{
					buttonImprovers.SetEnabled(true);
				}

				if (!IsImproversSectionSelected) continue;

				shouldAdd = true;
			}

			// В импровах фильтрация только по принадлежности к машине
			// в рероллах ни одной фильтрации
			if (shouldAdd && marketManager.FilterStorageImprovers.HaveFilters())
			{
				// For rerolls and improvers the car filter compares the improver's car id with the
				// current car's stock id.
				if (marketManager.FilterStorageImprovers.IsFilterByCar())
				{
					var carId = settings.Profile.PlayerCars.CurrentCar.StockCar.Id;
					if (item.GetImprover().CarId != carId)
					{
						continue;
					}
				}

				if (marketManager.FilterStorageImprovers.HaveStarFilters() && !marketManager.FilterStorageImprovers.IsFilterByStars(item.GetImprover().GetImproverStars()))
				{
					continue;
				}
			}

			// Добавляем в список
			list.AddElement(true, item, (listItem) =>
			{
				var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
				itemElement.Init(listItem.CustomData as InventoryItemModel);
			});
		}

		// Empty results clear the section's filter and retry, then try another section, and
		// finally show Consumables, which has no list.
		if (list.Count == 0)
		{
			if (IsBlueprintsSectionSelected && marketManager.FilterStorageBlueprints.HaveFilters())
			{
				marketManager.FilterStorageBlueprints.Clear();
				uiManager.TopPanel.UpdatePanel(this);
				RefreshStorageItems(selectIndexAfter);
			}
			else if ((IsImproversSectionSelected || IsRerollsSectionSelected) && marketManager.FilterStorageImprovers.HaveFilters())
			{
				marketManager.FilterStorageImprovers.Clear();
				uiManager.TopPanel.UpdatePanel(this);
				RefreshStorageItems(selectIndexAfter);
			}
			else if (!SwitchFromEmptySection())
			{
				SwitchToConsumablesSectionInternal();
			}

			return;
		}

		// Добавляем пустые слоты
		for (int i = 0; i < marketManager.StorageEmptySlotsCount; i++)
		{
			// Empty slots are added with false and the buy slot with true as the first argument;
			// both use shared models from the market manager.
			list.AddElement(false, marketManager.EmptySlotItemModel, (listItem) =>
			{
				var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
				itemElement.Init(listItem.CustomData as InventoryItemModel);
			});
		}

		// Добваляем слот покупки
		list.AddElement(true, marketManager.BuyStorageSlotItemModel, (listItem) =>
		{
			var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
			itemElement.Init(listItem.CustomData as InventoryItemModel);
		});

		// After alignment the saved index is stepped down until IsItemSelectable accepts it or it
		// drops below zero; example: index 4 with 4 not selectable and 3 selectable selects 3.
		list.ForceAlign();

		while (!list.IsItemSelectable(selectIndexAfter) && selectIndexAfter >= 0) selectIndexAfter --;

		list.SelectByIndex(selectIndexAfter);
		list.ForceAlign();
	}

	/// <summary>
	/// Shows only items listed on the market (LockMarket), taken from the same storage data,
	/// followed by empty auction slots and a buy slot.
	/// </summary>
	private void RefreshSaleItems()
	{
		Loading = false;

		buttonBlueprints.SetEnabled(false, "labelThereIsNoItemInSection");
		buttonRerolls.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonRerolls.GameUnLocked)
		{
			buttonRerolls.SetEnabled(false, "labelThereIsNoItemInSection");
		}
		buttonImprovers.lockMessageLocalizationKey = "lblUpgRedLock";
		if (buttonImprovers.GameUnLocked)
		{
			buttonImprovers.SetEnabled(false, "labelThereIsNoItemInSection");
		}

		list.Clear();

		var items = marketManager.GetStorageItems();

		foreach (var item in items)
		{
			// Section buttons are enabled only from listed items, so a section with no listings
			// stays disabled on this tab.
			if (!item.LockMarket) continue;

			if (item.IsBlueprint())
			{
				buttonBlueprints.SetEnabled(true);
			}
			if (item.IsSuspensionUpgrade())
			{
				buttonBlueprints.SetEnabled(true);
			}
			if (item.IsReroll() && buttonRerolls.GameUnLocked)
			{
				buttonRerolls.SetEnabled(true);
			}
			if (item.IsImprover() && buttonImprovers.GameUnLocked)
			{
				buttonImprovers.SetEnabled(true);
			}

			// Suspension upgrades share the Blueprints section with blueprints; wildcards never
			// appear on this tab.
			if ((IsBlueprintsSectionSelected && item.IsBlueprint())
				|| (IsRerollsSectionSelected && item.IsReroll())
				|| (IsImproversSectionSelected && item.IsImprover())
				|| (IsBlueprintsSectionSelected && item.IsSuspensionUpgrade())
				)
			{
				list.AddElement(true, item, (listItem) =>
				{
					var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
					itemElement.Init(listItem.CustomData as InventoryItemModel);
				});
			}
		}

		if (list.Count == 0)
		{
			// With no listings in any section the sale tab is disabled and the screen moves to
			// Storage; Loading is already false, so the switch is not blocked.
			if (!SwitchFromEmptySection())
			{
				buttonSaleTab.SetEnabled(false, "labelThereIsNoItemInSection");
				SwitchToStorageTab();
			}
			return;
		}

		// Selection starts at 0, which is always a listed item because this point is reached only
		// when the list holds at least one.
		buttonSaleTab.SetEnabled(true);

		// Добавляем пустые слоты
		for (int i = 0; i < marketManager.AuctionEmptySlotsCount; i++)
		{
			list.AddElement(false, marketManager.EmptySlotItemModel, (listItem) =>
			{
				var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
				itemElement.Init(listItem.CustomData as InventoryItemModel);
			});
		}

		// Добваляем слот покупки
		list.AddElement(true, marketManager.BuyAuctionSlotItemModel, (listItem) =>
		{
			var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
			itemElement.Init(listItem.CustomData as InventoryItemModel);
		});

		list.ForceAlign();
		list.SelectByIndex(0);
	}

	/// <summary>
	/// Lists unlocked blueprints and suspension upgrades that fit the selected improver, with the
	/// same car id and stars equal to PlusPoints or Level.
	/// </summary>
	private void RefreshBlueprintsSelectionItems()
	{
		// Example: an improver for car 12 with 3 stars keeps a blueprint with CarId 12 and
		// PlusPoints 3 and skips one with PlusPoints 2.
		var improverStars = selectedImprover.GetImproverStars();
		var improverCarId = selectedImprover.CarId;

		buttonBlueprints.SetEnabled(false, "labelThereIsNoItemInSection");

		if (buttonRerolls.GameUnLocked)
		{
			buttonRerolls.SetEnabled(false, "labelThereIsNoItemInSection");
		}

		if (buttonImprovers.GameUnLocked)
		{
			buttonImprovers.SetEnabled(false, "labelThereIsNoItemInSection");
		}

		list.Clear();

		var items = marketManager.GetStorageItems();

		foreach (var item in items)
		{
			if (item.IsAnyLock())
			{
				continue;
			}

			if (!item.IsBlueprint() && !item.IsSuspensionUpgrade())
			{
				continue;
			}

			// Только с нужной машиной и звездами

			if (item.IsBlueprint())
			{
				var blueprint = item.GetBlueprint();
				if (blueprint.CarId != improverCarId 
					|| blueprint.PlusPoints != improverStars)
				{
					continue;
				}
			}

			if (item.IsSuspensionUpgrade())
			{
				var suspension = item.GetSuspensionTuningUpgrade();
				if (suspension.CarId != improverCarId
					|| (int)suspension.Level != improverStars)
				{
					continue;
				}
			}

			list.AddElement(true, item, (listItem) =>
			{
				var itemElement = listItem.ItemBehaviour.GetComponent<InventoryItemListElement>();
				itemElement.Init(listItem.CustomData as InventoryItemModel);
			});
		}

		list.ForceAlign();

		// With nothing to pick, a ticker chosen by improver type is shown and the screen returns
		// to Storage.
		if (list.Count == 0)
		{
			if (selectedImprover.Type == EVTELIX.Network.Thrift.Model.UpgradeBlueprintImproverType.UPGRADE_1 ||
				selectedImprover.Type == EVTELIX.Network.Thrift.Model.UpgradeBlueprintImproverType.UPGRADE_2)
			{
				tickersManager.ShowMessage("labelNewMechanicNoBlueprintsToUpgrade");
			} else
			{
				tickersManager.ShowMessage("labelNewMechanicNoBlueprintsToModify");
			}

			ReturnToStorageTab(list.SelectedIndex);
		} else
		{
			list.SelectByIndex(0);
		}
	}

	// Возвращает количество элементов на продаже
	private int GetItemsOnSale()
	{
		// Counts the storage items whose LockMarket flag is set, which is what enables the sale
		// tab.
		int count = 0;

		var items = marketManager.GetStorageItems();

		foreach (var item in items)
		{
			if (!item.LockMarket)
			{
				continue;
			}

			++count;
		}

		return count;
	}

	/// <summary>
	/// Buys one more storage or auction slot for premium currency; every outcome ends with a
	/// rebuild of the current tab, which moves the selection off the buy slot.
	/// </summary>
	private void BuyAdditionalSlot(InventoryItemModel item)
	{
		Action closeCallback = null;
		closeCallback = () =>
		{
			if (IsStorageTabSelected)
			{
				RefreshStorageItems();
			} else if (IsSaleTabSelected)
			{
				RefreshSaleItems();
			}
		};

		// The slot price comes from the buy-slot model itself.
		var price = item.GetSellPrice(null);
		// When the premium cost exceeds the player's premium funds, the top-up screen opens and
		// its close and cancel both rebuild the list.
		if (price.PremiumAmount > settings.Profile.PremiumFunds)
		{
			var controller = uiManager.Open<NotEnoughPremiumController>();
			controller.OnPremiumClosed += closeCallback;
			controller.OnCancel += closeCallback;
		} else
		{
			if (IsStorageTabSelected)
			{
				uiManager.Alert.Confirm("labelConfirmBuySlot", "buttonLabelOk", () =>
				{
					Loading = true;

					// Storage slots are bought one at a time here; only the success callback
					// rebuilds the list.
					marketManager.PurchaseSlots(1, price, null,
						() => { RefreshStorageItems(); },
						(exception) => { });
				}, "buttonLabelCancel", () => { RefreshStorageItems(); });
			} else if (IsSaleTabSelected)
			{
				// Auction slots use a separate purchase call that takes only the price and a
				// success callback.
				uiManager.Alert.Confirm("labelBuyMarketSlot", "buttonLabelOk", () => {
					Loading = true;
					marketManager.MarketPurchaseSlot(price, () => { RefreshSaleItems(); });
				}, "buttonLabelCancel", () => { RefreshSaleItems(); });
			}
		}
	}
}
