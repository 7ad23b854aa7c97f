/// <summary>
/// Tile for the short-term leaderboard event: its info lines come from the shared leaderboard logic
/// with the short-term ready notification type, and clicking opens the short-term leaderboard
/// briefing.
/// </summary>
public class EventTileShortTermLeaderboard : EventTileLeaderboard
{
    protected override void SetInfoLines()
    {
        SetInfoLines(EVTELIX.Network.Thrift.Model.ServerNotificationType.SHORT_TERM_LEADERBOARD_READY);
    }

	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_SHORT_TERM;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingShortTermLeaderboardController>();
	}
}
