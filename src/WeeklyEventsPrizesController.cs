/*
 * Drives one screen that holds two layouts. Final mode shows a finished event's header, the
 * player's rank, a promotion marker and a single prize. Hint mode pages through the prizes sorted
 * by place. Each InitFinal first stores the event id in the profile's cross-session data as the
 * event whose final stats were shown, then shows them. In hint mode, SelectPlacePrize moves the
 * selected index, the lit range mark under rangesParent, the left and right buttons and the shown
 * prize together.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The prizes of a weekly event. As the final stats of a finished event it shows the player's
/// place, a league promotion and the prize to claim, once per event. As a hint it pages through
/// the event's prize places, from the best place on.
/// </summary>
public class WeeklyEventsPrizesController : NguiScreenController
{
    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private UILabel headerLabel;

    [SerializeField]
    private GameObject finalStatsGO;

    [SerializeField]
    private UILabel finalTopLabel;

    [SerializeField]
    private GameObject leaguePromotionGO;

    [SerializeField]
    private GameObject hintStatsGO;

    [SerializeField]
    private UILabel hintTopLabel;

    [SerializeField]
    private UILabel leagueLabel;

    [SerializeField]
    private UILabel rulesLabel;

    [SerializeField]
    private Transform rangesParent;

    [SerializeField]
    private GameObject switchLeftButton;

    [SerializeField]
    private GameObject switchRightButton;

    [SerializeField]
    private Transform prizesParent;

    /// <summary>
    /// A copy of the hint prizes sorted by place. Index i matches the range mark that is child i of
    /// rangesParent.
    /// </summary>
    private readonly List<PlacePrize> placePrizes = new List<PlacePrize>();

    /// <summary>
    /// Index into placePrizes of the prize on show.
    /// </summary>
    private int selectedPlacePrize;

    public void InitFinal(ShortTermLeaderboardStats stats)
    {
        settings.Profile.CrossSessionData.ShortTermFinalStatsShownEventId = stats.EventId;
        // Short-term events never show the league promotion.
        ShowFinal(stats.EventLocalizedName, stats.Rank, false, stats.SpecialPrize);
    }

    public void InitFinal(LeagueLeaderboardStats stats)
    {
        settings.Profile.CrossSessionData.LeagueFinalStatsShownEventId = stats.EventId;
        // The promotion shows whenever the server set nextEventLeague, whatever its value.
        ShowFinal(stats.EventLocalizedName, stats.Rank, stats.__isset.nextEventLeague, stats.SpecialPrize);
    }

    public void InitHint(List<PlacePrize> prizes)
    {
        leagueLabel.gameObject.SetActive(false);
        rulesLabel.gameObject.SetActive(false);
        ShowHint(prizes);
    }

    // The league's name is followed by its group in colour; each league has its own rules text.
    public void InitHint(LeaderboardEventGroup group, List<PlacePrize> prizes)
    {
        string leagueName = group.CountryGroup.Localize() + " " + group.League.Localize() + " " + "labelStWeeklyLeague".Localize();
        string groupNumber = string.Empty;
        // No group text when the group number is unset or not positive. The gold league shows one
        // fixed label instead of a number.
        if (group.__isset.groupNumber && group.GroupNumber > 0)
        {
            // Example: silver group 3 gives the group label followed by 3.
            groupNumber = group.League == LeaderboardEventLeague.GOLD
                ? "labelStWeeklyGroupGold".Localize()
                : "labelStWeeklyGroup".Localize() + group.GroupNumber;
        }
        leagueLabel.gameObject.SetActive(true);
        // [FFB717] and [-] are NGUI colour tags: they colour the group text and then restore the
        // previous colour.
        leagueLabel.text = leagueName + " [FFB717]" + groupNumber + "[-]";

        rulesLabel.gameObject.SetActive(true);
        // Bronze and silver each take their own rules key, and every other league takes the third.
        rulesLabel.text = (group.League == LeaderboardEventLeague.BRONZE ? "labelStWeeklyRules2"
            : group.League == LeaderboardEventLeague.SILVER ? "labelStWeeklyRules1"
            : "labelStWeeklyRules3").Localize();

        ShowHint(prizes);
    }

    public void OnClaimPressed()
    {
        CloseScreen();
    }

    public void OnSwitchLeftPressed()
    {
        SelectPlacePrize(selectedPlacePrize - 1);
    }

    public void OnSwitchRightPressed()
    {
        SelectPlacePrize(selectedPlacePrize + 1);
    }

    private void ShowFinal(Variant eventName, int rank, bool promoted, Prize prize)
    {
        finalStatsGO.SetActive(true);
        hintStatsGO.SetActive(false);
        headerLabel.text = "labelWEFinishedTitle".Localize(eventName.ParseServerLocalization());
        finalTopLabel.text = rank.ToString();
        leaguePromotionGO.SetActive(promoted);
        ShowPrize(prize);
    }

    private void ShowHint(List<PlacePrize> prizes)
    {
        finalStatsGO.SetActive(false);
        hintStatsGO.SetActive(true);

        // Best places first; the footer gets one range mark for each place, cloned from its first.
        placePrizes.Clear();
        placePrizes.AddRange(prizes);
        placePrizes.Sort((pp1, pp2) => pp1.Place.CompareTo(pp2.Place));
        // rangesParent needs at least one child to serve as the template.
        GameObject rangeTemplate = rangesParent.GetChild(0).gameObject;
        // Only the missing marks are created, counting from the current child count, so marks from
        // earlier calls are reused. Example: with 2 children and 5 prizes, marks 2, 3 and 4 are
        // added.
        for (int i = rangesParent.childCount; i < placePrizes.Count; i++)
        {
            Instantiate(rangeTemplate, rangesParent).name = rangeTemplate.name + i;
        }
        for (int i = 0; i < rangesParent.childCount; i++)
        {
            // Surplus marks from a longer earlier list are hidden, not destroyed.
            rangesParent.GetChild(i).gameObject.SetActive(i < placePrizes.Count);
        }

        // With an empty prize list this call returns at once, so the earlier place, buttons and
        // prize stay on screen.
        SelectPlacePrize(0);
    }

    private void SelectPlacePrize(int index)
    {
        // Out-of-range indexes from the switch buttons are ignored, so paging stops at either end
        // of the list.
        if (index < 0 || index >= placePrizes.Count)
        {
            return;
        }

        selectedPlacePrize = index;
        hintTopLabel.text = placePrizes[index].Place.ToString("0");
        for (int i = 0; i < placePrizes.Count; i++)
        {
            // Every used range mark needs a Sprite-Selection child; only the selected mark's child
            // is lit.
            rangesParent.GetChild(i).Find("Sprite-Selection").gameObject.SetActive(i == index);
        }
        // The arrows hide at the ends. With 3 prizes, index 0 hides the left arrow and index 2
        // hides the right.
        switchLeftButton.SetActive(index > 0);
        switchRightButton.SetActive(index < placePrizes.Count - 1);
        ShowPrize(placePrizes[index].Prize);
    }

    private void ShowPrize(Prize prize)
    {
        // The previous rewards are removed first, and a null prize leaves the area empty.
        prizesParent.DestroyChildren();
        if (prize != null)
        {
            rewardsManager.SpawnRewards<MiniRewardController>(prize, prizesParent);
        }
    }
}
