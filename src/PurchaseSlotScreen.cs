/*
 * Sells one extra inventory slot. Init looks up the slot price, shows it and places a tile for the
 * given item. The buy button checks funds before asking the market manager to buy one slot tied to
 * that item's id. On success the screen closes two frames later; on failure it closes when the
 * alert is dismissed. Init must run before OnBuyNewSlot, which reads the stored price and item.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;

public class PurchaseSlotScreen : PlanimatedScreen
{
    [Inject]
    private MarketManager marketManager;
    [Inject]
    private PriceManager priceManager;

    [SerializeField]
    private RectTransform itemSlot;
    [SerializeField]
    private Text purchasePrice;

    private Price price;
    private InventoryItem item;

    protected override void Awake()
    {
        base.Awake();
        topPanelType = TopPanel.TopPanelType.DisabledPremiumShop;
        #region StudioUI
        // Only in the StudioUI scene, Init runs with the first profile item whose
        // upgradeBlueprintImprover field is set; First throws if no such item exists.
        if (SceneExtensions.CurrentSceneName.Equals("StudioUI"))
        {
            Init(settings.Profile.InventoryItems.First(i => i.__isset.upgradeBlueprintImprover));
        }
        #endregion
    }

    public void Init(InventoryItem item)
    {
        this.price = settings.GetPrice(network_commonConstants.INVENTORY_ADDITIONAL_SLOT_PRICE_ID);
        this.item = item;
        purchasePrice.ShowSingleCurrency(price, null);
        InventoryItemTile.Spawn(item, itemSlot);
    }

    #region OnClick
    public void OnBuyNewSlot()
    {
        priceManager.CheckFunds(price, new Action(() =>
        {
            marketManager.PurchaseSlots(1, price, new List<int>() { item.Id }, new System.Action(() =>
            {
                StartCoroutine(OnPurchaseSuccess());
            }), new System.Action<Exception>(e =>
            {
                // The screen does not close right away; it waits for the alert's OnClosed event.
                uiManager.Alert.OnClosed += CloseScreen;
            }));
        }));
    }

    private IEnumerator OnPurchaseSuccess()
    {
        // The screen closes only after two end-of-frame waits.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        CloseScreen();
    }
    #endregion
}
