/*
 * Shows the rumble tile, active whenever the injected rumble manager reports an active event, with
 * both info lines cleared. Its name is the localized event type and its background comes from that
 * type; clicking opens the rumble screen.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class EventTileRumble : EventTile
{
    [Inject]
    private RumbleEventManager rumbleManager;

	protected override void SetInfoLines()
	{
		Tile.SetInfoLine(0, null, null);
		Tile.SetInfoLine(1, null, null);
	}

	public override void UpdateTile()
	{
	    // Injection must run before rumbleManager is used below.
	    DependencyInjector.Inject(this);
	    if (rumbleManager.IsActive())
	    {
	        InitActive();
	    }
	    else
	    {
	        InitLocked();
	    }
	}

	protected override void SetBackgroundAndName()
	{
		Tile.SetBackground(GetBackgroundSprite(EventType));
		Tile.SetTileName(LocalizationExtensions.Localize(EventType.ToString()));
	}
    
	protected override EVTELIX.Network.Thrift.Model.UnlockableContent CareerTickerUnlockableContent()
	{
		return EVTELIX.Network.Thrift.Model.UnlockableContent.EVENT_GROUP_RUMBLE;
	}
	protected override void OnEnabledTileClick()
	{
		UiManager.Open<RandomRumbleScreen>();
	}
}
