using System;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// The free prize boxes of the profile's gifts: a gift opens at its OpenTime, and claiming it
/// gives a box of the same kind (GiftType and PrizeBoxType share their values).
/// </summary>
public class GiftsManager
{
    [Inject]
    private Client client;

    [Inject]
    private Settings settings;

    [Inject]
    private PrizeBoxManager prizeBoxManager;

    public bool HasAvaliableGift()
    {
        var gifts = settings.Profile.Gifts;
        return gifts != null && gifts.Values.Any(g => g != null && g.OpenTime <= settings.CurrentServerTimestamp);
    }

    /// <summary>
    /// Seconds until the free box of this type opens (zero or less: open now); null when the
    /// profile has no such gift.
    /// </summary>
    public int? GetCooldown(PrizeBoxType type)
    {
        Gift gift;
        var gifts = settings.Profile.Gifts;
        if (gifts == null || !gifts.TryGetValue((GiftType)(int)type, out gift) || gift == null)
        {
            return null;
        }
        return gift.OpenTime - settings.CurrentServerTimestamp;
    }

    /// <summary>
    /// The claimed box lands among the profile's prize boxes; it is opened at once and onClaimed
    /// runs when its opener closes.
    /// </summary>
    public void ClaimFreePrizeBox(PrizeBoxType type, Action<PrizeBoxType> onClaimed, Action<Exception> onFailure = null)
    {
        var request = new Gift { Type = (GiftType)(int)type };
        client.Send<Gift, PurchasePrizeBoxResponse>(Operation.CLAIM_GIFT, request, response =>
        {
            prizeBoxManager.OpenFirstClosedPrizeBox(false, () => onClaimed.Fire(type));
        }, onFailure);
    }
}
