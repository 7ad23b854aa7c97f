/*
 * Fills a blueprint improver's info panel: UPGRADE_1 and UPGRADE_2 get the upgrade label and star
 * icon, other types get the modify label and icon, and the icon background colour follows the star
 * count.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class InfoBlueprintSelection : MonoBehaviour
{
	[SerializeField]
	private UILabel buttonLabel;

	[SerializeField]
	private UISprite iconSprite;

	[SerializeField]
	private UISprite iconBGSprite;

	[SerializeField]
	private Color[] iconBGColors = new Color[0];

	public void Apply(InventoryItemModel inventoryItem, UpgradeBlueprintImprover improver)
	{
		if (improver.Type == UpgradeBlueprintImproverType.UPGRADE_1 || improver.Type == UpgradeBlueprintImproverType.UPGRADE_2)
		{
			buttonLabel.text = "labelBlueprintUpgrade".Localize();
			iconSprite.spriteName = "Crew_star";
		}
		else
		{
			buttonLabel.text = "labelBlueprintModify".Localize();
			iconSprite.spriteName = "Bluprints_icon_modify";
		}
		// Stars become a zero-based colour index clamped into the array. For example, 3 stars with
		// 2 colours gives Clamp(2, 0, 1) = 1.
		int num = Mathf.Clamp(improver.GetImproverStars() - 1, 0, iconBGColors.Length - 1);
		iconBGSprite.color = iconBGColors[num];
	}
}
