/// <summary>
/// Tile for the league leaderboard event: it fills its info lines through the shared leaderboard
/// logic with the league-ready notification type and opens the league leaderboard briefing on
/// click.
/// </summary>
public class EventTileLeagueLeaderboard : EventTileLeaderboard
{
    protected override void SetInfoLines()
    {
        Tile.SetTileName(GameEventModel.EventName);
        SetInfoLines(EVTELIX.Network.Thrift.Model.ServerNotificationType.LEAGUE_LEADERBOARD_READY);
    }
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD;
	}
	protected override void OnEnabledTileClick()
	{
        UiManager.Open<EventBriefingLeagueLeaderboardController>();
	}
}
