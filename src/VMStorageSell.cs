/*
 * Sell dialog for one inventory item. Init looks up the item, initializes the shared
 * NDataSellingItem context, shows one of three big card views depending on which item field is
 * set, and enables the market button unless the item is unmarketable. Selling goes through
 * MarketManager: SellUpgrade when the context has a PlayerCarUpgrade, SellItems otherwise. Success
 * sets ItemSold, and both success and failure close the screen. The market button opens
 * VMAuctionSell and copies its ItemPlacedOnAuction result when it closes.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMStorageSell : DeprecatedViewModelAbstract
{
	[Inject]
	private MarketManager marketManager;
	[SerializeField]
	private GameObject blueprintCardGO;
	[SerializeField]
	private GameObject suspensionCardGO;
	[SerializeField]
	private GameObject improverCardGO;
	[SerializeField]
	private NoBindingButton buttonMarket;

	private NDataSellingItem context;

	public bool ItemPlacedOnAuction { get; set; }

	public bool ItemSold { get; private set; }

	public VMStorageSell Init(int inventoryItemId)
	{
		InventoryItem item = settings.Profile.GetInventoryItem(inventoryItemId);
		this.context = NDataSellingItem.GetOrAdd();
		this.context.Init(item);
		// All cards are hidden first, and at most one is shown again, checked in the order
		// blueprint, improver, suspension; an item with none of these fields shows no card.
		this.blueprintCardGO.SetActive(false);
		this.improverCardGO.SetActive(false);
		this.suspensionCardGO.SetActive(false);
		if (item.__isset.upgradeBlueprint)
		{
			this.blueprintCardGO.SetActive(true);
			var itemBigBlueprintSubcontroller = AbstractItemSubcontroller.Create<ItemBigBlueprintSubcontroller>(this.blueprintCardGO, false);
			itemBigBlueprintSubcontroller.Init(item.UpgradeBlueprint, false);
		}
		else
		{
			if (item.__isset.upgradeBlueprintImprover)
			{
				this.improverCardGO.SetActive(true);
				var itemBigImproverSubcontroller = AbstractItemSubcontroller.Create<ItemBigImproverSubcontroller>(this.improverCardGO, false);
				itemBigImproverSubcontroller.Init(item.UpgradeBlueprintImprover, false);
			}
			else
			{
				if (item.__isset.suspensionTuningUpgrade)
				{
					this.suspensionCardGO.SetActive(true);
					var itemBigSuspensionSubcontroller = AbstractItemSubcontroller.Create<ItemBigSuspensionSubcontroller>(this.suspensionCardGO, false);
					itemBigSuspensionSubcontroller.Init(item, false);
				}
			}
		}
		RootContext.SetContext(this.context);
		// The market button is disabled for unmarketable items and given the context's message for
		// that case.
		this.buttonMarket.SetEnabled(!this.context.Unmarketable, this.context.UnmarketableItemMessage);
		return this;
	}

	protected override void OnStart()
	{
		this.ItemPlacedOnAuction = false;
	}

	public override void OnBackPressed()
	{
		this.CloseScreen();
	}

	public void OnShopPressed()
	{
		this.OnBackPressed();
	}

	public void OnMarket()
	{
		this.context = NDataSellingItem.GetOrAdd();
		if (!this.context.Unmarketable)
		{
			VMAuctionSell vmPopup = this.uiManager.Open<VMAuctionSell>(null, false).Init(this.context.InventoryItemID);
			// When the auction popup closes, its result is copied and this screen closes as well.
			vmPopup.OnClosed += delegate
			{
				this.ItemPlacedOnAuction = vmPopup.ItemPlacedOnAuction;
				this.CloseScreen();
			};
		}
	}

	public void OnSellItem()
	{
		this.ExecuteInventoryItemSale();
	}

	private void ExecuteInventoryItemSale()
	{
		this.context = NDataSellingItem.GetOrAdd();
		if (this.context.PlayerCarUpgrade != null)
		{
			this.marketManager.SellUpgrade(this.context.InventoryItemID, this.context.Category, this.context.Unit, this.context.SalePrice, new Action(this.OnInventoryItemSellSuccess), delegate(Exception exception)
			{
				this.CloseScreen();
			});
		}
		else
		{
			List<InventoryItem> list = new List<InventoryItem>
			{
				this.settings.Profile.GetInventoryItem(this.context.InventoryItemID)
			};
			this.marketManager.SellItems(list, this.context.SalePrice, new Action(this.OnInventoryItemSellSuccess), delegate(Exception exception)
			{
				this.CloseScreen();
			});
		}
	}

	private void OnInventoryItemSellSuccess()
	{
		this.ItemSold = true;
		this.CloseScreen();
	}
}
