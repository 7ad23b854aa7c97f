using System.Linq;
using UnityEngine;

/// <summary>
/// The prizes a briefing's next race pays: funds, and one mark each for a blueprint, a wildcard,
/// team points, customization coupons and consumables that the race gives. With no awards known
/// (no opponent), nothing shows.
/// </summary>
public class RewardsView : MonoBehaviour
{
    [SerializeField]
    private GameObject racePrizeGO;

    [SerializeField]
    private UILabel racePrizeLabel;

    [SerializeField]
    private GameObject blueprintPrizeGO;

    [SerializeField]
    private GameObject wildcardPrizeGO;

    [SerializeField]
    private GameObject teamPointsPrizeGO;

    [SerializeField]
    private UILabel teamPointsPrizeLabel;

    [SerializeField]
    private GameObject couponsPrizeGO;

    [SerializeField]
    private UILabel couponsPrizeLabel;

    [SerializeField]
    private GameObject consumablesPrizeGO;

    [SerializeField]
    private UISprite consumablesPrizeSprite;

    [SerializeField]
    private UILabel consumablesPrizeLabel;

    public void ApplyAwards(RaceAwardsModel awards)
    {
        bool known = awards != null;

        racePrizeGO.SetActive(known && awards.RacePrize > 0);
        racePrizeLabel.text = known ? awards.RacePrize.ToString() : string.Empty;

        blueprintPrizeGO.SetActive(known && awards.HaveBlueprintPrize);
        wildcardPrizeGO.SetActive(known && awards.HaveWildcardPrize);

        teamPointsPrizeGO.SetActive(known && awards.HaveTeamPointsPrize);
        teamPointsPrizeLabel.text = known ? awards.TeamPointsPrize.ToString() : string.Empty;

        couponsPrizeGO.SetActive(known && awards.CustomizationCouponsPrize > 0);
        couponsPrizeLabel.text = known ? "x" + awards.CustomizationCouponsPrize : string.Empty;

        // One consumable shows its own icon; several show the group icon with their total count.
        var consumables = known && awards.RewardConsumables != null
            ? awards.RewardConsumables.Where(pair => pair.Value > 0).ToList()
            : null;
        bool hasConsumables = consumables != null && consumables.Count > 0;
        consumablesPrizeGO.SetActive(hasConsumables);
        if (hasConsumables)
        {
            consumablesPrizeSprite.spriteName = consumables.Count == 1 ? "Consumable-" + consumables[0].Key : "Consumable-Random";
            consumablesPrizeLabel.text = "x" + consumables.Sum(pair => pair.Value);
        }
    }
}
