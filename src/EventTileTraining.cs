/*
 * Lobby tile for the training event: it never asks for event-model preparation, shows a distance
 * icon on the first info line when an event exists, and opens the training briefing when clicked.
 */
using EVTELIX.Network.Thrift.Model;

public class EventTileTraining : EventModelTile
{
    protected override bool ShouldPrepareEventModel
    {
        get
        {
            return false;
        }
    }

    protected override void SetInfoLines()
    {
        Tile.SetInfoLine(0, GameEvent != null ? UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName()) : null, null);
		Tile.SetInfoLine(1, null, null);
    }

	protected override UnlockableContent CareerTickerUnlockableContent()
	{
		return UnlockableContent.EVENT_GROUP_TRAINING;
	}

    protected override void OnEnabledTileClick()
    {
        UiManager.Open<EventBriefingTrainingController>();
    }
}
