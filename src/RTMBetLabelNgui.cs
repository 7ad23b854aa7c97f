/*
 * Shows a realtime bet on a UILabel as a signed amount with a currency prefix, coloured for cash
 * or gold. A null bet hides the object.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class RTMBetLabelNgui : MonoBehaviour
{
	private UILabel cachedLabel;

	[SerializeField]
	private Color cashColor = Color.white;

	[SerializeField]
	private Color goldColor = UiFormat.GOLD_COLOR;

	private UILabel label
	{
		get
		{
			if (cachedLabel == null)
			{
				cachedLabel = GetComponent<UILabel>();
			}

			// Every access activates the object, so SetCash or SetGold re-shows a label that
			// ParseBet hid.
			gameObject.SetActive(true);

			return cachedLabel;
		}
	}

	public void ParseBet(RealtimeBet bet)
	{
		if (bet == null)
		{
			gameObject.SetActive(false);
		}
		else if (bet.Gold != 0)
		{
			SetGold(bet.Gold);
		}
		else
		{
			SetCash(bet.Cash);
		}
	}

	public void SetCash(int amount)
	{
		label.text = amount < 0 ? "-" : string.Empty;
		// The sign goes before the prefix character, e.g. -50 becomes "-" then the prefix then
		// "50".
		label.text += $"~{Mathf.Abs(amount)}";
		label.color = cashColor;
	}

	public void SetGold(int amount)
	{
		label.text = amount < 0 ? "-" : string.Empty;
		label.text += $"№{Mathf.Abs(amount)}";
		label.color = goldColor;
	}
}
