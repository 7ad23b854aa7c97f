/*
 * Shows the drivers battle tile. While the event is raceable it stops the tile's timers and shows
 * distance, a one-based stage count and, if the selected opponent's awards carry consumables, a
 * consumable icon. Otherwise it clears the second line and counts down to the next activation,
 * reloading events at the end. The event model is prepared again once the race-prepare response is
 * no longer valid.
 */
using System.Linq;

public class EventTileDriversBattle : EventModelTile
{
	protected override bool ShouldPrepareEventModel
	{
		get
		{
			return !GameEvent.IsRacePrepareResponseValid();
		}
	}
	protected override void SetInfoLines()
	{
		if (GameEvent.IsRaceable)
		{
			Tile.StopTimers();
			var distanceSprite = UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName());
            GameEventModel eventModel = GameEventManager.GameEventsList.GetGameEventData(EventType, true);
			// CurrentRace is zero-based, so race 2 of 5 stages reads "Stage: 3/5".
			var stageNr = LocalizationExtensions.Localize("labelStage") + ": " + (eventModel.CurrentRace + 1) + "/" + eventModel.TotalStages;
			Tile.SetInfoLine (0, distanceSprite, null);
			Tile.SetInfoLine (1, null, stageNr);

            var awards = eventModel.SelectedOpponent != null ? eventModel.SelectedOpponent.Awards : null;
            if (awards != null && awards.RewardConsumables != null && awards.RewardConsumables.Count > 0)
            {
                // Exactly eight reward consumables use the big group sprite; any other count shows
                // the first entry's icon.
                distanceSprite = awards.RewardConsumables.Count == 8 ? SpriteManager.GetConsumableGroupBig() : SpriteManager.GetConsumableIcon(awards.RewardConsumables.First().Key);
                Tile.ShowConsumable(distanceSprite);
            }
        }
		else
		{
			Tile.SetInfoLine (1, null, null);
		}
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_DAILY_NEW;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingDriversBattleController>();
	}
	protected override void InitTimer()
	{
		if (GameEvent.IsRaceable)
		{
			return;
		}
		// With no next activation time the timer targets now, so it ends at once and reloads
		// events.
		int timestamp = GameEvent.NextActivationTime.HasValue ? DateUtils.ToUnixTimestamp(GameEvent.NextActivationTime.Value) : Settings.CurrentServerTimestamp;
		SetupTimer (0, timestamp, null, ReloadEvents);
	}
}
