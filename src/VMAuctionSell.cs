/*
 * Sets up a screen that lists one inventory item on the auction. It shows the card for the item's
 * kind, derives a price range from market config keyed by the class and tier of the item's car,
 * and binds the chosen price to a warning label. Selling goes through MarketManager.MarketSale;
 * when no empty auction slot is left, a buy-slot popup runs first and the sale waits for this
 * screen's OnShown event. A placing flag blocks repeated submits until a request fails or is
 * cancelled, and ItemPlacedOnAuction turns true when the success callback closes the screen.
 */
using System;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMAuctionSell : DeprecatedViewModelAbstract
{
    [Inject]
    private MarketManager marketManager;

    [SerializeField]
    private GameObject blueprintCardGO;

    [SerializeField]
    private GameObject improverCardGO;

    [SerializeField]
    private GameObject suspensionCardGO;

    /// <summary>
    /// Price of an extra auction slot, loaded in Init and passed to MarketSale only on the path
    /// that buys a slot.
    /// </summary>
    private Price marketSlotPrice;
    private InventoryItem currentInventoryItem;
    private NDataSellingItem context;
    /// <summary>
    /// Blocks double submits; it is set on entry to PutItemOnAuction and cleared on each failure or
    /// cancel path, but stays set after success.
    /// </summary>
    private bool ItemPlacingOnAuction;

    public bool ItemPlacedOnAuction { get; private set; }

    /// <summary>
    /// Returns this so calls can be chained. Precondition: the item has one of the three payloads,
    /// since otherwise carToSell stays null and building the class tier throws.
    /// </summary>
    public VMAuctionSell Init(int inventoryItemId)
    {
        currentInventoryItem = settings.Profile.GetInventoryItem(inventoryItemId);

        // All three cards are hidden first, so only the card matching the item's payload ends up
        // visible.
        improverCardGO.SetActive(false);
        blueprintCardGO.SetActive(false);
        suspensionCardGO.SetActive(false);
        
        // The __isset flags show which payload is present; all three chains check them in the same
        // order, so a blueprint takes priority if more than one is set.
        if (currentInventoryItem.__isset.upgradeBlueprint)
        {
            blueprintCardGO.SetActive(true);

            ItemBigBlueprintSubcontroller blueprintSubcontroller =
                AbstractItemSubcontroller.Create<ItemBigBlueprintSubcontroller>(
                    blueprintCardGO,
                    false);

            blueprintSubcontroller.Init(currentInventoryItem.UpgradeBlueprint, false);
        }
        else if (currentInventoryItem.__isset.upgradeBlueprintImprover)
        {
            improverCardGO.SetActive(true);

            ItemBigImproverSubcontroller improverSubcontroller =
                AbstractItemSubcontroller.Create<ItemBigImproverSubcontroller>(
                    improverCardGO,
                    false);

            improverSubcontroller.Init(currentInventoryItem.UpgradeBlueprintImprover, false);
        }
        else if (currentInventoryItem.__isset.suspensionTuningUpgrade)
        {
            suspensionCardGO.SetActive(true);

            ItemBigSuspensionSubcontroller suspensionSubcontroller =
                AbstractItemSubcontroller.Create<ItemBigSuspensionSubcontroller>(
                    suspensionCardGO,
                    false);

            suspensionSubcontroller.Init(
                currentInventoryItem,
                false);
        }

        // Shared selling context; Init fills it from the item before the price value is attached.
        context = NDataSellingItem.GetOrAdd();
        
        context.Init(currentInventoryItem);

        Car carToSell = null;

        if (currentInventoryItem.__isset.upgradeBlueprint)
        {
            carToSell = settings.Cars[currentInventoryItem.UpgradeBlueprint.CarId];
        }
        else if (currentInventoryItem.__isset.upgradeBlueprintImprover)
        {
            carToSell = settings.Cars[currentInventoryItem.UpgradeBlueprintImprover.CarId];
        }
        else if (currentInventoryItem.__isset.suspensionTuningUpgrade)
        {
            carToSell = settings.Cars[currentInventoryItem.SuspensionTuningUpgrade.CarId];
        }

        // The class and tier of the item's car key every price table below.
        CarClassTier classTier = new CarClassTier
        {
            CarClass = carToSell.Class,
            Tier = carToSell.Tier
        };

        int minPrice = 0;
        int maxPrice = 0;

        if (currentInventoryItem.__isset.upgradeBlueprint)
        {
            var prices = settings.Config.MarketConfig.BlueprintMarketPrice[classTier];
            // PlusPoints is cast to UpgradeBlueprintType to index the per-type table, while
            // improvers use their Type and suspension upgrades their Level directly.
            var price = prices[(UpgradeBlueprintType)currentInventoryItem.UpgradeBlueprint.PlusPoints];

            // Only the premium amounts of the MIN and MAX entries are used.
            minPrice = price[MarketPriceType.MIN].PremiumAmount;
            maxPrice = price[MarketPriceType.MAX].PremiumAmount;
        }
        else if (currentInventoryItem.__isset.upgradeBlueprintImprover)
        {
            var prices = settings.Config.MarketConfig.ImproverMarketPrice[classTier];
            var price = prices[currentInventoryItem.UpgradeBlueprintImprover.Type];

            minPrice = price[MarketPriceType.MIN].PremiumAmount;
            maxPrice = price[MarketPriceType.MAX].PremiumAmount;
        }
        else if (currentInventoryItem.__isset.suspensionTuningUpgrade)
        {
            var prices = settings.Config.MarketConfig.SuspensionUpgradeMarketPrice[classTier];
            var price = prices[currentInventoryItem.SuspensionTuningUpgrade.Level];

            minPrice = price[MarketPriceType.MIN].PremiumAmount;
            maxPrice = price[MarketPriceType.MAX].PremiumAmount;
        }

        ItemPlacedOnAuction = false;

        // Built from the configured minimum and maximum; ItemPlacedOnAuction is cleared just
        // before this, so a reused screen starts out unsold.
        context.ValuePrice = new NDataIntValue(
            minPrice, minPrice, maxPrice, 1, "0");

        // Subscribed so the label follows every price change; OnClose removes the handler.
        context.ValuePrice.ValueProperty.OnChange += UpdateWarningLabel;

        UpdateWarningLabel();

        marketSlotPrice = settings.GetPrice(network_commonConstants.MARKET_ADDITIONAL_SLOT_PRICE_ID);

        RootContext.SetContext(context);

        return this;
    }

    [SerializeField]
    UILabel warningLabel;

    LabelSpritePlacer warningLabelSpritePlacer;

    /// <summary>
    /// Localizes the warning with the current price wrapped in colour markup, fetches the
    /// LabelSpritePlacer on the first call and keeps it, then asks it to refresh.
    /// </summary>
    private void UpdateWarningLabel()
    {
        warningLabel.text = LocalizationExtensions.Localize("labelMarketitemWarning", "{1}", "[FBB613]" + context.ValuePrice.Value + "[-]");
        
        if (warningLabelSpritePlacer == null)
        {
            warningLabelSpritePlacer = warningLabel.GetComponent<LabelSpritePlacer>();
        }

        warningLabelSpritePlacer.OnChange();
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }

    protected override void OnClose()
    {
        context.ValuePrice.ValueProperty.OnChange -= UpdateWarningLabel;
    }

    public void OnCreate()
    {
        PutItemOnAuction();
    }

    public void PutItemOnAuction()
    {
        // A second press while a request or popup is pending is ignored.
        if (ItemPlacingOnAuction)
        {
            return;
        }

        ItemPlacingOnAuction = true;

        // Example: with zero empty slots the popup offers a slot at marketSlotPrice, and with one
        // or more the sale is sent straight away.
        bool noSlots =
            marketManager.AuctionEmptySlotsCount <= 0;

        if (noSlots)
        {
            BuySlotPopupController popupController =
                uiManager.Open<BuySlotPopupController>();
                
            popupController.Init(
                Localization.Get("labelBuyMarketSlot"),
                marketSlotPrice.PremiumAmount,
                () =>
                {
                    // With enough premium the sale is not sent here; it is deferred until this
                    // screen raises OnShown.
                    if (marketSlotPrice.PremiumAmount <= settings.Profile.PremiumFunds)
                    {
                        OnShown += ExecutePutItemOnAuctionWithSlot;
                    }
                    else
                    {
                        // Without enough premium the flag is cleared, and cancelling the premium
                        // popup also closes this screen.
                        ItemPlacingOnAuction = false;

                        NotEnoughPremiumController popup =
                            uiManager.Open<NotEnoughPremiumController>();

                        popup.OnCancel += CloseScreen;
                    }
                },
                () =>
                {
                    // Declining the slot purchase frees the screen for another attempt.
                    ItemPlacingOnAuction = false;
                });
        }
        else
        {
            ExecutePutItemOnAuction();
        }
    }

    /// <summary>
    /// Same as ExecutePutItemOnAuction except that marketSlotPrice is passed in place of null.
    /// </summary>
    private void ExecutePutItemOnAuctionWithSlot()
    {
        Price price = new Price();
        // The price is read at send time, so the last value chosen is the one used.
        price.PremiumAmount = context.ValuePrice.Value;

        marketManager.MarketSale(
            currentInventoryItem.Id,
            price, 
            marketSlotPrice,
            OnPutInventoryItemOnAuctionSuccess,
            e =>
            {
                ItemPlacingOnAuction = false;
            });
    }

    private void ExecutePutItemOnAuction()
    {
        Price price = new Price();
        price.PremiumAmount = context.ValuePrice.Value;

        marketManager.MarketSale(
            currentInventoryItem.Id,
            price, 
            null,
            OnPutInventoryItemOnAuctionSuccess,
            e =>
            {
                ItemPlacingOnAuction = false;
            });
    }

    /// <summary>
    /// The public flag is set before closing, so code that checks ItemPlacedOnAuction after the
    /// close sees true.
    /// </summary>
    private void OnPutInventoryItemOnAuctionSuccess()
    {
        ItemPlacedOnAuction = true;

        CloseScreen();
    }
}
