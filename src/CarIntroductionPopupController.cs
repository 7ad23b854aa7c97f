/*
 * Introduces a car-intro event for a given car by showing its name, title and a large image. It
 * offers the shop when the player lacks the car and event selection when they own it. Init must be
 * called before OnStart, which reads the car.
 */
using System.Linq;

using UnityEngine;

using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;


public class CarIntroductionPopupController : NguiScreenController
{
	#region Injected fields

	[Inject]

	private CarAssetManager carAssetManager;

	[Inject]

	private GameEventManager gameEventManager;

	[Inject]
	private ShopFilter shopFilter;

	#endregion

	#region Editor Fields
	[SerializeField]
	private UILabel carNameLbl;

	[SerializeField]
	private UILabel titleLbl;

	[SerializeField]
	private UITexture carTexture;

	[SerializeField]
	private GameObject shopBtn;

	[SerializeField]
	private GameObject selectEventBtn;

	#endregion

	#region Private read-only fields

	private Car car;

	#endregion

	#region Unity lifecycle

	#endregion

	#region Public interface

	public void Init(Car currentCar)
	{
		car = currentCar;
	}

	#endregion

	#region Event handlers

	protected override void OnStart()
	{
		carNameLbl.text = "labelCarIntroFeat1".Localize(car.ModelName);

		// Spaces are doubled after uppercasing, e.g. "A B" becomes "A  B".
		string title = "labelCarIntroAvailable".Localize(car.ModelName).ToUpper().Replace(" ", "  ");
		titleLbl.text = title;

		// The car counts as owned if any player car's StockCar equals it under ==.
		bool carIsOwned = settings.Profile.PlayerCars.Any(t => t.StockCar == car);

		shopBtn.SetActive(!carIsOwned);
		selectEventBtn.SetActive(carIsOwned);

		string resourcePath = "EventTiles/CarIntroduction_big-" + car.AdditionalAssetName;
		// Falls back to the generic image when no car-specific texture is found.
		carTexture.mainTexture = Resources.Load<Texture2D>(resourcePath);

		if (carTexture.mainTexture == null)
		{
			Debug.LogWarning("Can't find texture " + resourcePath);
			carTexture.mainTexture = Resources.Load<Texture2D>("EventTiles/CarIntroduction_big");
		}

	}

	public override void OnBackPressed()
	{
		CloseScreen();
	}

	public void OnGoToShopPressed()
	{
		shopFilter.Reset();
		// Resets the shop filter and limits it to this car's id before loading the shop.
		shopFilter.SetModelIdsFilter(new[] { car.Id });
		uiManager.LoadScene(SceneName.Shop);
	}

	public void OnSelectEventPressed()
	{
		CloseScreen();
	}
	#endregion
}
