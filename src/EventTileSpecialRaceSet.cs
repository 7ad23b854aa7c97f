/*
 * Shows the special race set tile from the event model looked up for this tile's type. It shows
 * the distance, a one-based stage count, and a consumable icon when the selected opponent's awards
 * carry consumables. The model is prepared again once the event's race-prepare response is no
 * longer valid.
 */
using System.Linq;
using EVTELIX;

public class EventTileSpecialRaceSet : EventModelTile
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
        GameEventModel eventModel = GameEventManager.GameEventsList.GetGameEventData(EventType, true);
		var distanceSprite = UiAssetManager.LoadSpriteFromAtlas(eventModel.Distance.GetSpriteName());
		// CurrentRace is zero-based, so race 0 of 4 stages reads "Stage: 1/4".
		var stageNr = LocalizationExtensions.Localize("labelStage") + ": " + (eventModel.CurrentRace + 1) + "/" + eventModel.TotalStages;

		Tile.SetInfoLine (0, distanceSprite, null);
		Tile.SetInfoLine (1, null, stageNr);

        var awards = eventModel.SelectedOpponent != null ? eventModel.SelectedOpponent.Awards : null;
        if (awards != null && awards.RewardConsumables != null && awards.RewardConsumables.Count > 0)
        {
            // Exactly eight reward consumables use the big group sprite; any other count shows the
            // first entry's icon.
            distanceSprite = awards.RewardConsumables.Count == 8 ? SpriteManager.GetConsumableGroupBig() : SpriteManager.GetConsumableIcon(awards.RewardConsumables.First().Key);
            Tile.ShowConsumable(distanceSprite);
        }
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_SPECIAL;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingSpecialRaceSetController>();
	}
}
