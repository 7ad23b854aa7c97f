using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

/// <summary>
/// The upgrades of one category of the current car: the list of parts the player can install, and
/// the install button for the selected one. Installing pays the part's price and puts it on its unit.
/// </summary>
public class UpgradesScreenController : NguiScreenController
{
	[Inject]
	private CarUpgradesManager carUpgradesManager;

	[SerializeField]
	private UpgradesListSubcontroller upgradesList;
	[SerializeField]
	private UILabel categoryLabel;
	[SerializeField]
	private NoBindingButton installButton;
	[SerializeField]
	private UpgradeTutorialView tutorialView;

	private UpgradeCategory category;
	private bool tutorial;

	private PlayerCar PlayerCar
	{
		get { return settings.Profile.PlayerCars.CurrentCar; }
	}

	/// <summary>
	/// The storage blueprint with the given id is selected, or with 0 the first part of the list.
	/// In the tutorial the hint points at the install button until a part is installed.
	/// </summary>
	public void Init(UpgradeCategory category, int inventoryItemId, bool tutorial)
	{
		this.category = category;
		this.tutorial = tutorial;
		categoryLabel.text = UpgradeCategoryTile.Title[category].Localize();

		upgradesList.OnElementSelected -= UpdateInstallButton;
		upgradesList.OnElementSelected += UpdateInstallButton;
		upgradesList.Init(category);
		if (inventoryItemId != 0)
		{
			upgradesList.SelectElement(inventoryItemId, true);
		}
		else if (upgradesList.FirstUpgradeSubcontroller != null)
		{
			upgradesList.SelectElement(upgradesList.FirstUpgradeSubcontroller, true);
		}
		UpdateInstallButton();

		if (tutorial)
		{
			tutorialView.Show(installButton.transform.position.x, installButton.transform.position.y, "labelUpgTutor9".Localize());
		}
	}

	private void UpdateInstallButton()
	{
		installButton.SetEnabled(upgradesList.SelectedUpgradeSubcontroller != null);
	}

	/// <summary>
	/// Without the funds for the selected part the matching not-enough popup opens instead.
	/// </summary>
	public void OnInstallPressed()
	{
		var selected = upgradesList.SelectedUpgradeSubcontroller;
		if (selected == null)
		{
			return;
		}

		var model = selected.DataModel;
		var price = model.InstallPrice ?? new Price();
		if (!price.IsEnoughFunds(settings.Profile))
		{
			uiManager.Open<NotEnoughFundsController>();
			return;
		}
		if (!price.IsEnoughPremiumFunds(settings.Profile))
		{
			uiManager.Open<NotEnoughPremiumController>();
			return;
		}

		carUpgradesManager.Upgrade(PlayerCar, category, model.Unit, price, model, OnInstalled, delegate { });
	}

	/// <summary>
	/// The list is built again from the car, so the installed part leaves it and the part it
	/// replaced comes in as a spare.
	/// </summary>
	private void OnInstalled()
	{
		tutorial = false;
		tutorialView.gameObject.SetActive(false);
		upgradesList.Init(category);
		UpdateInstallButton();
	}

	/// <summary>
	/// The market button opens the inventory on the market's blueprints.
	/// </summary>
	public void OnMarketPressed()
	{
		var inventory = uiManager.Open<VMInventory>();
		inventory.StartTabOverride = VMInventory.MarketTab.Market;
		inventory.StartSectionOverride = VMInventory.MarketSection.Blueprints;
	}

	/// <summary>
	/// Back is ignored during the tutorial; otherwise it returns to the categories.
	/// </summary>
	public override void OnBackPressed()
	{
		if (tutorial)
		{
			return;
		}

		CloseScreen(() => uiManager.Open<VMUpgradeCategories>());
	}
}
