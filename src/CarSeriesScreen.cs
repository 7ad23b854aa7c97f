/*
 * Car series screen built on the shared career skeleton. Awake creates the skeleton, hooks the
 * stage-complete reward and sets the header. The lists are built lazily in LoadContent, which the
 * skeleton calls during the show animation. LoadContent returns race animation controls only when
 * InitAfterRace was called and the session holds a set index. Closing resets the session's set and
 * stage indices to -1.
 */
using System;
using UnityEngine;

public class CarSeriesScreen : ScreenController {

	[Inject]
	private PrizeBoxManager prizeBoxManager;
	[Inject]
	private UIAssetManager assetManager;

	private CareerScreenSkeleton screenSkeleton;
	
	private CarSeriesStageList stageList;
	private CarSeriesRaceList raceList;

	private bool startFromRaceList;

	protected override void Awake() {
		base.Awake();
		
		screenSkeleton = assetManager.InstantiatePrefab<CareerScreenSkeleton>("Career/Screen-CareerSkeleton", transform);
		// Once the stage-complete animation finishes, the car series reward is shown with a null
		// argument.
		screenSkeleton.OnStageCompleteAnimated += () => {
			prizeBoxManager.ShowCarSeriesReward(null);
		};
		
		screenSkeleton.RaceHeaderTxt.text = "labelCarSeries".Localize();
	}

	/// <summary>
	/// This must be called before the show animation, because LoadContent reads startFromRaceList
	/// when the skeleton invokes it.
	/// </summary>
	public void InitAfterRace(Action overrideBackButton) {
		startFromRaceList = true;
		screenSkeleton.RegisterBackButtonAction(overrideBackButton);
	}

	public override void OnBackPressed() {
		// The skeleton handles back first, and the base behaviour runs only when it reports the
		// press as unhandled.
		if (screenSkeleton.OverrideBackButton() == false) {
			base.OnBackPressed();
		}
	}

	protected override void SampleStart() {
		screenSkeleton.SampleHide();
	}

	protected override void AnimateShow(Action callback) {
		screenSkeleton.AnimateShow(LoadContent, callback);
	}

	protected override void AnimateHide(Action callback) {
		screenSkeleton.AnimateHide(callback);
	}

	protected override void OnClose() {
		base.OnClose();
		settings.Profile.Session.CurrentCarSeriesSetIndex = -1;
		settings.Profile.Session.CurrentCarSeriesStageIndex = -1;
	}

	private CareerRaceTileSkeleton.AnimationControls LoadContent() {
		// The race list is created first because the stage list's Init needs it.
		raceList = screenSkeleton.RaceList.gameObject.AddComponent<CarSeriesRaceList>();
		raceList.Init(screenSkeleton);

		stageList = screenSkeleton.StageList.gameObject.AddComponent<CarSeriesStageList>();
		stageList.Init(screenSkeleton, raceList);

		// Returning null leaves the screen on the stage list. Otherwise the stage list opens its
		// race list directly.
		return startFromRaceList && settings.Profile.Session.CurrentCarSeriesSetIndex != -1
			? stageList.StartFromRaceList()
			: null;
	}
}
