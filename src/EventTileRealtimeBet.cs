/*
 * Shows the realtime bet tile with the current distance, the number of racers online and an award
 * consumable icon. The realtime bet model is cast from the event model and cached in a field;
 * UpdateTileWithModel and the reload callback replace that cache. The model is prepared again when
 * it has no distances or the next distance time has been reached. Each frame, Update checks the
 * same time and reloads events once it has passed.
 */
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class EventTileRealtimeBet : EventModelTile
{
    private GameRealtimeBetEventModel model;
    private GameRealtimeBetEventModel RealtimeBetEventModel
    {
        // Casts and caches on first access; later reads return the cached model until it is
        // replaced.
        get { return model ?? (model = (GameRealtimeBetEventModel)GameEventModel); }
    }
    protected override bool ShouldPrepareEventModel
    {
        get { return RealtimeBetEventModel.Distances == null || Settings.CurrentServerTimestamp >= RealtimeBetEventModel.NextDistanceTime; }
    }
	protected override void SetInfoLines()
	{
        Sprite distanceSprite = UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName());
		Tile.SetInfoLine(0, distanceSprite, string.Empty);
        distanceSprite = UiAssetManager.LoadSpriteFromAtlas("Profile");
        Tile.SetInfoLine(1, distanceSprite, RealtimeBetEventModel.RacersOnline.ToString());

	    if (RealtimeBetEventModel.AwardsData == null || RealtimeBetEventModel.AwardsData.RewardConsumables == null || RealtimeBetEventModel.AwardsData.RewardConsumables.Count <= 0)
	    {
	        return;
	    }

	    if (RealtimeBetEventModel.AwardsData.RewardConsumables.Count == 8)
	    {
	        distanceSprite = SpriteManager.GetConsumableGroupBig();
	    }
	    else
	    {
	        // Uses the first consumable with a positive value; a count of exactly eight uses the
	        // group sprite instead.
	        var consumable = RealtimeBetEventModel.AwardsData.RewardConsumables.First(p => p.Value > 0).Key;
	        distanceSprite = SpriteManager.GetConsumableIcon(consumable);
        }
	    Tile.ShowConsumable(distanceSprite);
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_REALTIME;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<RTMSelectScreen>();
	}

    private void Update()
    {
        // A NextDistanceTime of zero or less turns off this per-frame reload.
        if (RealtimeBetEventModel != null && RealtimeBetEventModel.NextDistanceTime > 0 && RealtimeBetEventModel.NextDistanceTime <= Settings.CurrentServerTimestamp)
        {
            ReloadEvents(() =>
            {
                model = (GameRealtimeBetEventModel)GameEventModel;
            });
            
        }
    }

    protected override void UpdateTileWithModel()
    {
	    // Returns early when ObjectExtensions.IsNull reports this tile as null, so nothing is
	    // drawn on it.
	    if (ObjectExtensions.IsNull(this))
	    {
	        return;
	    }
        model = (GameRealtimeBetEventModel)GameEventModel;
        // A missing or locked model locks the tile.
        if (model == null || model.IsLocked)
        {
            InitLocked();
        }
        else
        {
            InitActive();
        }
    }
}
