/*
 * Builds one career car-series tile from the stage data held by CarSeriesManager. Init loads the
 * tile art and title, then SetProgress works out the completed and locked flags, which drive the
 * progress text, the brand running line, the skeleton state and the unseen marker.
 * CloneAsRaceHeader makes a second tile for the same stage, copies this tile's running line into
 * it and attaches the stage award. When that header reports a return to the list, this tile takes
 * back the header's skeleton state and, unless that state is Completed, its running line. Clicking
 * marks the stage seen and, for unfinished stages, stores it as the current series and raises
 * OnClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[RequireComponent(typeof(CareerStageTileSkeleton))]
public class CarSeriesStageTile : MonoBehaviour
{
	public event Action OnClicked;

	[Inject]
	readonly Settings settings;
	[Inject]
	readonly CarSeriesManager carSeriesManager;
	[Inject]
	readonly UIAssetManager uiAssetManager;
	[Inject]
	readonly CarAssetManager carAssetManager;
	[Inject]
	readonly UIAssetManager assetManager;
	[Inject]
	readonly RewardsManager rewardsManager;

	public CareerStageTileSkeleton TileSkeleton { get; private set; }
	public int StageIndex { get; private set; }

	[SerializeField]
	RawImage background;
	[SerializeField]
	RawImage foreground;
	[SerializeField]
	Text title;
	[SerializeField]
	GameObject notificationMarker;
	[SerializeField]
	Text progressTxt;
	[SerializeField]
	RunningLine runningLineBrands;
	[SerializeField]
	Image brandPrefab;
	[SerializeField]
	RectTransform rewardRoot;

	bool locked;
	bool completed;

	/// <summary>
	/// Original parent of the running line, taken in Init before any replacement, so a copied line
	/// can be placed where the first one sat.
	/// </summary>
	Transform runningLineParentCache;

	RectTransform rect;
	public RectTransform Rect
	{
		get
		{
			if (rect == null)
			{
				rect = GetComponent<RectTransform>();
			}
			return rect;
		}
	}

	/// <summary>
	/// Must run before the tile is used: injection fills the managers, and TileSkeleton has to be
	/// fetched before SetProgress samples a state on it.
	/// </summary>
	public void Init(int stageIndex)
	{
		DependencyInjector.Inject(this);

		StageIndex = stageIndex;
		TileSkeleton = GetComponent<CareerStageTileSkeleton>();
		TileSkeleton.Button.onClick.AddListener(OnClick);
        
		runningLineParentCache = runningLineBrands.transform.parent;
        
		var stage = carSeriesManager.GetStageByIndex(stageIndex);

		// The default art is used unless the stage sets both the background id and the icon id;
		// one id alone is ignored.
		var bgResource = ClientResource.SERIE_BACK_1;
		var fgResource = ClientResource.SERIE_ICON_1;
		if (stage.__isset.resourceId && stage.__isset.backgroundResourceId) {
			bgResource = stage.BackgroundResourceId;
			fgResource = stage.ResourceId;
		}
		
		background.texture = uiAssetManager.LoadTexture2D("SeriesTiles/" + bgResource);
		foreground.texture = uiAssetManager.LoadTexture2D("SeriesTiles/" + fgResource);
		
		title.text = stage.LocalizedName.ParseServerLocalization();
		
		SetProgress(stage, stageIndex);
	}

	public CarSeriesStageTile CloneAsRaceHeader()
	{
		// The clone runs its own Init, which builds its own running line and destroys its own
		// brand template, before that line is replaced below.
		CarSeriesStageTile clone = assetManager.InstantiatePrefab<CarSeriesStageTile>("Career/Element-CarSeries-StageTile", transform.parent, StageIndex + "-RaceHeader");
		clone.Init(StageIndex);
		
		clone.CloneRunningLine(this);

		var carSeries = carSeriesManager.GetStageByIndex(StageIndex);
		rewardsManager.SpawnReward<BigRewardController>(carSeries.Award, clone.rewardRoot, null);

		clone.TileSkeleton.OnBackToStageList += ()=> OnBackToStageList(clone);

		return clone;
	}

	void SetProgress(CarSeries stage, int stageIndex)
	{
		// Left unfilled when the stage has no restrictions, so the locked flag and the car filter
		// then use a fresh EventRestrictions.
		var restrictions = new EventRestrictions();
		if (stage.__isset.restrictions)
		{
			restrictions.FillRestrictions(new List<RestrictionErrorCode>(0), stage.Restrictions, settings);	
		}

		completed = stage.CurrentRaceNr >= stage.Races.Count;
		locked = !restrictions.HaveExactApplicablePlayerCars;
		
		// Example: race 1 of 3 gives 33.33, rounded to 33; the clamp keeps the text within 0 to
		// 100 when CurrentRaceNr runs past the race count.
		int progress = Mathf.RoundToInt(100f * stage.CurrentRaceNr / stage.Races.Count);
		progress = Mathf.Clamp(progress, 0, 100);
		progressTxt.text = progress + "%";

		var applicableCarModels = restrictions.FilterCarModels(settings.Cars.Active);
        
		SetupRunningLine(applicableCarModels);
		SampleAnimation(stageIndex);
		UpdateNotificationMarker();
	}

	void UpdateNotificationMarker()
	{
		bool showMarker = !settings.Profile.CrossSessionData.CarSeriesSeen.Contains(StageIndex);
		notificationMarker.SetActive(!locked && showMarker);
	}

	void SampleAnimation(int stageIndex)
	{
		// A stage whose race was completed in this session and that is the current stage does not
		// take the Completed state, even when all its races are done.
		bool isCurrentStage = settings.Profile.Session.CarSeriesRaceCompleted && settings.Profile.Session.CurrentCarSeriesStageIndex == stageIndex;
		
		if (completed && !isCurrentStage)
		{
			TileSkeleton.SampleState("Completed");
		}
		else if (!locked)
		{
			TileSkeleton.SampleState("Normal");
		}
		else
		{
			TileSkeleton.SampleState("Locked");
		}
	}

	void SetupRunningLine(IEnumerable<Car> carModels)
	{
		// Tuning-atelier names and brand names share one set, so each logo appears only once in
		// the line.
		HashSet<string> uniqueBrands = new HashSet<string>();
		// brandPrefab is a scene template: hidden so it is not shown itself, cloned for each logo,
		// then destroyed once the line is running.
		brandPrefab.gameObject.SetActive(false);
		foreach (Car car in carModels)
		{
			if (car.TuningAtelier.HasValue) {
				if (uniqueBrands.Add(car.TuningAtelier.Value.ToString())) {
					Image instantiateBrandLogo = uiAssetManager.InstantiatePrefab(brandPrefab, runningLineBrands.ContentRoot);
					instantiateBrandLogo.sprite = carAssetManager.GetTuningAtelierLogoFromAtlas(car.TuningAtelier.Value);
				}
			}
			else if (uniqueBrands.Add(car.BrandName)) {
				Image instantiateBrandLogo = uiAssetManager.InstantiatePrefab(brandPrefab, runningLineBrands.ContentRoot);
				instantiateBrandLogo.sprite = carAssetManager.GetBrandLogoFromAtlas(car.BrandName);
			}
		}

		runningLineBrands.Run();

		if (brandPrefab != null) {
			Destroy(brandPrefab.gameObject);
		}
	}

	void OnBackToStageList(CarSeriesStageTile clone)
	{
		TileSkeleton.CloneState(clone.TileSkeleton);

		if (TileSkeleton.CurrentStateName != "Completed")
		{
			CloneRunningLine(clone);
		}
	}

	void CloneRunningLine(CarSeriesStageTile other)
	{
		// The copy keeps the source's name. The old line is destroyed immediately so it is gone
		// before the copy goes under the cached parent, and worldPositionStays false keeps the
		// copy's local layout.
		var clone = Instantiate(other.runningLineBrands);
		clone.name = other.runningLineBrands.name;
		
		DestroyImmediate(runningLineBrands.gameObject);
		
		runningLineBrands = clone;
		runningLineBrands.transform.SetParent(runningLineParentCache, false);
        
		clone.Run();
	}

	void OnClick()
	{
		// Seen state is saved whether or not the stage is completed; a completed stage only loses
		// its marker and does not raise OnClicked.
		if (!settings.Profile.CrossSessionData.CarSeriesSeen.Contains(StageIndex))
		{
			settings.Profile.CrossSessionData.AddCarSeriesNewSeriesShown(StageIndex);
			UpdateNotificationMarker();
		}

		if (!completed)
		{
			settings.Profile.CarSeriesData.CurrentSerie = StageIndex;
			OnClicked.Fire();
		}
	}
}
