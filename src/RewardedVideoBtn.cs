/*
 * Button that starts a rewarded video offer of its serialized type and shows a ticker when the
 * confirm response carries an award.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using Settings = EVTELIX.Settings;

public class RewardedVideoBtn : MonoBehaviour
{
    [Inject]
    Settings settings;
    [Inject]
    VideoOffersManager videoOffersManager;
    [Inject]
    TapJoyManager tapJoyManager;
    [Inject]
    TickersManager tickersManager;
    [SerializeField]
    Text amountText;
    [SerializeField]
    GameObject price;
    [SerializeField]
    VideoOfferType type;

    void Awake()
    {
        DependencyInjector.Inject(this);
        // Only FREE_GOLD shows a price, and with no entry in the price list the button hides
        // itself; FREE_GOLD_TAPJOY hides the price object, and other types keep their layout.
        if (type == VideoOfferType.FREE_GOLD)
        {
            var priceRes = settings.GetPrice(network_commonConstants.VIDEO_OFFER_PRICELIST[type]);
            if (priceRes != null)
            {
                amountText.ShowSingleCurrency(priceRes);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else if (type == VideoOfferType.FREE_GOLD_TAPJOY)
        {
            price.SetActive(false);
        }
    }

    public void Activate()
    {
        if (type == VideoOfferType.FREE_GOLD_TAPJOY)
        {
            tapJoyManager.ActivateTapJoy();
        }
        else
        {
            videoOffersManager.Activate(type, OnVideoAdSuccess);
        }
    }

    void OnVideoAdSuccess(VideoOfferOrderConfirmResponse response)
    {
        // The __isset.award flag is set only when the response carried an award, so confirmations
        // without one show nothing.
        if (response.__isset.award)
        {
             tickersManager.ShowMessage("labelAdvCommonTicker");
        }
    }
}
