/*
 * Shows the pending career offer's car image and a countdown, and opens the career offer screen on
 * click. The end of the offer is reported through onOfferEnded, either when the timer finishes or
 * at once if it has already expired. This is checked again on every enable after a successful
 * Init.
 */
using System;
using Car = EVTELIX.Cars.Car;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileCareerOffer : MonoBehaviour
{
    [Inject]
    private EVTELIX.Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private SpriteManager spriteManager;
    [Inject]
    private ProductManager productManager;

    [SerializeField]
    private Image carImage;
    [SerializeField]
    private Timer timer;

    private Action<ProductTileCareerOffer> onOfferEnded;
    private ProductManager.CareerOffer offer;
    /// <summary>
    /// inited is true only after Init finds an offer, which keeps OnEnable from reading a null
    /// offer.
    /// </summary>
    private bool inited;
    
    public void Init(Action<ProductTileCareerOffer> onOfferEnded)
    {
        DependencyInjector.Inject(this);
        this.onOfferEnded = onOfferEnded;
        offer = productManager.GetPendingCareerOffer();
        // Without an offer the tile keeps its current image and never starts a timer.
        if (offer == null)
            return;

        Car car = productManager.GetCareerOfferCar();
        carImage.sprite = spriteManager.GetCareerOfferCar(car);
        inited = true;
        UpdateTimer();
    }

    public void OnClicked()
    {
        uiManager.Open<CareerOfferScreen>().Init();
    }

    private void OnEnable()
    {
        if (inited)
            UpdateTimer();
    }

    private void UpdateTimer()
    {
        // With an expiration of 1000 and a server time of 1000, secondsToEnd is 0 and the end is
        // reported immediately.
        int secondsToEnd = offer.Offer.ExpirationTime - settings.CurrentServerTimestamp;
        if (secondsToEnd > 0)
        {
            timer.Init(offer.Offer.ExpirationTime, () =>
            {
                onOfferEnded.Fire(this);
            });
        }
        else
        {
            onOfferEnded.Fire(this);
        }
    }
}
