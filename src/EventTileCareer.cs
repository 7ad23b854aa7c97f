/*
 * Shows the career tile. It is treated as finished and locked when the stage count is unset or the
 * current stage number has reached it, and is active otherwise. A finished tile is shown unlocked
 * with a "finished" name and background. An active tile shows the next race's distance and a
 * stage-race label, and on the very first race repeats a "new" animation every four seconds while
 * visible.
 */
using System;
using UnityEngine;

public class EventTileCareer : EventTile
{
    public override void UpdateTile()
    {
        DependencyInjector.Inject(this);

        if (!Settings.Profile.Career.__isset.stagesCount || Settings.Profile.Career.StagesCount <= Settings.Profile.Career.CurrentStageNr)
        {
            InitLocked();
        }
        else
        {
            InitActive();
        }
    }

    protected override void InitLocked()
    {
        base.InitLocked();
        // Base locking marks the tile locked; this clears it again so the finished tile is not
        // shown as locked.
        Tile.IsLocked = false;

        SetFinishedBg();
    }

    private void SetFinishedBg()
    {
        Tile.SetTileName(LocalizationExtensions.Localize("labelCareerTileFinished"));
        string postfix = String.Empty;

        // ExtraBig tiles use the same big background as Big ones.
        if(Tile.TileType == LobbyTile.LobbyTileType.Big || Tile.TileType == LobbyTile.LobbyTileType.ExtraBig)
        {
            postfix += "_Big";
        }

        Sprite bg = UiAssetManager.LoadSprite("EventTiles/CareerFinished" + postfix);

        Tile.SetBackground(bg);
    }

    protected override void SetInfoLines()
    {
        var nextRace = Settings.Profile.Career.CurrentStage.Races[Settings.Profile.Career.CurrentRaceNr].Opponent;
        Sprite distanceSprite = UiAssetManager.LoadSpriteFromAtlas(nextRace.Distance.GetSpriteName());
        Tile.SetInfoLine(0, distanceSprite, string.Empty);
        // Stage and race numbers are zero-based, so stage 0, race 2 reads "Stage 1-3".
        string result = LocalizationExtensions.Localize("labelStage") + " " + (Settings.Profile.Career.CurrentStageNr + 1) + "-" + (Settings.Profile.Career.CurrentRaceNr + 1);
        Tile.SetInfoLine(1, null, result);

        // The IsInvoking check keeps repeated calls from stacking extra repeating invokes.
        if (Settings.Profile.Career.CurrentStageNr == 0 && Settings.Profile.Career.CurrentRaceNr == 0 && !IsInvoking("AnimateNew"))
        {
            InvokeRepeating("AnimateNew", 4, 4);
        }
    }

    protected override void OnEnabledTileClick()
    {
        UiManager.Open<CareerScreen>();
    }

    private void AnimateNew()
    {
        if (gameObject.activeInHierarchy)
        {
            Tile.PlayNewAnimation();
        }
    }
}
