/*
 * Lobby tile for the underground challenge event. Preparation is requested only while the event is
 * unfinished and its race prepare response is invalid. SetInfoLines then shows a finished label,
 * or races and tries left once the event has started. A reward consumable icon is added whenever
 * the awards list any consumables.
 */
using EVTELIX.Network.Thrift.Model;
using System.Linq;
using UnityEngine;

public class EventTileUndergroundChallenge : EventModelTile
{
    protected override bool ShouldPrepareEventModel
    {
        get
        {
            if (GameEventModel.IsCompleted)
                return false;

            return !GameEvent.IsRacePrepareResponseValid();
        }
    }

    protected override void SetInfoLines()
    {
        if (GameEventModel.IsCompleted)
        {
            Tile.SetInfoLine(0, null, "labelUnChallRaceFinish".Localize());
            Tile.SetInfoLine(1, null, null);
        }
        else if (GameEventModel.IsStarted)
        {
            var image = UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName());
            Tile.SetInfoLine(0, image, GameEventModel.NumRacesLeft);

            image = UiAssetManager.LoadSpriteFromAtlas("UC-Ticket");
            Tile.SetInfoLine(1, image, GameEventModel.NumTriesLeft);
        }
        else
        {
            Tile.SetInfoLine(1, null, null);
        }

        // The cast assumes the model is a GameUCEventModel and throws otherwise.
        var ucModel = (GameUCEventModel)GameEventModel;
        if (ucModel.AwardsData.RewardConsumables != null && ucModel.AwardsData.RewardConsumables.Count > 0)
        {
            // Exactly eight reward consumables select the grouped big icon; any other non-zero
            // count shows the icon of the first entry's key.
            var icon = ucModel.AwardsData.RewardConsumables.Count == 8
                ? SpriteManager.GetConsumableGroupBig()
                : SpriteManager.GetConsumableIcon(ucModel.AwardsData.RewardConsumables.First().Key);

            Tile.ShowConsumable(icon);
        }
    }

	protected override UnlockableContent CareerTickerUnlockableContent()
	{
		return UnlockableContent.EVENT_GROUP_UNDERGROUND_REACTION;
	}

    protected override void OnEnabledTileClick()
    {
        UiManager.Open<EventBriefingUndergroundChallengeController>();
    }
}
