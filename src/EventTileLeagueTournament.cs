/*
 * Shows the league tournament tile, passing false to the season manager where the drift season
 * tile passes true, both for the league icon and name and for opening the league tournament
 * screen. The tile is active whenever a season is active. Its timer is set only while a season
 * exists and its valid timestamp is in the future. When it ends, the tile shows loading, requests
 * the season status and rebuilds itself when the reply arrives.
 */
using EVTELIX.Network.Thrift.Model;

public class EventTileLeagueTournament : EventTileLeaderboard
{
    [Inject]
    private SeasonManager seasonManager;
    [Inject]
    private SpriteManager spriteManager;
	protected override void SetInfoLines()
	{
        if (seasonManager.HasSeason)
        {
            var seasonState = seasonManager.GetLeague(false);
            var icon = spriteManager.GetSeasonLeagueOrQualificationIcon(seasonState);
            Tile.SetInfoLine(0, icon, seasonManager.GetLeagueName(seasonState));
        }
        else
        {
            Tile.SetInfoLine(0, null, null);
            Tile.SetInfoLine(1, null, null);
        }
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD;
	}
	protected override void OnEnabledTileClick()
	{
		seasonManager.OpenLeagueTournamentScreen(false);
	}

    public override void UpdateTile()
    {
        // Injection runs first because seasonManager is used right after.
        DependencyInjector.Inject(this);

        if (seasonManager.SeasonIsActive)
        {
            InitActive();
        }
        else
        {
            InitLocked();
        }
    }

    protected override void InitTimer()
    {
        if (!seasonManager.HasSeason || Settings.Profile.CrossSessionData.SeasonValidTimestamp <= Settings.CurrentServerTimestamp)
        {
            return;
        }

        SetupTimer(1, Settings.Profile.CrossSessionData.SeasonValidTimestamp, null, () =>
        {
            InitLoading();
            seasonManager.SendSeasonStatus(UpdateTile);
        });
    }
}
