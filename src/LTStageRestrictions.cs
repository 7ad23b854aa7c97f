/*
 * Shows which car restrictions a stage imposes and whether the player's car passes each one. Init
 * injects dependencies and then handles every restriction kind. Six text-only kinds go through one
 * shared helper. Country and car class add one cloned icon per required value, and required models
 * add one brand/model entry each. Every kind hides its container when it is not restricted; when
 * it is restricted, it switches its passed and non-passed markers to match the pass flag.
 */
using System;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class LTStageRestrictions : MonoBehaviour
{
	/// <summary>
	/// A restriction shown as a container with one text label plus optional passed and non-passed
	/// markers.
	/// </summary>
	[Serializable]
	private struct SimpleRestriction
	{
		public GameObject container;

		public Text label;

		public GameObject passedGO;

		public GameObject nonPassedGO;
	}

	/// <summary>
	/// A restriction shown as a row of icons cloned from spritePrefab under the same parent, with
	/// markers used as in SimpleRestriction.
	/// </summary>
	[Serializable]
	private struct IconRestriction
	{
		public GameObject container;

		public Image spritePrefab;

		public GameObject passedGO;

		public GameObject nonPassedGO;
	}

	/// <summary>
	/// A restriction that lists the required cars, with one BrandModelEntry clone per car.
	/// </summary>
	[Serializable]
	private struct BrandModelRestriction
	{
		public GameObject container;

		public BrandModelEntry brandModelEntryPrefab;

		public GameObject passedGO;

		public GameObject nonPassedGO;
	}

	[Inject]
	private UIAssetManager uiAssetManager;

	[Inject]
	private CarAssetManager carAssetManager;

	[Inject]
	private SpriteManager spriteManager;

	[Inject]
	private Settings settings;

	[SerializeField]
	private SimpleRestriction engineRestriction;

	[SerializeField]
	private SimpleRestriction brandRestriction;

	[SerializeField]
	private BrandModelRestriction brandModelRestriction;

	[SerializeField]
	private SimpleRestriction potentialRankRestriction;

	[SerializeField]
	private SimpleRestriction weightRestriction;

	[SerializeField]
	private IconRestriction countryRestriction;

	[SerializeField]
	private IconRestriction carClassRestriction;

	[SerializeField]
	private SimpleRestriction powerRestriction;

	[SerializeField]
	private SimpleRestriction tuningAtelieRestriction;

	/// <summary>
	/// The restriction data arrives already evaluated: each kind carries a restricted flag, a
	/// passed flag, and its display text or required values.
	/// </summary>
	public void Init(EventRestrictions eventRestrictions)
	{
		DependencyInjector.Inject(this);
		SetSimpleRestriction(engineRestriction, eventRestrictions.CarEngineRestricted, eventRestrictions.CarEnginePassed, eventRestrictions.CarEngineRestriction);
		SetSimpleRestriction(brandRestriction, eventRestrictions.CarBrandRestricted, eventRestrictions.CarBrandPassed, eventRestrictions.CarBrandRestriction);
		SetSimpleRestriction(potentialRankRestriction, eventRestrictions.CarCPRRestricted, eventRestrictions.CarCPRPassed, eventRestrictions.CarCPRRestriction);
		SetSimpleRestriction(weightRestriction, eventRestrictions.CarWeightRestricted, eventRestrictions.CarWeightPassed, eventRestrictions.CarWeightRestriction);
		SetSimpleRestriction(powerRestriction, eventRestrictions.CarPowerRestricted, eventRestrictions.CarPowerPassed, eventRestrictions.CarPowerRestriction);
		SetSimpleRestriction(tuningAtelieRestriction, eventRestrictions.TuningAtelierRestricted, eventRestrictions.TuningAtelierPassed, eventRestrictions.TuningAtelierRestriction);
		SetCountryRestriction(eventRestrictions);
		SetCarClassRestriction(eventRestrictions);
		SetBrandModelRestriction(eventRestrictions);
	}

	/// <summary>
	/// The struct is passed by value, but its fields are object references, so the changes still
	/// reach the scene objects. The markers are optional and are switched only when their state
	/// differs, and the label is written only for restricted kinds.
	/// </summary>
	private void SetSimpleRestriction(SimpleRestriction simpleRestriction, bool isRestricted, bool isPassed, string text)
	{
		simpleRestriction.container.SetActive(isRestricted);
		if (isRestricted)
		{
			if (simpleRestriction.passedGO != null && simpleRestriction.passedGO.activeSelf != isPassed)
			{
				simpleRestriction.passedGO.SetActive(isPassed);
			}
			if (simpleRestriction.nonPassedGO != null && simpleRestriction.nonPassedGO.activeSelf != !isPassed)
			{
				simpleRestriction.nonPassedGO.SetActive(!isPassed);
			}
			simpleRestriction.label.text = text;
		}
	}

	private void SetCountryRestriction(EventRestrictions eventRestrictions)
	{
		countryRestriction.container.SetActive(eventRestrictions.CarCountryRestricted);
		if (eventRestrictions.CarCountryRestricted)
		{
			if (countryRestriction.passedGO != null && countryRestriction.passedGO.activeSelf != eventRestrictions.CarCountryPassed)
			{
				countryRestriction.passedGO.SetActive(eventRestrictions.CarCountryPassed);
			}
			if (countryRestriction.nonPassedGO != null && countryRestriction.nonPassedGO.activeSelf != !eventRestrictions.CarCountryPassed)
			{
				countryRestriction.nonPassedGO.SetActive(!eventRestrictions.CarCountryPassed);
			}
			for (int i = 0; i < eventRestrictions.CarCountryRequired.Length; i++)
			{
				// Each required country clones the template under the template's own parent, so
				// the icons sit beside it; an empty array adds no icons.
				Image image = uiAssetManager.InstantiatePrefab(countryRestriction.spritePrefab, countryRestriction.spritePrefab.transform.parent);
				image.sprite = spriteManager.GetCountryIcon(eventRestrictions.CarCountryRequired[i]);
			}
		}
	}

	private void SetCarClassRestriction(EventRestrictions eventRestrictions)
	{
		carClassRestriction.container.SetActive(eventRestrictions.CarClassRestricted);
		if (eventRestrictions.CarClassRestricted)
		{
			if (carClassRestriction.passedGO != null && carClassRestriction.passedGO.activeSelf != eventRestrictions.CarClassPassed)
			{
				carClassRestriction.passedGO.SetActive(eventRestrictions.CarClassPassed);
			}
			if (carClassRestriction.nonPassedGO != null && carClassRestriction.nonPassedGO.activeSelf != !eventRestrictions.CarClassPassed)
			{
				carClassRestriction.nonPassedGO.SetActive(!eventRestrictions.CarClassPassed);
			}
			for (int i = 0; i < eventRestrictions.CarClassesRequired.Length; i++)
			{
				// Adds one class logo clone per required class, placed the same way as the country
				// icons.
				Image image = uiAssetManager.InstantiatePrefab(carClassRestriction.spritePrefab, carClassRestriction.spritePrefab.transform.parent);
				image.sprite = carAssetManager.GetClassTierLogo(eventRestrictions.CarClassesRequired[i]);
			}
		}
	}

	private void SetBrandModelRestriction(EventRestrictions eventRestrictions)
	{
		brandModelRestriction.container.SetActive(eventRestrictions.CarModelRestricted);
		if (!eventRestrictions.CarModelRestricted)
		{
			return;
		}
		if (brandModelRestriction.passedGO != null && brandModelRestriction.passedGO.activeSelf != eventRestrictions.CarModelPassed)
		{
			brandModelRestriction.passedGO.SetActive(eventRestrictions.CarModelPassed);
		}
		if (brandModelRestriction.nonPassedGO != null && brandModelRestriction.nonPassedGO.activeSelf != !eventRestrictions.CarModelPassed)
		{
			brandModelRestriction.nonPassedGO.SetActive(!eventRestrictions.CarModelPassed);
		}
		// The separator " | " is appended to every model label except the last, so models X, Y and
		// Z read "X | ", "Y | ", "Z".
		int num = eventRestrictions.CarModelsRequired.Length;
		for (int i = 0; i < num; i++)
		{
			Car car = settings.Cars[eventRestrictions.CarModelsRequired[i]];
			BrandModelEntry brandModelEntry = uiAssetManager.InstantiatePrefab(brandModelRestriction.brandModelEntryPrefab, brandModelRestriction.brandModelEntryPrefab.transform.parent);
			brandModelEntry.brandLabel.text = car.BrandName;
			brandModelEntry.modelLabel.text = car.ModelName;
			if (i != num - 1)
			{
				brandModelEntry.modelLabel.text += " | ";
			}
		}
	}
}
