/*
 * Shows the drift season tile with the league icon and name for the player's season state, passing
 * true to the season manager's calls. The tile is active only while a season is active and has an
 * active stage, and clicking a locked tile shows a "coming" ticker. A countdown to the season's
 * valid timestamp puts the tile into loading, requests the season status, and rebuilds the tile
 * when the reply arrives.
 */
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class EventTileDriftSeason : EventTileLeaderboard
{
    [Inject]
    private SeasonManager seasonManager;
    [Inject]
    private SpriteManager spriteManager;
	protected override void SetInfoLines()
	{
	    if (seasonManager.HasSeason)
	    {
	        var seasonState = seasonManager.GetLeague(true);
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
		return EVTELIX.Network.Thrift.Model.UnlockableContent.DRIFT_SEASONS;
	}
	protected override void OnDisabledTileClick()
	{
		TickersManager.ShowMessage ("labelDriftIsComing");
	}
	protected override void OnEnabledTileClick()
	{
		seasonManager.OpenLeagueTournamentScreen(true);
	}

    public override void UpdateTile()
    {
        // Injection must run first because seasonManager is used right after.
        DependencyInjector.Inject(this);

        if (seasonManager.SeasonIsActive && seasonManager.GetActiveStage(true) != null)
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
        // No timer is set when there is no season or its valid timestamp has already passed.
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
