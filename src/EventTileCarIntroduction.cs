/*
 * Drives the lobby tile for the car introduction event. It fills two info lines: the player's
 * rank, and the time until the event's next activation. It starts a countdown to that same time
 * that reloads events when it runs out, and opens the car introduction briefing on click. After
 * every base update it refreshes the name and background, picking a background for the event's car
 * and falling back to a generic sprite.
 */
using System;
using UnityEngine;

public class EventTileCarIntroduction : EventTile
{
	private Sprite timerSprite;
	protected override void SetInfoLines()
	{
	    timerSprite = UiAssetManager.LoadSpriteFromAtlas ("Timer", "Main");
        Sprite infoSprite = UiAssetManager.LoadSpriteFromAtlas ("Ranking", "Main");
        // A rank of zero or below shows the localized "not available" label instead of a number.
        Tile.SetInfoLine (0, infoSprite, GameEvent.CarIntroInfo.Rank <= 0 ? 
			LocalizationExtensions.Localize ("labelNA") 
			: GameEvent.CarIntroInfo.Rank.ToString ());
        // With no next activation time both arguments are the current server time, so the time
        // left is zero.
        Tile.SetInfoLine(1, timerSprite, DateUtils.LocalizedTimeLeft(GameEvent.NextActivationTime ?? Settings.CurrentServerTime, Settings.CurrentServerTime));
	}
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_CAR_INTRO;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<EventBriefingCarIntroductionController>();
	}
	protected override void InitTimer()
	{
		DateTime? date = GameEvent.NextActivationTime;
		// Falls back to the current server time, so a missing activation time makes the timer end
		// at once and reload events.
		DateTime activationTime = (date == null ? Settings.CurrentServerTime : date.Value);
		SetupTimer(1, DateUtils.ToUnixTimestamp(activationTime), null, ReloadEvents);
	}

    public override void UpdateTile()
    {
        base.UpdateTile();

        SetBackgroundAndName();
    }

    protected override void SetBackgroundAndName()
    {
        Tile.SetTileName(GameEvent != null
                ? GameEvent.Name
                : LocalizationExtensions.Localize(EventType.ToString()));

        Tile.SetBackground(GetBackgroundSprite(EventType));
    }

    protected override Sprite GetBackgroundSprite(EVTELIX.Network.Thrift.Model.EventType type)
    {
        var spriteName = GetBackgroundSpriteName(type);
        var sprite = UiAssetManager.LoadSprite(spriteName);
        if (sprite == null)
        {
            // The fallback keeps the tile's size: a name containing "_Big" gets the big generic
            // sprite, any other name gets the normal one.
            sprite = UiAssetManager.LoadSprite(spriteName.Contains("_Big") ? "EventTiles/CarIntroduction_big" : "EventTiles/CarIntroduction");
        }
        return sprite;
    }

    protected override string GetBackgroundSpriteName(EVTELIX.Network.Thrift.Model.EventType type)
    {
        var name = base.GetBackgroundSpriteName(type);
        if (GameEvent != null)
        {
            int? carId = GameEvent.GetCarIntroCarId();
            // Appends a dash and the event car's additional asset name, or that of the current
            // car's stock car when the event names no car.
            name += "-" + (carId.HasValue ? Settings.Cars[carId.Value] : Settings.Profile.PlayerCars.CurrentCar.StockCar) .AdditionalAssetName;
        }

        return name;
    }
}
