using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Offline mode has no ad to show: an activated offer counts as watched and its price-list reward
/// is added to the profile locally.
/// </summary>
public class OfflineVideoOffersManager : VideoOffersManager
{
    public override bool IsSupported()
    {
        return true;
    }

    protected override void ActivateInternal()
    {
        int priceId;
        var price = network_commonConstants.VIDEO_OFFER_PRICELIST.TryGetValue(offerType, out priceId) ? settings.GetPrice(priceId) : null;
        var response = new VideoOfferOrderConfirmResponse();
        if (price != null)
        {
            settings.Profile.Funds += price.Amount;
            settings.Profile.PremiumFunds += price.PremiumAmount;
            response.Award = new PrizeAwardResult
            {
                CollectedPrize = new Prize { Funds = price.Amount, PremiumFunds = price.PremiumAmount }
            };
        }
        var callback = onSuccess;
        Reset();
        ShowTicker(price != null, offerType);
        callback.Fire(response);
    }
}
