/*
 * Shows a bet as a single currency amount on a Text, hiding the object for a null bet.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class RealtimeBetLabel : MonoBehaviour
{
	private Text cachedLabel;

	private Text label
	{
		get
		{
			if (cachedLabel == null) cachedLabel = GetComponent<Text>();
			// Every access re-activates the object, so SetCash or SetGold shows a label hidden by
			// a null bet.
			gameObject.SetActive(true);
			return cachedLabel;
		}
	}

	public void ParseBet(RealtimeBet bet)
	{
		// Nonzero gold wins; otherwise cash is shown, even when it is zero.
		if (bet == null)
			gameObject.SetActive(false);
		else if (bet.Gold != 0)
			SetGold(bet.Gold);

		else
			SetCash(bet.Cash);

	}

	public void SetCash(int amount)
	{
		label.ShowSingleCurrency(amount, CurrencyType.CASH);
	}

	public void SetGold(int amount)
	{
		label.ShowSingleCurrency(amount, CurrencyType.GOLD);
	}

}
