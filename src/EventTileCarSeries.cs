/*
 * Shows the car series tile, which is active only when the profile's car series data has both its
 * set collection and its sets list filled in, and locked otherwise. Clicking selects the set at
 * the tile's index and opens the car series screen. A set with the Overdrive theme, while that
 * content is still locked, first shows a popup whose action unlocks it and opens a URL. When the
 * app resumes after that unlock, a ticker announces it once and a flag stops it from repeating.
 */
using System;
using EVTELIX;
using UnityEngine;
using Object = UnityEngine.Object;

public class EventTileCarSeries : EventTile
{
	protected override void SetInfoLines()
	{
		Tile.SetInfoLine(0, null, null);
	}

	public override void UpdateTile()
	{
        // Injection runs before the settings are read below.
        DependencyInjector.Inject(this);

		if (!Settings.Profile.CarSeriesData.__isset.carSeriesSets || !Settings.Profile.CarSeriesData.CarSeriesSets.__isset.sets)
		{
			InitLocked();
		}
		else
		{
			InitActive();
		}
	}

	protected override void OnEnabledTileClick()
	{
		// Validation also checks the index against the sets list, so an out-of-range index returns
		// before any lookup.
		if (!Validation())
		{
			return;
		}
		// The chosen index is stored in the profile before either screen opens.
		Settings.Profile.CarSeriesData.CurrentSet = CurrentIndex;
	    if (!Settings.Profile.CrossSessionData.OverdriveUnlocked && Settings.Profile.CarSeriesData.CarSeriesSets.Sets[CurrentIndex].__isset.uiTheme && Settings.Profile.CarSeriesData.CarSeriesSets.Sets[CurrentIndex].UiTheme == EVTELIX.Network.Thrift.Model.CarSeriesSetUITheme.OVERDRIVE)
	    {
	        var config = new EventsPopupConfig
	        {
	            PlainText = LocalizationExtensions.Localize("labelOverdriveUnlockMessage"),
	            Title = LocalizationExtensions.Localize("labelOverdriveUnlockHeader"),
	            CancelButtonText = LocalizationExtensions.Localize("closeBtn"),
	            ActionButtonText = LocalizationExtensions.Localize("labelOverdriveUnlockButton"),
                Background = "EventTiles/CarSeries/Tile_Icon_2_Big"
	        };

	        UiManager.Open<GameEventsPopupScreen>()
	            .Init(config, () =>
	            {
	                // The unlock flag is set only inside the action callback, so closing the popup
	                // leaves the content locked and the popup shows again on the next click.
	                Settings.Profile.CrossSessionData.OverdriveUnlocked = true;
	                Application.OpenURL("https://www.facebook.com/Overdrive.DerFilm/");
                });    
        }
	    else
	    {
            UiManager.Open<CarSeriesScreen>();
        }
	}

	protected override void SetBackgroundAndName()
	{
		if (!Validation ())
		{
			return;
		}

		var set = Settings.Profile.CarSeriesData.CarSeriesSets.Sets[CurrentIndex];
		Tile.SetTileName (set.LocalizedName.ParseServerLocalization ());
		// Without a resource id the first tile icon is used; big tiles then add "_Big" to the
		// path.
		string assetName = "EventTiles/CarSeries/" + (set.__isset.resourceId ? set.ResourceId : EVTELIX.Network.Thrift.Model.ClientResource.TILE_ICON_1);
		if (Tile.TileType == LobbyTile.LobbyTileType.Big)
		{
			assetName += "_Big";
		}

		Sprite background = UiAssetManager.LoadSprite (assetName);

		// If the sprite fails to load, the previous background stays.
		if (background != null)
		{
			Tile.SetBackground (background);
		}

	}

    private bool Validation()
    {
        return Settings.Profile.CarSeriesData.__isset.carSeriesSets &&
               Settings.Profile.CarSeriesData.CarSeriesSets.__isset.sets &&
               Settings.Profile.CarSeriesData.CarSeriesSets.Sets.Count > CurrentIndex;
    }

    /// <summary>
    /// Unity calls this on pause and resume; only a resume after the unlock, and before the ticker
    /// flag is set, shows the message.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause || !Settings.Profile.CrossSessionData.OverdriveUnlocked || Settings.Profile.CrossSessionData.OverdriveUnlockedTickerShown)
            return;

        TickersManager.ShowMessage("labelOverdriveUnlockedTiker");
        Settings.Profile.CrossSessionData.OverdriveUnlockedTickerShown = true;
    }
}
