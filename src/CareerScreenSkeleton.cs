/*
 * Drives the career screen's animations: fading the screen in and out, folding the stage list into
 * a race-list header and back, and playing race tile animations after a race. The tile moved into
 * the header is held in raceListHeader and the list tile it replaced in originalTile.
 * InitAnimatedTile sets both, and it must run before the race list is opened or hidden. Most steps
 * are chained callbacks around Planimator and AutoPosition animations, with UI input locked for
 * each sequence and released at its end. A finished stage ends with the OnStageCompleteAnimated
 * event.
 */
using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

public class CareerScreenSkeleton : MonoBehaviour
{
    [Inject]
    UIManager uiManager;

    [SerializeField, Header("show-hide")]
    AutoAlphaCanvas screenShowAnimation;
    [SerializeField]
    AutoAlphaCanvas contentShowAnimation;

    [SerializeField, Header("Stage list")]
    public SnapList StageList;
    [SerializeField]
    Planimator stageListPlanimator;

    [Header("Race List")]
    [SerializeField, Header("Header")]
    AutoPosition placeholderMove;
    [SerializeField]
    public RectTransform StagePlaceholderTargetPos;
    [SerializeField]
    float wholeScreenMoveTime;
    [SerializeField]
    public SnapList RaceList;
    [SerializeField]
    Planimator raceListPlanimator;
    [SerializeField]
    public RectTransform RaceTileSeparator;
    [SerializeField]
    public RectTransform FooterRoot;
    [SerializeField]
    public Text RaceHeaderTxt;

    [Serializable]
    public class StageEndParams
    {
        /// <summary>
        /// Waits used in order by the stage-complete sequence: before the last race tile's complete
        /// animation, before the race list hides, and before the header hides its rewards.
        /// </summary>
        public float DelayBeforeRaceComplete = 0.3f;
        public float DelayBeforeListHide = 0.2f;
        public float DelayBeforeStageEnd = 0.3f;
    }
    [SerializeField]
    StageEndParams stageEndAnimation;

    public event Action OnStageCompleteAnimated;

    Action backButtonOverride;

    CareerStageTileSkeleton originalTile;
    CareerStageTileSkeleton raceListHeader;
    
    /// <summary>
    /// Set after the first content load, so later shows only fade the screen and do not rebuild
    /// tiles.
    /// </summary>
    bool contentLoaded;

    void Awake()
    {
        DependencyInjector.Inject(this);

        // Clears content left in the prefab and starts with the race list hidden. The separator is
        // kept inactive because CareerScreen uses it as a template.
        StageList.RemoveContent();
        RaceList.RemoveContent();
        FooterRoot.DestroyChildren();
        raceListPlanimator.Sample("hide");

        RaceTileSeparator.gameObject.SetActive(false);
    }

    public void RegisterBackButtonAction(Action backButtonOverride)
    {
        this.backButtonOverride = backButtonOverride;
    }

    public bool OverrideBackButton()
    {
        // An open race list takes priority: back folds it away before any registered override
        // runs.
        if (raceListHeader != null)
        {
            HideRaceList();
            return true;
        }
        if(backButtonOverride != null)
        {
            backButtonOverride.Fire();
            return true;
        }
        return false;
    }

    public void SampleHide()
    {
        screenShowAnimation.From = 0f;
        screenShowAnimation.To = 1f;
        screenShowAnimation.Sample(0f);

        contentShowAnimation.From = 0f;
        contentShowAnimation.To = 1f;
        contentShowAnimation.Sample(0f);
    }

    public void AnimateShow(Func<CareerRaceTileSkeleton.AnimationControls> loadContent, Action onAnimationDone)
    {
        screenShowAnimation.From = 0f;
        screenShowAnimation.To = 1f;
        if (contentLoaded)
        {
            screenShowAnimation.Play(onAnimationDone);
            return;
        }

        // Input stays locked through the fade, the content load and the race tile animations.
        // PlayRaceTilesAnim releases it, or this method does when there is nothing to animate.
        var inputLock = uiManager.LockInput();
        screenShowAnimation.Play(() =>
        {
            this.WaitFrameRateStabilized(() =>
            {
                var raceListAnimation = loadContent();
                contentLoaded = true;
                InitRaceTiles(raceListAnimation);

                this.WaitFrameRateStabilized(() =>
                {
                    contentShowAnimation.Play(() =>
                    {
                        if (raceListAnimation != null)
                        {
                            raceListPlanimator.Play("show", () => PlayRaceTilesAnim(raceListAnimation, inputLock));
                        }
                        else
                        {
                            inputLock.Unlock();
                        }
                        // onAnimationDone fires as soon as the content fade ends, without waiting
                        // for the race list or tile animations.
                        onAnimationDone.Fire();
                    });
                }, true);
            }, true);
        });
    }

    public void AnimateHide(Action onHide = null)
    {
        screenShowAnimation.From = 1f;
        screenShowAnimation.To = 0f;
        screenShowAnimation.Play(onHide);
    }

    public void FoldStageList(CareerStageTileSkeleton stageTile, CareerStageTileSkeleton originalTile, Action fillRaceList)
    {
        // The clone starts at the original tile's position under placeholderMove. The list then
        // hides and the clone slides to the header slot before the caller fills the race list.
        InitAnimatedTile(stageTile, originalTile);
        placeholderMove.Sample(0f);

        var inputLock = uiManager.LockInput();

        StageList.Scroll.enabled = false;
        StageList.enabled = false;
        stageListPlanimator.Play("hide", () =>
        {
            placeholderMove.Play(() =>
            {
                this.WaitFrameRateStabilized(() =>
                {
                    // Input is unlocked before fillRaceList, which leads to OpenRaceList locking
                    // it again.
                    inputLock.Unlock();
                    StageList.gameObject.SetActive(false);
                    fillRaceList.Fire();
                }, true);
            });
        });
    }

    public void OpenRaceList(CareerRaceTileSkeleton.AnimationControls raceListAnimation)
    {
        var inputLock = uiManager.LockInput();
        // Tiles are snapped and sampled to their start states before the list is shown, so the
        // show animation reveals them already in place.
        InitRaceTiles(raceListAnimation);

        this.WaitFrameRateStabilized(() =>
        {
            raceListHeader.ShowRewards();
            raceListPlanimator.Play("show", () => PlayRaceTilesAnim(raceListAnimation, inputLock));
        }, true);
    }

    public void StartFromRaceList(CareerStageTileSkeleton stageTile, CareerStageTileSkeleton originalTile)
    {
        InitAnimatedTile(stageTile, originalTile);

        // Samples the folded state at once: header at the target slot with rewards sampled and
        // stage list hidden. The race list is set to the start of its show animation, which
        // AnimateShow later plays.
        stageTile.SampleRewards();

        placeholderMove.Sample(1f);
        stageListPlanimator.Sample("hide");
        raceListPlanimator.Sample("show", 0f);
        StageList.gameObject.SetActive(false);
    }

    void InitAnimatedTile(CareerStageTileSkeleton stageTile, CareerStageTileSkeleton originalTile)
    {
        this.originalTile = originalTile;
        raceListHeader = stageTile;

        originalTile.gameObject.SetActive(false);
        // Clicking the header closes the race list; each new header gets its own listener.
        stageTile.Button.onClick.AddListener(() => HideRaceList());
        // Removes any previous header left under the placeholder.
        placeholderMove.transform.DestroyChildren();
        stageTile.transform.SetParent(placeholderMove.transform, false);
        placeholderMove.InitWorldPositions(originalTile.transform, StagePlaceholderTargetPos);
        SetMoveTime();

        StageList.Scroll.enabled = false;
        StageList.enabled = false;
    }

    /// <summary>
    /// Scales the move time by the horizontal gap as a share of the stage list width. A gap of half
    /// the list width gives half of wholeScreenMoveTime. A gap of 0.2 or less, including a negative
    /// gap where the tile is left of the target, makes the move instant.
    /// </summary>
    void SetMoveTime()
    {
        var diff = originalTile.transform.position - StagePlaceholderTargetPos.transform.position;
        var listBounds = StageList.Rect.GetWorldBounds();
        var normalizedDiff = diff.x / listBounds.size.x;
        var time = normalizedDiff > 0.2 ? normalizedDiff * wholeScreenMoveTime : 0f;
        placeholderMove.AnimTime = time;
    }

    /// <summary>
    /// Plays the animation that AnimationControls picks and releases the given lock at the end of
    /// that path. For stage complete it waits, plays the last race's complete animation, waits
    /// again, then folds the race list back in the stage-end variant. For race complete it
    /// completes the previous race, scrolls to the next and highlights it.
    /// </summary>
    void PlayRaceTilesAnim(CareerRaceTileSkeleton.AnimationControls raceListAnimation, UIManager.InputLock inputLock)
    {
        if (raceListAnimation == null || raceListAnimation.NoAnimation())
        {
            inputLock.Unlock();
            return;
        }
        if (raceListAnimation.StageCompleteAnimation())
        {
            this.WaitDelay(stageEndAnimation.DelayBeforeRaceComplete, () =>
            {
                raceListAnimation.PrevSelected.PlayComplete(() =>
                {
                    this.WaitDelay(stageEndAnimation.DelayBeforeListHide, () =>
                    {
                        inputLock.Unlock();
                        HideRaceListStageEnd();
                    });
                });
            });
        }
        else if (raceListAnimation.RaceCompleteAnimation())
        {
            raceListAnimation.PrevSelected.PlayComplete(() =>
            {
                RaceList.SnapCenter(raceListAnimation.NextSelected.Rect, SnapList.SelectType.RunAnimation, (SnapList l) =>
                {
                    raceListAnimation.NextSelected.PlayHighlighted();
                    inputLock.Unlock();
                });
            });
        }
        else
        {
            inputLock.Unlock();
        }
    }

    /// <summary>
    /// Puts the race list in the start state the animation expects. For race or stage complete, it
    /// centres on the previous tile shown highlighted, with the next tile sampled as Normal for
    /// race complete. With no animation it centres on the current race; otherwise it scrolls to the
    /// start.
    /// </summary>
    void InitRaceTiles(CareerRaceTileSkeleton.AnimationControls raceListAnimation)
    {
        if (raceListAnimation == null)
        {
            return;
        }

        if (raceListAnimation.RaceCompleteAnimation() || raceListAnimation.StageCompleteAnimation())
        {
            RaceList.SnapCenter(raceListAnimation.PrevSelected.Rect, SnapList.SelectType.SnapImmediate);
            raceListAnimation.PrevSelected.SampleHighlighted();
            if (raceListAnimation.RaceCompleteAnimation())
            {
                raceListAnimation.NextSelected.SampleDisbled();
            }
        }
        else if (raceListAnimation.NoAnimation())
        {
            RaceList.SnapCenter(raceListAnimation.NextSelected.Rect, SnapList.SelectType.SnapImmediate);
        }
        else
        {
            RaceList.SnapToMinBound(RaceList.ContentRoot, SnapList.SelectType.SnapImmediate);
        }
    }

    /// <summary>
    /// Stage-end variant: after the list folds back it waits, hides the header's rewards in
    /// stage-end mode, plays the original tile's completed animation, then fires
    /// OnStageCompleteAnimated.
    /// </summary>
    void HideRaceListStageEnd()
    {
        HideRaceList(() =>
        {
            this.WaitDelay(stageEndAnimation.DelayBeforeStageEnd, () =>
            {
                HeaderHideRewards(() =>
                {
                    originalTile.PlayCompleted(() =>
                    {
                        OnStageCompleteAnimated.Fire();
                    });
                }, stageEndAnimation: true);
            });
        });
    }

    /// <summary>
    /// Reverses FoldStageList: hides and empties the race list and footer, moves the header back,
    /// shows the stage list, then re-enables scrolling and the original tile. A stageEndOverride
    /// replaces the default reward-hiding step.
    /// </summary>
    void HideRaceList(Action stageEndOverride = null)
    {
        StageList.gameObject.SetActive(true);
        var inputLock = uiManager.LockInput();
        raceListPlanimator.Play("hide", () =>
        {
            RaceList.RemoveContent();
            FooterRoot.DestroyChildren();

            this.WaitFrameRateStabilized(() =>
            {
                // Start and end are swapped relative to InitAnimatedTile, so the header slides
                // from the slot back onto the tile.
                placeholderMove.InitWorldPositions(StagePlaceholderTargetPos, originalTile.transform);
                SetMoveTime();
                placeholderMove.Play(() =>
                {
                    stageListPlanimator.Play("show", () =>
                    {
                        StageList.Scroll.enabled = true;
                        StageList.enabled = true;
                        originalTile.gameObject.SetActive(true);
                        inputLock.Unlock();

                        if(stageEndOverride == null)
                        {
                            HeaderHideRewards();
                        }
                        else
                        {
                            stageEndOverride.Fire();
                        }
                    });
                });
            }, true);
        });
    }

    /// <summary>
    /// Destroys the header once its rewards are hidden. A later back press then no longer finds a
    /// header, since a destroyed Unity object compares equal to null.
    /// </summary>
    void HeaderHideRewards(Action onDone = null, bool stageEndAnimation = false)
    {
        var inputLock = uiManager.LockInput();
        raceListHeader.HideRewards(() =>
        {
            Destroy(raceListHeader.gameObject);
            onDone.Fire();
            inputLock.Unlock();
        }, stageEndAnimation);
    }
}
