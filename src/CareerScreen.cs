/*
 * Career screen controller that builds one tile per career stage on show, and after a race can
 * reopen straight into the race list of the stage just played. Clicking a stage clones its tile as
 * a header, folds the stage list through CareerScreenSkeleton, then fills the race list.
 * FillRaceList returns an AnimationControls whose set tiles tell the skeleton whether to play
 * race-complete, stage-complete or no tile animation. Stage data comes from GetStageInfo, which
 * mixes the profile's career state with a session snapshot of the previous stage. Closing resets
 * the session's car series indices to -1.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CareerScreen : ScreenController
{
    [Inject]
    UIAssetManager assetManager;
    [Inject]
    RewardsManager rewardsManager;
    [Inject]
    CareerManager careerManager;

    CareerScreenSkeleton screenSkeleton;
    CareerStageTile[] stageTiles;

    bool startFromRaceList;

    protected override void Awake()
    {
        base.Awake();
        screenSkeleton = assetManager.InstantiatePrefab<CareerScreenSkeleton>("Career/Screen-CareerSkeleton", transform, "Career");
        screenSkeleton.RaceHeaderTxt.text = "CAREER".Localize();
    }

    public override void OnBackPressed()
    {
        // While the race list is open, or an after-race override is registered, the skeleton
        // handles back and the screen stays open. Only otherwise is the career cache invalidated
        // and the screen closed.
        if (screenSkeleton.OverrideBackButton())
        {
            return;
        }
        settings.Profile.Session.InvalidateCareerCache();
        base.OnBackPressed();
    }

    public void InitAfterRace(Action overrideBackButton)
    {
        // Makes AnimateShow open on the previous stage's race list instead of the stage list. The
        // override runs on back only when no race list header is present.
        startFromRaceList = true;
        screenSkeleton.RegisterBackButtonAction(overrideBackButton);
    }

    protected override void SampleStart()
    {
        screenSkeleton.SampleHide();
    }

    protected override void AnimateShow(Action callback)
    {
        screenSkeleton.AnimateShow(() =>
        {
            // The loader runs inside the skeleton's show sequence and returns null unless the
            // screen was opened after a race. A null result makes the skeleton skip race tile
            // animation.
            CareerRaceTileSkeleton.AnimationControls raceListAnimation = null;
            LoadStageTiles();
            if (startFromRaceList)
            {
                raceListAnimation = StartFromRaceList();
            }
            return raceListAnimation;
        }, callback);
    }

    protected override void AnimateHide(Action callback)
    {
        screenSkeleton.AnimateHide(callback);
    }

    protected override void OnClose()
    {
        base.OnClose();
        settings.Profile.Session.CurrentCarSeriesSetIndex = -1;
        settings.Profile.Session.CurrentCarSeriesStageIndex = -1;
    }

    /// <summary>
    /// Maps a stage index to its data. Stages before the one just behind the current stage are
    /// completed and give null. The previous stage gives the session's snapshot, or null (shown as
    /// completed) when there is none, the current stage gives CurrentStage, and later stages read
    /// UncompletedStages.
    /// </summary>
    CareerStageInfo GetStageInfo(int stageIndex)
    {
        if (stageIndex < settings.Profile.Career.CurrentStageNr - 1)
        {
            return null;
        }
        if (stageIndex == settings.Profile.Career.CurrentStageNr - 1)
        {
            return settings.Profile.Session.CareerPrevStage;
        }
        if (stageIndex == settings.Profile.Career.CurrentStageNr)
        {
            return settings.Profile.Career.CurrentStage;
        }
        // Uncompleted stages start right after the current one: with CurrentStageNr 3, stage 4
        // reads UncompletedStages[0] and stage 6 reads UncompletedStages[2].
        int uncompletedIndex = stageIndex - settings.Profile.Career.CurrentStageNr - 1;
        return settings.Profile.Career.UncompletedStages[uncompletedIndex];
    }

    void LoadStageTiles()
    {
        CareerStageTile currentStageTile = null;

        // If CurrentStageNr is not below StagesCount, no tile matches, so the list snaps to its
        // start instead of centring on a tile.
        stageTiles = new CareerStageTile[settings.Profile.Career.StagesCount];
        for (int i = 0; i < settings.Profile.Career.StagesCount; i++)
        {
            var stageTile = assetManager.InstantiatePrefab<CareerStageTile>("Career/Element-Career-StageTile", screenSkeleton.StageList.ContentRoot, $"{i}");
            stageTile.Init(i);
            stageTile.OnClicked += OnStageClicked;

            if (i == settings.Profile.Career.CurrentStageNr)
            {
                currentStageTile = stageTile;
            }
            stageTiles[i] = stageTile;
        }

        screenSkeleton.StageList.Align();
        if (currentStageTile != null)
        {
            screenSkeleton.StageList.SnapCenter(currentStageTile.Rect);
        }
        else
        {
            screenSkeleton.StageList.SnapToMinBound(screenSkeleton.StageList.ContentRoot);
        }
    }

    void OnStageClicked(CareerStageTile tile)
    {
        // A second tile for the same stage serves as the race list header. The clicked tile stays
        // in the list; the skeleton hides it while the race list is open and shows it again when
        // the list folds back.
        var clonedStageTile = assetManager.InstantiatePrefab<CareerStageTile>("Career/Element-Career-StageTile", screenSkeleton.StageList.ContentRoot, $"{tile.StageIndex}-RaceHeader");
        clonedStageTile.Init(tile.StageIndex);
        clonedStageTile.InitRewards(GetStageInfo(tile.StageIndex), tile.StageIndex);

        // The race list is filled only after the fold animation ends, and its AnimationControls go
        // straight to OpenRaceList.
        screenSkeleton.FoldStageList(clonedStageTile.TileSkeleton, tile.TileSkeleton,
            () =>
            {
                var raceListAnimation = FillRaceList(tile.StageIndex);
                screenSkeleton.OpenRaceList(raceListAnimation);
            });
    }

    CareerRaceTileSkeleton.AnimationControls StartFromRaceList()
    {
        CareerStageTile prevStageTile = null;
        // Finds the tile of the stage played last. If no tile has that index, it returns null and
        // the screen stays on the stage list.
        var stageIndex = settings.Profile.Session.CareerPrevStageIndex;
        foreach (var stage in stageTiles)
        {
            if (stage.StageIndex == stageIndex)
            {
                prevStageTile = stage;
            }
        }

        if(prevStageTile == null)
        {
            return null;
        }

        // Centring comes before the header is built because the skeleton reads this tile's world
        // position to set the header's move path and move time.
        screenSkeleton.StageList.SnapCenter(prevStageTile.Rect);

        var clonedStageTile = assetManager.InstantiatePrefab<CareerStageTile>("Career/Element-Career-StageTile", screenSkeleton.StageList.ContentRoot, $"{prevStageTile.StageIndex}-RaceHeader");
        clonedStageTile.Init(prevStageTile.StageIndex);
        clonedStageTile.InitRewards(GetStageInfo(prevStageTile.StageIndex), prevStageTile.StageIndex);

        // Unlike OnStageClicked, the skeleton samples the folded end state at once instead of
        // animating it.
        screenSkeleton.StartFromRaceList(clonedStageTile.TileSkeleton, prevStageTile.TileSkeleton);

        return FillRaceList(stageIndex);
    }

    CareerRaceTileSkeleton.AnimationControls FillRaceList(int stageIndex)
    {
        var raceListAnimation = new CareerRaceTileSkeleton.AnimationControls();

        // Completed stages have no data, so their race list stays empty and the returned
        // AnimationControls has neither tile set.
        var stageInfo = GetStageInfo(stageIndex);
        if (stageInfo == null)
        {
            return raceListAnimation;
        }


        // -1 means no race is current. For the current stage the value is CurrentRaceNr. When the
        // session snapshot belongs to a stage other than the current one, the snapshot's race
        // count is used instead, whichever stage is being filled; for example, 8 races give 8, one
        // past the last tile.
        int currentRaceIndex = -1;
        if (stageIndex == settings.Profile.Career.CurrentStageNr)
        {
            currentRaceIndex = settings.Profile.Career.CurrentRaceNr;
        }
        if(settings.Profile.Session.CareerPrevStageIndex != settings.Profile.Career.CurrentStageNr && settings.Profile.Session.CareerPrevStage != null)
        {
            currentRaceIndex = settings.Profile.Session.CareerPrevStage.Races.Count;
        }

        for (int i = 0; i < stageInfo.Races.Count; i++)
        {
            var raceInfo = stageInfo.Races[i];
            var tile = assetManager.InstantiatePrefab<CareerRaceTile>(
                "Career/Element-Career-RaceTile", screenSkeleton.RaceList.ContentRoot, $"{stageIndex}-{i}");
            tile.Init(stageInfo, stageIndex, raceInfo, i, currentRaceIndex);
           
            // When currentRaceIndex equals the race count, no tile matches, so NextSelected stays
            // null.
            if(currentRaceIndex == i)
            {
                raceListAnimation.NextSelected = tile.TileSkeleton;
            }

            // After a completed race, the tile before the current race becomes PrevSelected. With
            // CurrentRaceNr 4, tile 3 plays its complete animation and tile 4 is then highlighted.
            if (settings.Profile.Session.CareerRaceCompleted &&  currentRaceIndex - 1 == i)
            {
                raceListAnimation.PrevSelected = tile.TileSkeleton;
            }

            // With the previous stage's snapshot in place, its last race tile is PrevSelected;
            // with NextSelected left null, this picks the stage-complete animation.
            if(settings.Profile.Session.CareerPrevStageIndex != settings.Profile.Career.CurrentStageNr
                && settings.Profile.Session.CareerPrevStage != null
                && i == settings.Profile.Session.CareerPrevStage.Races.Count-1)
            {
                raceListAnimation.PrevSelected = tile.TileSkeleton;
            }

            // A separator follows every fifth race tile, that is after tiles 4, 9, 14 and so on.
            if ((i + 1) % 5 == 0)
            {
                assetManager.InstantiatePrefab<RectTransform>(screenSkeleton.RaceTileSeparator, screenSkeleton.RaceList.ContentRoot);
            }
        }
        screenSkeleton.RaceList.Align();

        InitWarningFooter(stageIndex);
        // The cache is invalidated only after every session value above has been read.
        settings.Profile.Session.InvalidateCareerCache();
        return raceListAnimation;
    }

    void InitWarningFooter(int stageIndex)
    {
        // The stage index is cast straight to CarClassLevel, so stage N maps to class level N.
        // Stages beyond the current one get the license warning; otherwise a car warning appears
        // if the current car's class level differs. A config flag turns off both warnings.
        var stageClassLevel = (CarClassLevel)stageIndex;
        var tiers = stageClassLevel.ToClassTierKeysList();
        if (settings.Profile.Career.CurrentStageNr < stageIndex && !settings.Config.SkipCarClassTierCheckInCareer())
        {
            var footer = assetManager.InstantiatePrefab<ClassRestrictionFooter>(
                "Career/Element-Career-RaceFooter", screenSkeleton.FooterRoot, "LicenseWarning");
            footer.InitNoLicenseMessages(tiers);
        }
        else if (settings.Profile.PlayerCars.CurrentCar.CarClassLevel != stageClassLevel && !settings.Config.SkipCarClassTierCheckInCareer())
        {
            var footer = assetManager.InstantiatePrefab<ClassRestrictionFooter>(
                "Career/Element-Career-RaceFooter", screenSkeleton.FooterRoot, "CurrentCarWarning");
            footer.InitSuitableClasses(tiers);
        }
    }
}
