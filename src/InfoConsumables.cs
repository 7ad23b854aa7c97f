/*
 * Shows details for one of five consumable kits and the owned count against the limit for each.
 * Apply re-renders the stored selection. Each Select method passes a consumable to Refresh, which
 * resolves it to a list index and toggles the selection rects. Refresh also colours every count
 * and name label red once the owned amount reaches its limit, then sets the localized name, icon
 * and earn hint. Limits come from config plus the VIP manager's extra slots.
 */
using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InfoConsumables : MonoBehaviour
{
	[Inject]
	private Settings settings;

	[Inject]
	private VipManager vipManager;

	/// <summary>
	/// Index into consumablesList. It starts at 0, so Apply before any selection shows
	/// ENGINE_UPGRADE_KIT.
	/// </summary>
	private int selectedIndex;

	[SerializeField]
	private UILabel consumableNameLabel;

	[SerializeField]
	private UISprite consumableIconSprite;

	[SerializeField]
	private UILabel consumableSecondaryDescriptionLabel;

	/// <summary>
	/// This order decides which selection rect, count label and name label belong to each
	/// consumable.
	/// </summary>
	private readonly List<Consumable> consumablesList = new List<Consumable>
	{
		Consumable.ENGINE_UPGRADE_KIT,
		Consumable.TRANSMISSION_UPGRADE_KIT,
		Consumable.WEIGHT_REDUCTION_KIT,
		Consumable.NITROUS_KIT,
		Consumable.TIRE_PREP
	};

	[SerializeField]
	private UIRect[] selectionRects = new UIRect[0];

	[SerializeField]
	private UILabel[] countLabels = new UILabel[0];

	[SerializeField]
	private UILabel[] nameLabels = new UILabel[0];

	private void Awake()
	{
		this.InjectDependency();
	}

	public void Apply()
	{
		this.Refresh(this.consumablesList[this.selectedIndex]);
	}

	private void Refresh(Consumable consumableToSelect)
	{
		// A consumable not in the list falls back to index 0.
		this.selectedIndex = (this.consumablesList.Contains(consumableToSelect) ? this.consumablesList.IndexOf(consumableToSelect) : 0);
		Consumable consumable = this.consumablesList[this.selectedIndex];
		for (int i = 0; i < this.selectionRects.Length; i++)
		{
			this.selectionRects[i].SetVisibility(i == this.selectedIndex, false);
		}
		// Each j indexes consumablesList and nameLabels as well as countLabels, so both need at
		// least as many entries as countLabels.
		for (int j = 0; j < this.countLabels.Length; j++)
		{
			Consumable key = this.consumablesList[j];
			int owned = this.settings.Profile.GetConsumable(key);
			string colorTag = "[FFFFFF]";
			// With no limits table the base is 0, so the limit is only the VIP slots. For example,
			// 2 extra slots with 2 owned gives "[FF0000]x2/2[-]".
			int limit = (this.settings.Config.ConsumableLimits == null) ? 0 : this.settings.Config.ConsumableLimits[key];
			limit += this.vipManager.GetAdditionalConsumablesSlots();
			if (owned >= limit)
			{
				colorTag = "[FF0000]";
			}
			this.countLabels[j].text = string.Concat(new object[]
			{
				colorTag,
				"x",
				owned,
				"/",
				limit,
				"[-]"
			});
			UILabel nameLabel = this.nameLabels[j];
			// The colour tags added by an earlier refresh are removed before the name is wrapped again.
			string nameText = nameLabel.text;
			if ((nameText.StartsWith("[FFFFFF]") || nameText.StartsWith("[FF0000]")) && nameText.EndsWith("[-]"))
			{
				// Drops the 8-character opening tag and the 3-character closing tag, e.g.
				// "[FF0000]Nitro[-]" becomes "Nitro".
				nameText = nameText.Substring(8, nameText.Length - 11);
			}
			nameLabel.text = colorTag + nameText + "[-]";
		}
		// The enum name forms both keys directly, e.g. "Consumable_TIRE_PREP" for the text and
		// "Consumable-TIRE_PREP" for the sprite.
		this.consumableNameLabel.text = ("Consumable_" + consumable).Localize();
		this.consumableIconSprite.spriteName = "Consumable-" + consumable;
		if (consumable == Consumable.ENGINE_UPGRADE_KIT)
		{
			this.consumableSecondaryDescriptionLabel.text = "EngineKitEarnLabel".Localize();
		}
		else if (consumable == Consumable.TRANSMISSION_UPGRADE_KIT)
		{
			this.consumableSecondaryDescriptionLabel.text = "TransmissionKitEarnLabel".Localize();
		}
		else if (consumable == Consumable.WEIGHT_REDUCTION_KIT)
		{
			this.consumableSecondaryDescriptionLabel.text = "WeightKitEarnLabel".Localize();
		}
		else if (consumable == Consumable.NITROUS_KIT)
		{
			this.consumableSecondaryDescriptionLabel.text = "NitrousKitEarnLabel".Localize();
		}
		else if (consumable == Consumable.TIRE_PREP)
		{
			this.consumableSecondaryDescriptionLabel.text = "TireKitEarnLabel".Localize();
		}
		else
		{
			this.consumableSecondaryDescriptionLabel.text = string.Empty;
		}
	}

	public void SelectEngine()
	{
		this.Refresh(Consumable.ENGINE_UPGRADE_KIT);
	}

	public void SelectTransmission()
	{
		this.Refresh(Consumable.TRANSMISSION_UPGRADE_KIT);
	}

	public void SelectWeight()
	{
		this.Refresh(Consumable.WEIGHT_REDUCTION_KIT);
	}

	public void SelectNitrous()
	{
		this.Refresh(Consumable.NITROUS_KIT);
	}

	public void SelectTire()
	{
		this.Refresh(Consumable.TIRE_PREP);
	}
}
