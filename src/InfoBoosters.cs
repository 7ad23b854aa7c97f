/*
 * Shows details for one selected car booster and the player's stock of every booster. Each Select
 * method stores a booster and calls Apply. Apply highlights the matching selection rect and writes
 * owned/limit counts from the injected profile and config. It then sets the localized name,
 * description and icon.
 */
using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Linq;
using UnityEngine;

public class InfoBoosters : MonoBehaviour
{
	/// <summary>
	/// Filled by InjectDependency in Awake, and Apply reads it, so Apply must run after Awake.
	/// </summary>
	[Inject]
	private Settings settings;

	[SerializeField]
	private UILabel boosterNameLabel;

	[SerializeField]
	private UILabel boosterDescriptionLabel;

	[SerializeField]
	private UISprite boosterIconSprite;

	/// <summary>
	/// Defaults to POWER_BOOST, so calling Apply before any selection shows that booster.
	/// </summary>
	private CarBooster selectedBooster = CarBooster.POWER_BOOST;

	[SerializeField]
	private UIRect[] selectionRects = new UIRect[0];

	[SerializeField]
	private UILabel[] countLabels = new UILabel[0];

	private void Awake()
	{
		this.InjectDependency();
	}

	public void Apply()
	{
		for (int i = 0; i < this.selectionRects.Length; i++)
		{
			// Slot i is highlighted when the booster's enum value is i + 1, and the count loop
			// below uses the same offset.
			this.selectionRects[i].SetVisibility(i == (int)this.selectedBooster - 1, false);
		}
		for (int j = 0; j < this.countLabels.Length; j++)
		{
			CarBooster carBooster = (CarBooster)(j + 1);
			int carBooster2 = this.settings.Profile.GetCarBooster(carBooster);
			this.countLabels[j].text = string.Concat(new object[]
			{
				carBooster2,
				"/",
				this.settings.Config.CarBoosterLimits[carBooster]
			});
		}
		string text = ("labelBoosterName" + (int)this.selectedBooster).Localize();
		// The name is upper-cased and every space is doubled, e.g. "nitro boost" becomes "NITRO
		// BOOST".
		text = text.ToUpper().Replace(" ", "  ");
		this.boosterNameLabel.text = text;
		string text2 = ("labelBoosterDescr" + (int)this.selectedBooster).Localize();
		this.boosterDescriptionLabel.text = text2;
		// The icon name uses the enum text up to its first underscore, passed through ToTitleCase.
		// For PERFECT_RT_BOOST that is "PERFECT".
		this.boosterIconSprite.spriteName = "Underground-Booster-" + this.selectedBooster.ToString().Substring(0, this.selectedBooster.ToString().IndexOf("_", StringComparison.Ordinal)).ToTitleCase();
	}

	public void SelectPower()
	{
		this.selectedBooster = CarBooster.POWER_BOOST;
		this.Apply();
	}

	public void SelectGrip()
	{
		this.selectedBooster = CarBooster.GRIP_BOOST;
		this.Apply();
	}

	public void SelectNitro()
	{
		this.selectedBooster = CarBooster.NITRO_BOOST;
		this.Apply();
	}

	public void SelectPerfectRT()
	{
		this.selectedBooster = CarBooster.PERFECT_RT_BOOST;
		this.Apply();
	}
}
