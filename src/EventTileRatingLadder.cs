/*
 * Shows the rating ladder tile, active only when the profile has a rating ladder with an opponents
 * list. The info lines are cleared and, when the ladder's award has consumables set, a consumable
 * sprite is shown.
 */
using System.Linq;
using EVTELIX;

public class EventTileRatingLadder : EventTile
{
    protected override void SetInfoLines()
    {
        Profile profile = Settings.Profile;
	    if (profile.RatingLadder == null || profile.RatingLadder.Opponents == null)
	    {
	        // Without ladder data the info lines are left unchanged.
	        return;   
	    }

        Tile.SetInfoLine(0, null, null);
        Tile.SetInfoLine(1, null, null);
	    var award = profile.RatingLadder.Award;
	    if (!award.__isset.consumables || award.Consumables.Count <= 0)
	    {
	        return;
	    }
	    // Eight consumables use the "Consumable-All" sprite; otherwise the name is "Consumable-"
	    // plus the first consumable with a positive amount.
	    string spriteName = award.Consumables.Count == 8
	        ? "Consumable-All"
	        : "Consumable-" + award.Consumables.First(c => c.Amount > 0).Consumable;
        Tile.ShowConsumable(UiAssetManager.LoadSpriteFromAtlas(spriteName));
	}
	public override void UpdateTile()
	{
	    DependencyInjector.Inject(this);
	    if (Settings.Profile.RatingLadder == null || Settings.Profile.RatingLadder.Opponents == null)
	    {
	        InitLocked();
	    }
        else { InitActive(); }
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_RATING;
	}
	protected override void OnEnabledTileClick()
	{
        UiManager.Open<EventBriefingRatingLadderController>();
	}
}
