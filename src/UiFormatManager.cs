/*
 * Formats shared UI values: a price's first consumable as an icon with an "x" count, and server
 * race times with three decimals.
 */
using System.Linq;
using UnityEngine.UI;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class UiFormatManager
{
	[Inject] private EVTELIX.Settings settings;
	[Inject] private SpriteManager spriteManager;

	public void FormatConsumables(Image icon, Text count, Price price)
	{
		icon.gameObject.SetActive(price.HaveConsumables());
		count.gameObject.SetActive(price.HaveConsumables());
		
		if (!price.HaveConsumables())
		{
			return;
		}
		
		// Only the first consumable is shown; a count of 3 reads "x3".
		var consumable = price.Consumables.First();
		icon.sprite = spriteManager.GetConsumableIcon(consumable.Key);
		count.text = "x" + consumable.Value;
	}

    public string FormatRaceTime(int serverTime)
    {
        // "#0.000" keeps at least one integer digit and rounds to three decimals, so 12.3456
        // becomes "12.346".
        return MathfUtils.FromServerValue(serverTime).ToString("#0.000");
    }
}
