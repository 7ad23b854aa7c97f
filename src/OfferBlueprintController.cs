/*
 * Shows a special offer for an upgrade blueprint and lets the player buy it with premium currency.
 * OnStart closes the screen when no offer was assigned to the public blueprintOffer field.
 * Otherwise it fills the sale or plain layout, the price labels, the star row and a blueprint item
 * view. Buying first checks the player's premium balance and opens the not-enough-premium screen
 * when it falls short. It then asks MarketManager to purchase, and the success callback shows a
 * ticker and closes the screen.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using System;
using UnityEngine;

public class OfferBlueprintController : NguiScreenController
{
    [Inject]
    private MarketManager marketManager;

    [Inject]
    private TickersManager tickersManager;

    [SerializeField]
    private UIRect offerWithSale;

    [SerializeField]
    private UIRect offerWithoutSale;

    [SerializeField]
    private UILabel offerPriceLabel;

    [SerializeField]
    private UILabel offerLblOnly;

    [SerializeField]
    private UILabel carNameLbl;

    [SerializeField]
    private UILabel marketPriceLbl;

    [SerializeField]
    private UILabel unitLbl;

    [SerializeField]
    private GameObject[] starGOs;

    [SerializeField]
    private NguiLayout starsLayout;

    [SerializeField]
    private UILabel offerPriceOnButtonLabel;

    [SerializeField]
    private Transform blueprintParent;

    /// <summary>
    /// Must be assigned before OnStart runs; a null value makes the screen close itself straight
    /// away.
    /// </summary>
    public SpecialOffer blueprintOffer;

    protected override void OnStart()
    {
        if (blueprintOffer == null)
        {
            CloseScreen();
            return;
        }

        // For a non-negative discount exactly one layout is visible: a discount of 15 shows
        // offerWithSale, and a discount of 0 shows offerWithoutSale.
        UIRectVisibilityHelper.SetVisibility(offerWithSale, blueprintOffer.BlueprintOffer.DiscountInPercent > 0, false);
        UIRectVisibilityHelper.SetVisibility(offerWithoutSale, blueprintOffer.BlueprintOffer.DiscountInPercent == 0, false);

        // The discounted premium price goes to both the main label and the button label, rounded
        // to a whole number by the "0" format.
        offerPriceOnButtonLabel.text = offerPriceLabel.text = blueprintOffer.BlueprintOffer.DiscountPrice.PremiumAmount.ToString("0");

        UpgradeBlueprint blueprint = blueprintOffer.BlueprintOffer.UpgradeBlueprint;
        var score = blueprint.PlusPoints;

        // Stars light up cumulatively from PlusPoints: a score of 2 turns on the first two stars
        // and hides the third. The layout is then forced to run again after the set of active
        // stars changes.
        starGOs[0].SetActive(score >= 1);
        starGOs[1].SetActive(score >= 2);
        starGOs[2].SetActive(score >= 3);
        starsLayout.ForceExecute();

        var item = AbstractItemSubcontroller.Create<ItemBigBlueprintSubcontroller>(blueprintParent.gameObject, false);
        item.AbsoluteValues = false;
        item.Init(blueprint, blueprintOffer.BlueprintOffer.PlayerCarId);
        offerLblOnly.text = "labelCarIntroCarReq1".Localize().ToUpper();
        carNameLbl.text = settings.Cars[blueprint.CarId].ModelName;
        unitLbl.text = blueprint.Category.GetUpgradeUnitName(blueprint.Unit, true);
        // The full, undiscounted price is shown as the market price next to the offer price.
        marketPriceLbl.text = blueprintOffer.BlueprintOffer.FullPrice.PremiumAmount.ToString();
    }

    public override void OnBackPressed()
    {
        ButtonSkip();
    }

    #region UI Events

    public void ButtonSkip()
    {
        CloseScreen();
    }

    public void ButtonGetItNow()
    {
        // The balance check uses the discounted price, the same value shown on the button, and
        // stops before any purchase request when funds are short.
        if (!blueprintOffer.BlueprintOffer.DiscountPrice.IsEnough(settings.Profile))
        {
            uiManager.Open<NotEnoughPremiumController>();
            return;
        }

        marketManager.PurchaseBlueprintOffer(settings.Profile, blueprintOffer, () =>
        {
            var blueprint = blueprintOffer.BlueprintOffer.UpgradeBlueprint;
            string upgradeName = blueprint.Category.GetUpgradeUnitName(blueprint.Unit, true);
            tickersManager.ShowLocalizedMessage("labelItemBought".Localize(upgradeName));
            CloseScreen();
        }, ex =>
        {
        });
       
    }

    #endregion UI Events
}
