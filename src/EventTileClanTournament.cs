/*
 * Shows the clan tournament tile. While the event is raceable it stops the tile's timers and shows
 * distance, stage and, when the selected opponent's awards carry consumables, a consumable icon.
 * Otherwise it clears the second line and counts down to the next activation, reloading events
 * when the timer ends. The event model is prepared only for a non-fake event whose race-prepare
 * response is no longer valid.
 */
using System.Linq;

public class EventTileClanTournament : EventModelTile
{
	protected override bool ShouldPrepareEventModel
	{
		get
		{
		    return !GameEventModel.IsFake && !GameEvent.IsRacePrepareResponseValid();
		}
	}
	protected override void SetInfoLines()
	{
		if (GameEvent.IsRaceable)
		{
            // Timers are stopped so a countdown started while the event was not raceable no longer
            // runs.
            Tile.StopTimers();

            var distanceSprite = UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName());
			var stageNr = string.Format("{0} {1}", LocalizationExtensions.Localize("labelStage"), GameEvent.RaceCountString);

			Tile.SetInfoLine (0, distanceSprite, null);
			Tile.SetInfoLine (1, null, stageNr);

            var model = GameEventManager.GameEventsList.GetGameEventData(EventType, true);
            var awards = model.SelectedOpponent != null ? model.SelectedOpponent.Awards : null;
		    if (awards != null && awards.RewardConsumables != null && awards.RewardConsumables.Count > 0)
		    {
                // Exactly eight reward consumables use the big group sprite; any other count shows
                // the icon of the first entry.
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
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_DAILY;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingClanTournamentController>();
	}
	protected override void InitTimer()
	{
		if (!GameEvent.IsRaceable)
		{
			// With no next activation time the target is -1, and the "soon" label is passed to the
			// timer.
			SetupTimer (0, GameEvent.NextActivationTime.HasValue ? DateUtils.ToUnixTimestamp(GameEvent.NextActivationTime.Value) : -1, LocalizationExtensions.Localize("labelWEsoon"), ReloadEvents);
		}
	}
}
