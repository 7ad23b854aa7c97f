/*
 * Fills the missing-resources row for an upgrade. The amount label appears only when some amount
 * is missing, and the consumable row shows just the first missing consumable's icon, name and
 * count. An optional grid is then told to reposition its children.
 */
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ResourcesForUpgrade : MonoBehaviour
{
	[Inject] EVTELIX.Settings settings;

	[SerializeField] GameObject AmountObject;
	[SerializeField] GameObject ConsumableItemObject;

	[SerializeField] UILabel AmountLabel;
	[SerializeField] UILabel ConsumableNameLabel;
	[SerializeField] UILabel ConsumableCountLabel;

	[SerializeField] UISprite ConsumableItemIcon;

	[SerializeField] UIGrid GridLayout;

	public void UpdateMissing(Price required, Price missing)
	{
		DependencyInjector.Inject(this);

		// activeSelf mirrors the value just set, so the label is formatted only when
		// missing.Amount is above zero.
		AmountObject.SetActive(missing.Amount > 0);
		if (AmountObject.activeSelf)
		{
			AmountLabel.text = Price.Format(missing.Amount);
		}

		var haveConsumables = missing.HaveConsumables();
		ConsumableItemObject.SetActive(haveConsumables);
		if (haveConsumables)
		{
			var haveConsumable = missing.Consumables.First();
			ConsumableItemIcon.spriteName = "Consumable-" + haveConsumable.Key;
			ConsumableNameLabel.text = haveConsumable.Key.Localize();
			ConsumableCountLabel.text = haveConsumable.Value.ToString();
		}

		if (GridLayout != null)
		{
			GridLayout.repositionNow = true;
		}
	}
}
