/*
 * Presents an offer to buy a car upgrade for premium currency, with the car thumbnail, potential
 * rank and price. Init must run before OnStart, because OnStart reads the car and offer that Init
 * stores. Skip or back hands onSkip to CloseScreen. Accept hands onAccept to CloseScreen only when
 * the profile has enough premium; otherwise it opens the not-enough-premium screen and leaves this
 * one open.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;

public class OfferCarController : NguiScreenController
{
    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UITexture carThumbnalTexture;

    [SerializeField]
    private UILabel potentialRankLabel;

    [SerializeField]
    private UILabel finalPriceLabel;

    private System.Action onOfferSkip;
    private System.Action onOfferAccept;

    private CarUpgradeOffer carOffer;
    private EVTELIX.Cars.Car purchasingCar;

    public void Init(EVTELIX.Cars.Car car, CarUpgradeOffer offer, System.Action onSkip, System.Action onAccept)
    {
        purchasingCar = car;
        carOffer = offer;
        onOfferSkip = onSkip;
        onOfferAccept = onAccept;
    }

    protected override void OnStart()
    {
        Texture2D thumbnail = carAssetManager.GetCarThumbnail(purchasingCar);
        carThumbnalTexture.mainTexture = thumbnail;
        // The "0" format rounds both the rank and the premium price to whole numbers.
        potentialRankLabel.text = carOffer.PotentialRank.ToString("0");
        finalPriceLabel.text = carOffer.PurchasePrice.PremiumAmount.ToString("0");
    }

    public override void OnBackPressed()
    {
        ButtonSkipOffer();
    }

    #region UI Events

    public void ButtonSkipOffer()
    {
        CloseScreen(onOfferSkip);
    }

    public void ButtonAcceptOffer()
    {
        if (carOffer.PurchasePrice.IsEnoughPremiumFunds(settings.Profile))
            CloseScreen(onOfferAccept);
        else
            uiManager.Open<NotEnoughPremiumController>();
    }

    #endregion UI Events
}
