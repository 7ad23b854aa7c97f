/*
 * Configures the action buttons for an item in storage. Apply runs the apply, cancel-auction,
 * install and sell setup steps, then forces the button layout. Awake must run first: it injects
 * settings and the crew manager and caches the install and sell button components. The setup steps
 * read the player's profile, locks and cars from settings.
 */
using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PlayerCars = EVTELIX.PlayerCars;

public class InfoStorage : MonoBehaviour
{
	[Inject]
	private Settings settings;

	[Inject]
	private CrewManager crewManager;

	[SerializeField]
	private NguiLayout ButtonsLayout;

	[SerializeField]
	private GameObject ButtonApplyGO;

	[SerializeField]
	private GameObject ButtonCancelAuctionGO;

	[SerializeField]
	private UILabel ButtonCancelAuctionPriceLabel;

	[SerializeField]
	private GameObject ButtonInstallGO;

	private UIButtonEVTELIX buttonInstall;

	[SerializeField]
	private GameObject ButtonSellGO;

	private UIButtonEVTELIX buttonSell;

	[SerializeField]
	private NguiLayout ButtonSellLayout;

	[SerializeField]
	private GameObject ButtonSellIconGO;

	[SerializeField]
	private UILabel ButtonSellPriceLabel;

	[SerializeField]
	private GameObject buttonClaimGO;

	private void Awake()
	{
		this.InjectDependency();
		this.buttonInstall = this.ButtonInstallGO.GetComponent<UIButtonEVTELIX>();
		// Set once on the cached install button, before InitInstall starts passing it ticker
		// messages.
		this.buttonInstall.lockMessageTicker = true;
		this.buttonSell = this.ButtonSellGO.GetComponent<UIButtonEVTELIX>();
	}

	/// <summary>
	/// Runs the layout with Execute, whereas Apply uses ForceExecute.
	/// </summary>
	public void AlignLayouts()
	{
		this.ButtonsLayout.Execute();
	}

	public void Apply(InventoryItemModel inventoryItem)
	{
		this.InitApply(inventoryItem);
		this.InitCancelAuction(inventoryItem);
		this.InitInstall(inventoryItem);
		this.InitSell(inventoryItem);
		this.ButtonsLayout.ForceExecute();
	}

	private void InitApply(InventoryItemModel inventoryItem)
	{
		// Only wild cards, rerolls and improvers can be applied, and only when the player owns a
		// stock car with the item's car id.
		bool canApply = inventoryItem.IsWildCard() || inventoryItem.IsReroll() || inventoryItem.IsImprover();
		if (canApply)
		{
			canApply &= this.settings.Profile.PlayerCars.HasStockCar(inventoryItem.GetCarId(), -1L);
			// Rerolls and improvers also need an inventory blueprint for the same car whose
			// upgrade or redraw type equals the improver type. Wild cards skip this check.
			if (inventoryItem.InventoryItem != null && (inventoryItem.IsReroll() || inventoryItem.IsImprover()))
			{
				bool hasMatchingBlueprint = this.settings.Profile.InventoryItems.Any(delegate(InventoryItem i)
				{
					if (!i.__isset.upgradeBlueprint || i.UpgradeBlueprint.CarId != inventoryItem.GetCarId())
					{
						return false;
					}
					UpgradeBlueprintImproverType type = inventoryItem.InventoryItem.UpgradeBlueprintImprover.Type;
					if (i.UpgradeBlueprint.GetBpUpgradeType() != null && i.UpgradeBlueprint.GetBpUpgradeType().Value == type)
					{
						return true;
					}
					return i.UpgradeBlueprint.GetBpRedrawType() != null && i.UpgradeBlueprint.GetBpRedrawType().Value == type;
				});
				canApply &= hasMatchingBlueprint;
			}
		}
		// Any lock hides the button, even when the item could otherwise be applied.
		this.ButtonApplyGO.SetActive(canApply && !inventoryItem.IsAnyLock());
	}

	private void InitCancelAuction(InventoryItemModel inventoryItem)
	{
		this.ButtonCancelAuctionGO.SetActive(inventoryItem.LockMarket);
		Price price = this.settings.GetPrice(network_commonConstants.MARKET_RECALL_PRICE_ID);
		this.ButtonCancelAuctionPriceLabel.text = price.PremiumAmount.ToString("0");
	}

	private void InitInstall(InventoryItemModel inventoryItem)
	{
		// Install shows only for unlocked blueprints and suspension upgrades; other items and
		// locked ones fall through to the hide at the end.
		if (inventoryItem.IsBlueprint() || inventoryItem.IsSuspensionUpgrade())
		{
			if (!inventoryItem.IsAnyLock())
			{
				this.ButtonInstallGO.SetActive(true);
				bool featureUnlocked = false;
				bool categoryUnlocked = false;
				int stockCarId = 0;
				if (inventoryItem.IsBlueprint())
				{
					featureUnlocked = this.settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE);
					categoryUnlocked = this.settings.Profile.Locks.IsUnlockedUpgrade(inventoryItem.GetBlueprint().Category);
					stockCarId = inventoryItem.GetBlueprint().CarId;
				}
				if (inventoryItem.IsSuspensionUpgrade())
				{
					featureUnlocked = this.settings.Profile.Locks.IsUnlocked(UnlockableContent.SUSPENSION_TUNING);
					// Suspension upgrades have no separate category lock, so the feature unlock
					// counts for both checks.
					categoryUnlocked = featureUnlocked;
					stockCarId = inventoryItem.GetSuspensionTuningUpgrade().CarId;
				}
				// Locked content keeps the button visible but disabled, with no message.
				if (!featureUnlocked || !categoryUnlocked)
				{
					this.buttonInstall.SetEnabled(false, null);
					return;
				}
				List<PlayerCars.PlayerCar> allCarsByStockId = this.settings.Profile.PlayerCars.GetAllCarsByStockId(stockCarId);
				// With no owned car of that stock id, the button stays enabled.
				if (allCarsByStockId.Count == 0)
				{
					this.buttonInstall.SetEnabled(true, null);
					return;
				}
				// Walks backwards so RemoveAt does not skip entries; cars with blown engines are
				// dropped.
				for (int i = allCarsByStockId.Count - 1; i >= 0; i--)
				{
					PlayerCars.PlayerCar playerCar = allCarsByStockId[i];
					if (playerCar.EngineBlown)
					{
						allCarsByStockId.RemoveAt(i);
					}
				}
				// If every matching car has a blown engine, install is disabled with the engine
				// error key.
				if (allCarsByStockId.Count == 0)
				{
					this.buttonInstall.SetEnabled(false, "errorEngineBlownUpgrade");
				}
				else if (this.crewManager.GetCrewRacerActiveWork() != null)
				{
					// While a crew racer job is active, its car is dropped as well. Install stays
					// enabled only if another car remains, and the ticker names the model either
					// way. For example, two cars with one racing leaves one, so the button is
					// enabled.
					long id = this.crewManager.CrewRacerActiveCarId;
					for (int j = allCarsByStockId.Count - 1; j >= 0; j--)
					{
						PlayerCars.PlayerCar playerCar2 = allCarsByStockId[j];
						if (playerCar2.Id.Equals(id))
						{
							allCarsByStockId.RemoveAt(j);
						}
					}
					string modelName = this.settings.Cars[stockCarId].ModelName;
					this.buttonInstall.SetEnabled(allCarsByStockId.Count > 0, "labelCrewRacerCarInUseTicker".Localize(new object[]
					{
						modelName
					}));
				}
				else
				{
					this.buttonInstall.SetEnabled(true, null);
				}
				return;
			}
		}
		this.ButtonInstallGO.SetActive(false);
	}

	private void InitSell(InventoryItemModel inventoryItem)
	{
		// Locked items cannot be sold, so the button is hidden.
		if (inventoryItem.IsAnyLock())
		{
			this.ButtonSellGO.SetActive(false);
			return;
		}
		this.ButtonSellGO.SetActive(true);
		// Selling also requires the upgrade feature to be unlocked.
		bool value = this.settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE);
		this.buttonSell.SetEnabled(value, null);
		// The icon and price appear only for unmarketable items and wild cards, priced from
		// GetSellPrice.
		this.ButtonSellIconGO.SetActive(inventoryItem.Unmarketable || inventoryItem.IsWildCard());
		this.ButtonSellPriceLabel.gameObject.SetActive(inventoryItem.Unmarketable || inventoryItem.IsWildCard());
		if (inventoryItem.Unmarketable || inventoryItem.IsWildCard())
		{
			this.ButtonSellPriceLabel.text = inventoryItem.GetSellPrice(this.settings).PremiumAmount.ToString("0");
		}
		this.ButtonSellLayout.ForceExecute();
	}
}
