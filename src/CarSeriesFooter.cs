/*
 * Builds a horizontally running strip listing the car models a stage's restriction accepts, then
 * hands the stage's required car classes to the class restriction footer. Init filters the active
 * cars through the restriction and groups them by brand name together with tuning atelier. For
 * each group it places a logo tile, followed by a brand text, a model text and a separator for
 * each distinct model name. At most 30 entries are created across all groups. Each group's
 * trailing separator is swapped for a brand gap before the running line starts.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class CarSeriesFooter : MonoBehaviour {
	[Inject]
	private Settings settings;
	
	[Inject]
	private UIAssetManager uiAssetManager;
	[Inject]
	private CarAssetManager carAssetManager;
	[Inject]
	private CarSeriesManager carSeriesManager;

	[SerializeField]
	private RunningLine runningLineModels;

	[SerializeField]
	private Image    brandPrefab;
	[SerializeField]
	private Text     brandNamePrefab;
	[SerializeField]
	private Text     modelPrefab;
	[SerializeField]
	private RectTransform separatorPrefab;
	[SerializeField]
	private RectTransform spaceBetweenBrandsPrefab;
	[SerializeField]
	private Color    ownedModelColor;
	[SerializeField]
	private ClassRestrictionFooter classRestrictionFooter;

	/// <summary>
	/// Cap on model entries across all brands. It is checked before a brand starts and again after
	/// each model, so the 30th entry ends both loops.
	/// </summary>
	private static int MAX_CAR_MODELS = 30;
	
	public void Init(int stageIndex) {
		DependencyInjector.Inject(this);
		
		EventRestrictions restriction = carSeriesManager.GetStageRestriction(stageIndex);
		// Without a restriction the whole footer is hidden, and the class restriction footer is
		// not initialised.
		if (restriction == null) {
			gameObject.SetActive(false);
			return;
		}

		// The templates are hidden before any copies are made from them.
		brandPrefab.gameObject.SetActive(false);
		brandNamePrefab.gameObject.SetActive(false);
		modelPrefab.gameObject.SetActive(false);
		separatorPrefab.gameObject.SetActive(false);
		spaceBetweenBrandsPrefab.gameObject.SetActive(false);
		
		var filteredModels = restriction.FilterCarModels(settings.Cars.Active);
		
		// The key is the pair of brand and atelier, so one brand with two ateliers forms two
		// groups, each with its own logo tile.
		var carSeriesModels = filteredModels.GroupBy(m => new {
			m.BrandName, m.TuningAtelier
		});
		
		int modelsCounter = 0;
		
		foreach (var brand in carSeriesModels) {
			if (modelsCounter >= MAX_CAR_MODELS) break;
			
			var brandName = brand.Key.BrandName;
			var tuningCompany = brand.Key.TuningAtelier;
			
			var brandTile = uiAssetManager.InstantiatePrefab(brandPrefab, runningLineModels.ContentRoot);

			// When an atelier is present, its logo takes precedence over the brand logo.
			if (tuningCompany != null) {
				brandTile.sprite = carAssetManager.GetTuningAtelierLogoFromAtlas(tuningCompany.Value);
			} else {
				brandTile.sprite = carAssetManager.GetBrandLogoFromAtlas(brandName);
			}

			var modelNameSet = new HashSet<string>();

			foreach (var car in brand) {

				// Within a group, cars that share a model name produce one entry. Only the first
				// such car is counted and checked for ownership.
				if (modelNameSet.Contains(car.ModelName))
					continue;
				
				var brandNameTxt = uiAssetManager.InstantiatePrefab(brandNamePrefab, runningLineModels.ContentRoot);
				brandNameTxt.text = brandName;

				var modelNameTxt = uiAssetManager.InstantiatePrefab(modelPrefab, runningLineModels.ContentRoot);
				modelNameTxt.text = car.ModelName;

				uiAssetManager.InstantiatePrefab(separatorPrefab, runningLineModels.ContentRoot);

				// A model is marked owned when any player car's stock car id equals this car's id.
				if (settings.Profile.PlayerCars.Any(c => c.StockCar.Id == car.Id)) {
					modelNameTxt.color = ownedModelColor;
				}
				modelNameSet.Add(car.ModelName);

				modelsCounter++;
				if (modelsCounter >= MAX_CAR_MODELS) break;
			}
			//delete last separator
			var lastSeparator = runningLineModels.ContentRoot.GetChild(runningLineModels.ContentRoot.childCount - 1);
			DestroyImmediate(lastSeparator.gameObject);
			uiAssetManager.InstantiatePrefab(spaceBetweenBrandsPrefab, runningLineModels.ContentRoot);
		}

		runningLineModels.Run();

		// When ContentIsWider is false after Run, the trailing child, the last brand gap, is
		// removed as well. The count check keeps at least one child.
		if (!runningLineModels.ContentIsWider && runningLineModels.ContentRoot.childCount > 1) {
			var lastSeparator = runningLineModels.ContentRoot.GetChild(runningLineModels.ContentRoot.childCount - 1);
			DestroyImmediate(lastSeparator.gameObject);
		}
		
		classRestrictionFooter.InitSuitableClasses(restriction.CarClassesRequired.ToList());
	}
}
