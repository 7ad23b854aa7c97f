/// <summary>
/// Shared base for leaderboard tiles. Subclasses call SetInfoLines with a notification type, which
/// stores the type, casts the event model to the matching leaderboard model and shows the player's
/// position. InitTimer uses that stored model and type, so SetInfoLines must run before it. For a
/// completed event it counts down to the earliest future server notification of that type,
/// otherwise to the model's next activation. On expiry it reloads events and then shows the league
/// leaderboard final stats popup.
/// </summary>
public abstract class EventTileLeaderboard : EventModelTile
{
    [Inject]
    protected PopupsManager PopupsManager;
    protected int NextEventTimestamp;
    private GameEventWithRestrictionsModel model;
    private EVTELIX.Network.Thrift.Model.ServerNotificationType type;

    protected override bool ShouldPrepareEventModel
    {
        get
        {
            return !GameEventModel.IsFake && !GameEvent.IsRacePrepareResponseValid();
        }
    }

    protected void SetInfoLines(EVTELIX.Network.Thrift.Model.ServerNotificationType type)
    {
        this.type = type;
        Tile.SetTileName(GameEventModel.EventName);
        if (type == EVTELIX.Network.Thrift.Model.ServerNotificationType.LEAGUE_LEADERBOARD_READY)
        {
            model = (GameLeagueLeaderboardEventModel) GameEventModel;
        }
        else
        {
            model = (GameShortTermEventModel) GameEventModel;
        }

	    // Position zero shows the localized "not available" label.
	    var result = model.YourPosition == 0 ? LocalizationExtensions.Localize("labelNA") : model.YourPosition.ToString("0");
	    Tile.SetInfoLine(0, UiAssetManager.LoadSpriteFromAtlas("Ranking", "Main"), result);
	}
	
    protected override void InitTimer()
    {
        if (model.IsCompleted)
        {
            // Zero means no upcoming notification has been found yet, and stays zero if none
            // qualifies.
            NextEventTimestamp = 0;
            foreach (var notification in Settings.Config.ServerNotification)
            {
                // Skips notifications with no start time, of another type, or whose start time has
                // already been reached.
                if (notification.StartTime == 0 || notification.Type != type || Settings.CurrentServerTimestamp >= notification.StartTime)
                {
                    continue;
                }

                // Keeps the earliest start time: future starts of 500 and then 300 leave 300.
                if (NextEventTimestamp == 0 || NextEventTimestamp > notification.StartTime)
                {
                    NextEventTimestamp = notification.StartTime;
                }
            }
        }
        else
        {
            NextEventTimestamp = DateUtils.ToUnixTimestamp(model.NextActivationTime.Value);
        }
        SetupTimer(1, NextEventTimestamp, LocalizationExtensions.Localize("labelWEsoon"), () => ReloadEvents(() => PopupsManager.ShowLeagueLeaderboardFinalStats()));
    }
}
