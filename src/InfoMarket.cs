/*
 * Fills the seller and price part of a market listing. Apply returns early without a model or
 * market item, then resets both seller labels. A blueprint listed by user id 0 shows a
 * manufacturer logo and a seller name derived from that logo. Any other listing shows the username
 * and a profile button reflecting whether the profile is hidden. Finally, any label wider than 500
 * is capped and shrunk, and both layouts are re-run to fit the new text.
 */
using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;

public class InfoMarket : MonoBehaviour
{
	[Inject]
	private Settings settings;

	[SerializeField]
	private Transform manufacturerLogosContainerTransform;

	[SerializeField]
	private GameObject profileButtonGO;

	[SerializeField]
	private GameObject profileLockedGO;

	[SerializeField]
	private GameObject profileUnlockedGO;

	[SerializeField]
	private UILabel sellerNameLabel;

	[SerializeField]
	private UILabel sellerNameLockedLabel;

	[SerializeField]
	private NguiLayout sellerLayout;

	[SerializeField]
	private UILabel priceLabel;

	[SerializeField]
	private NguiLayout priceButtonLayout;

	public void Apply(InventoryItemModel inventoryItem)
	{
		if (inventoryItem == null)
		{
			return;
		}
		MarketItem marketItem = inventoryItem.MarketItem;
		if (marketItem == null)
		{
			return;
		}
		// Both labels are reset to visible, free-resizing and empty, so nothing from the previous
		// item carries over and widths are measured afresh below.
		this.sellerNameLabel.gameObject.SetActive(true);
		this.sellerNameLockedLabel.gameObject.SetActive(true);
		this.sellerNameLockedLabel.overflowMethod = (this.sellerNameLabel.overflowMethod = UILabel.Overflow.ResizeFreely);
		this.sellerNameLabel.text = (this.sellerNameLockedLabel.text = string.Empty);
		// User id 0 combined with a blueprint takes the logo branch; every other listing shows the
		// seller's profile.
		if (inventoryItem.MarketItem.UserId == 0L && inventoryItem.IsBlueprint())
		{
			// Settings is injected here, not in Awake; this branch is the only one in Apply that
			// reads it.
			this.InjectDependency();
			this.profileButtonGO.SetActive(false);
			this.sellerNameLockedLabel.gameObject.SetActive(false);
			this.manufacturerLogosContainerTransform.gameObject.SetActive(true);
			UpgradeBlueprint blueprint = inventoryItem.GetBlueprint();
			EVTELIX.Cars.Car car = this.settings.Cars[blueprint.CarId];
			// The logo key depends on the current car's stock upgrades, the blueprint and the
			// blueprint car's tuning atelier.
			string text = AbstractItemSubcontroller.GetManufacturerLogo(this.settings.Profile.PlayerCars.CurrentCar.StockCar.Upgrades, blueprint, car.TuningAtelier);
			AbstractItemSubcontroller.ApplyManufacturerLogo(this.manufacturerLogosContainerTransform, text);
			bool sellerNamed = false;
			// If the logo key equals a TuningAtelier name, the seller becomes "brand_" plus the
			// numeric value of the car's atelier, localized.
			foreach (object obj in Enum.GetValues(typeof(TuningAtelier)))
			{
				TuningAtelier tuningAtelier = (TuningAtelier)obj;
				if (tuningAtelier.ToString() == text)
				{
					string brandKey = "brand_" + (int)car.TuningAtelier.Value;
					this.sellerNameLabel.text = "labelSeller".Localize() + " " + brandKey.Localize();
					sellerNamed = true;
					break;
				}
			}
			if (!sellerNamed)
			{
				// Logo keys that are not atelier names map to fixed company names. The four listed
				// keys show the listing's username instead, and any other key shows only the
				// seller label.
				switch (text)
				{
				case "DEC":
					this.sellerNameLabel.text = "labelSeller".Localize() + " Detroit Engine Corporation";
					break;
				case "Antrieb":
					this.sellerNameLabel.text = "labelSeller".Localize() + " Antrieb AG";
					break;
				case "EP":
					this.sellerNameLabel.text = "labelSeller".Localize() + " Evan Parson Ltd.";
					break;
				case "GT":
					this.sellerNameLabel.text = "labelSeller".Localize() + " GT-Tire Industrial Co., Ltd.";
					break;
				case "Tokyo":
					this.sellerNameLabel.text = "labelSeller".Localize() + " Tokyo Auto Zaibatsu";
					break;
				case "SCA":
					this.sellerNameLabel.text = "labelSeller".Localize() + " SCA Pneumatique";
					break;
				case "Carbon":
					this.sellerNameLabel.text = "labelSeller".Localize() + " CG & NS Pvt. Ltd.";
					break;
				case "hankook-s1-evo":
				case "hankook-v12-evo":
				case "hankook-v12-evo2":
				case "toyo":
					this.sellerNameLabel.text = "labelSeller".Localize() + " " + marketItem.Username;
					break;
				default:
					this.sellerNameLabel.text = "labelSeller".Localize();
					break;
				}
			}
		}
		else
		{
			this.manufacturerLogosContainerTransform.gameObject.SetActive(false);
			this.profileButtonGO.SetActive(true);
			this.profileLockedGO.SetActive(marketItem.HiddenProfile);
			this.profileUnlockedGO.SetActive(!marketItem.HiddenProfile);
			this.sellerNameLabel.text = (this.sellerNameLockedLabel.text = marketItem.Username);
			this.sellerNameLabel.gameObject.SetActive(!marketItem.HiddenProfile);
			this.sellerNameLockedLabel.gameObject.SetActive(marketItem.HiddenProfile);
		}
		// A label that grew past 500 wide under ResizeFreely is fixed at 500x40 and shrinks its
		// text to fit.
		if (this.sellerNameLabel.gameObject.activeSelf && this.sellerNameLabel.width > 500)
		{
			this.sellerNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			this.sellerNameLabel.SetDimensions(500, 40);
		}
		if (this.sellerNameLockedLabel.gameObject.activeSelf && this.sellerNameLockedLabel.width > 500)
		{
			this.sellerNameLockedLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			this.sellerNameLockedLabel.SetDimensions(500, 40);
		}
		// Layouts are forced after the text changes so positions follow the new label sizes.
		this.sellerLayout.ForceExecute();
		// The "0" format leaves no fractional digits in the price.
		this.priceLabel.text = marketItem.Price.PremiumAmount.ToString("0");
		this.priceButtonLayout.ForceExecute();
	}
}
