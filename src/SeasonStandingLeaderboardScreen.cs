using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's standings, opened from the lobby tile: the season's name in the header and every
/// racer in rank order under the prize tiers, the player's row pinned while scrolled away.
/// </summary>
public class SeasonStandingLeaderboardScreen : PlanimatedScreen
{
    [Inject]
    private SeasonManager seasonManager;

    [Inject]
    private LeaderboardManager leaderboardManager;

    [SerializeField]
    private Text nameNumberText;

    [SerializeField]
    private Text nameMonthText;

    [SerializeField]
    private Text nameYearText;

    [SerializeField]
    private SeasonLeaderboardList list;

    protected override void OnStart()
    {
        // The tile shows the current season, or the previous one when none runs; so does this
        // screen. Without either there is nothing to show.
        int? seasonId = seasonManager.HasSeason ? seasonManager.Season.SeasonId : seasonManager.GetPreviousSeasonId();
        if (seasonId == null)
        {
            CloseScreen();
            return;
        }

        leaderboardManager.GetSeasonStandingLeaderboard(seasonId.Value, OnGetLeaderboardSuccess, OnGetLeaderboardFailure);
    }

    private void OnGetLeaderboardSuccess(SeasonLeaderboardResponse response, bool cached)
    {
        if (this.IsNull())
        {
            return;
        }

        Season season = new Season();
        if (response.__isset.seasonNumber)
        {
            season.SeasonNumber = response.SeasonNumber;
        }
        if (response.ActiveInterval != null)
        {
            season.ActiveInterval = response.ActiveInterval;
        }

        string nameNumber, nameMonth, nameYear;
        seasonManager.GetSeasonNames(season, out nameNumber, out nameMonth, out nameYear);
        nameNumberText.text = nameNumber.ToUpper();
        nameMonthText.text = nameMonth.ToUpper();
        nameYearText.text = nameYear.ToUpper();

        SeasonLeaderboardList.Content<SeasonStandingLeaderboardEntryController> content;
        list.Init(response.PlacePrizes, response.Leaderboard, out content);
    }

    private void OnGetLeaderboardFailure()
    {
        if (this.IsNull())
        {
            return;
        }

        CloseScreen();
    }
}
