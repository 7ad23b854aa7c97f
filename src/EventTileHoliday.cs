/*
 * Shows the holiday event tile, looking up the event for this tile's type among the current car's
 * events. The tile is locked when no event is found or when Race equals RaceCount. While a race
 * cooldown is still running, the timer counts down to its end and then runs InitTimer again.
 * Otherwise it counts down to the next activation and reloads events.
 */
using System;

public class EventTileHoliday : EventTile
{
	public override void UpdateTile()
	{
	    DependencyInjector.Inject(this);
		GameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
		if (GameEvent == null || GameEvent.Race == GameEvent.RaceCount)
		{
			InitLocked();
		}
		else
		{
			InitActive();
		}
	}
	protected override void SetInfoLines()
	{
		var distanceSprite = UiAssetManager.LoadSpriteFromAtlas(GameEvent.Distance.GetSpriteName());
		// Race is zero-based: Race 1 with RaceCount 3 reads "2/3".
		var stageNr = (GameEvent.Race + 1) + "/" + GameEvent.RaceCount;
		Tile.SetInfoLine(0,distanceSprite,stageNr);
	}
	protected override void SetLockedInfoLines()
	{
		base.SetLockedInfoLines();
		// When this content is already unlocked, the locked tile shows the "competition finished"
		// label.
		if(Settings.Profile.Locks.IsUnlocked(CareerTickerUnlockableContent())) {
			Tile.SetInfoLine(0, null, LocalizationExtensions.Localize("labelWECompFinished"));
		}
	}
	protected override void InitTimer()
	{
	    DateTime activationTime = GameEvent.NextActivationTime ?? Settings.CurrentServerTime;
	    if (GameEvent.RaceCooldownExpire.HasValue && GameEvent.RaceCooldownExpire.Value > Settings.CurrentServerTime)
        {
            // Passing InitTimer as the callback makes the timer choose again when the cooldown
            // ends, which moves it on to the activation countdown.
            SetupTimer(1, DateUtils.ToUnixTimestamp(GameEvent.RaceCooldownExpire.Value), null, InitTimer);
        }
        else
        {
            SetupTimer(1, DateUtils.ToUnixTimestamp(activationTime), null, ReloadEvents);
        }
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_HOLIDAY;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingHolidayController>();
	}
}
