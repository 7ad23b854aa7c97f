/*
 * Fills one prize block of the season leaderboard with a heading, a background color and a row of
 * mini reward views. The list clones this block for every prize and calls Init on each clone, so
 * injection happens in Init rather than Awake. Rewards are sorted into a fixed order of prize
 * categories. Any type outside that order keeps its original order and goes first.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using PrizeRandomCar = EVTELIX.PrizeViewWrappers.PrizeRandomCar;
using PrizeFunds = EVTELIX.PrizeViewWrappers.PrizeFunds;
using SeasonPoint = EVTELIX.PrizeViewWrappers.SeasonPoint;
using PrizePremiumFunds = EVTELIX.PrizeViewWrappers.PrizePremiumFunds;
using PrizeReal = EVTELIX.PrizeViewWrappers.PrizeReal;
using Thrift.Protocol;

[DisallowMultipleComponent]
public class SeasonLeaderboardPlacePrizeController : MonoBehaviour
{
    [Inject]
    private SystemTools systemTools;
    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private Text descriptionText;
    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private GameObject rewardsRoot;

    /// <summary>
    /// Points at the rewards row rather than this object's own transform. The leaderboard list uses
    /// it to measure where the block sits.
    /// </summary>
    public RectTransform RectTransform
    {
        get;
        private set;
    }

    public void Init(PlacePrize placePrize)
    {
        DependencyInjector.Inject(this);
        this.RectTransform = this.rewardsRoot.GetComponent<RectTransform>();

        // With a prize, the heading is the top-place label followed by the rewards label, and the
        // place label is empty when no place is set. Without a prize, the no-rewards label is
        // used.
        this.descriptionText.text = placePrize.Prize != null ? string.Format("{0} {1}"
                , placePrize.__isset.place ? "labelSeasonTop".Localize(placePrize.Place) : string.Empty
                , "labelSeasonDiapRewards".Localize())
            : "labelNoRewards".Localize();

        this.backgroundImage.color = placePrize.__isset.color ? placePrize.Color.IntToColor() : this.backgroundImage.color;

        // Clears rewards carried over from the cloned template before new ones are spawned.
        // Destroy takes effect at the end of the frame.
        foreach (var reward in rewardsRoot.GetComponentsInChildren<MiniRewardController>())
        {
            Destroy(reward.gameObject);
        }

        if (placePrize.Prize != null)
        {
            this.rewardsManager.SpawnRewards<MiniRewardController>(ExtractPrizes(placePrize.Prize), rewardsRoot.transform);
        }
    }

    /// <summary>
    /// Types are matched by exact runtime type, so subclasses of a listed type are not moved. A
    /// taken prize is set to null in place so it is added only once. For example, [PrizeFunds, X,
    /// PrizeCar], where X is unlisted, becomes [X, PrizeCar, PrizeFunds].
    /// </summary>
    private static List<TBase> ExtractPrizes(Prize prize)
    {
        var prizes = PrizeExtention.ExtractPrizes(prize,
            new PrizeExtention.ExtractPrizeConfig
            {
                DefaultShouldGroup = true,
                ShouldGroupConsumables = false
            });
        var prizeTypes = prizes.Select(p => p.GetType()).ToArray();
        var sortedPrizes = new List<TBase>(prizes.Count);
        foreach (var prizeType in new[] {
            typeof(PrizeRandomCar),
            typeof(PrizeCar),
            typeof(PrizePrizeBox),
            typeof(UpgradeBlueprint),
            typeof(WildCard),
            typeof(PrizeConsumable),
            typeof(PrizeCoupon),
            typeof(PrizeFunds),
            typeof(SeasonPoint),
            typeof(PrizePremiumFunds),
            typeof(PrizeReal)
        })
        {
            for (int i = 0; i < prizes.Count; i++)
            {
                if (prizes[i] == null || prizeType != prizeTypes[i])
                {
                    continue;
                }

                sortedPrizes.Add(prizes[i]);
                prizes[i] = null;
            }
        }

        prizes.RemoveAll(p => p == null);
        sortedPrizes.InsertRange(0, prizes);

        return sortedPrizes;
    }

    /// <summary>
    /// Opens a fixed help page through SystemTools.OpenUrl.
    /// </summary>
    public void ShowPrizeDesc()
    {
        this.systemTools.OpenUrl("https://support.example/a/nitro-nation/?s=holiday&f=special-prize&l=en");
    }
}
