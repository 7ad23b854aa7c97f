using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// A prize box bought offline is paid from the profile and joins its closed boxes; it leaves the
// profile once opened. The offline mode has no prize tables, so an opened box awards nothing. Both are announced as a
// profile update, as the server's answer would be.
public class OfflinePrizeBoxManager : PrizeBoxManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;
    [Inject]
    private UIManager uiManager;

    public override void PurchasePrizeBox(PurchasePrizeBox prizeBox, PurchaseSource source, Action onSuccess, Action<Exception> onFailure = null)
    {
        var profile = settings.Profile;
        profile.Funds -= prizeBox.Price.Amount;
        profile.PremiumFunds -= prizeBox.Price.PremiumAmount;
        var boxes = profile.PrizeBoxes.Where(b => b != null).ToList();
        profile.PrizeBoxes.Add(new PrizeBox
        {
            Id = boxes.Count == 0 ? 1 : boxes.Max(b => b.Id) + 1,
            Type = prizeBox.Type,
            State = PrizeBoxState.NEW
        });
        appEventDispatcher.FireOnProfileUpdate(profile);
        onSuccess.Fire();
    }

    // The opener reads the box from the profile as it starts, so the box leaves the profile once the opening is over.
    public override void GetPrizeBox(int prizeBoxId, PrizeBoxType boxType, int specialPrizeBoxSlotIdx, bool isSpecialPrize,
        Action<int, PrizeBoxType, PrizeBoxResponse> onSuccess, Action<Exception> onFailure = null)
    {
        onSuccess.Fire(prizeBoxId, boxType, new PrizeBoxResponse
        {
            AwardResult = new PrizeAwardResult { CollectedPrize = new Prize(), FullPrize = new Prize(), PendingInventoryItems = new List<InventoryItem>() }
        });
        Action remove = () =>
        {
            settings.Profile.PrizeBoxes.RemoveAll(b => b != null && b.Id == prizeBoxId);
            appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        };
        var opener = uiManager.GetScreen<BoxRewardController>();
        if (opener != null)
        {
            opener.OnClosed += remove;
        }
        else
        {
            remove();
        }
    }
}
