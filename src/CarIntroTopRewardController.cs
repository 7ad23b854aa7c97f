/*
 * Shows the player's final car-introduction reward: a rank message, the wild card count, and one
 * big wild card or coupon item. On start it records the event id in cross-session data, which
 * marks these final stats as already shown.
 */
using UnityEngine;

public class CarIntroTopRewardController : NguiScreenController {
    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UILabel specialRewardsLabel;
    [SerializeField]
    private UILabel specialRewardsAmount;

    [SerializeField]
    private GameObject wildCardParentGO;
    [SerializeField]
    private GameObject couponParentGO;

    protected override void OnStart() {
        var info = settings.Profile.CarIntroStats;
        // The event id is stored even when no special prize exists.
        if (info != null) settings.Profile.CrossSessionData.CarIntroFinalStatsTopShownId = info.EventId;
        // The special prize is read only when the Thrift isset flag says it was sent.
        var specialPrize = info != null && info.__isset.specialPrize ? info.SpecialPrize : null;

        if (specialPrize != null) {
            // The count shown is the number of wild cards, or zero when the list is null, even
            // when a coupon is displayed instead.
            specialRewardsAmount.text = "x" + (specialPrize.WildCards != null ? specialPrize.WildCards.Count : 0).ToString("0");

            var rank = info.Rank;
            string text = string.Empty;
            // Rank 1 shows a win message, and other ranks show their tier: 2 to 5 gives top 5, 6
            // to 25 gives top 25, and 26 to 100 gives top 100. Any other rank leaves the label
            // empty.
            if (rank == 1) {
                text = "labelCarIntroYouAreWin".Localize();
            } else {
                if (rank >= 1 && rank <= 5) {
                    text = 5.ToString();
                } else if (rank >= 6 && rank <= 25) {
                    text = 25.ToString();
                } else if (rank >= 26 && rank <= 100) {
                    text = 100.ToString();
                }

                if (text.Length > 0) {
                    text = "labelCarIntroYouAreTop".Localize(text);
                }
            }

            specialRewardsLabel.text = text;

            // A wild card takes priority over coupons. For coupons, the first one with a positive
            // amount is shown, and nothing appears if none is positive.
            if (specialPrize.__isset.wildCards && specialPrize.WildCards.Count > 0) {
                wildCardParentGO.SetActive(true);
                couponParentGO.SetActive(false);
                var wildCard = specialPrize.WildCards[0];
                AbstractItemSubcontroller.Create<ItemBigWildCardSubcontroller>(wildCardParentGO, false).Init(wildCard);
            } else if (specialPrize.__isset.coupons && specialPrize.Coupons.Count > 0) {
                if (specialPrize.Coupons.CheckAny(c => c.Amount > 0)) {
                    wildCardParentGO.SetActive(false);
                    couponParentGO.SetActive(true);
                    var coupon = specialPrize.Coupons.GetFirstOrNull(c => c.Amount > 0);
                    AbstractItemSubcontroller.Create<ItemBigCouponSubcontroller>(couponParentGO, false).Init(coupon);
                }
            }
        }
    }

    public override void OnBackPressed() {
        CloseScreen();
    }
}
