/*
 * Popup for missing funds and consumables with OK and cancel paths. Each path clears the other
 * callback before closing, so at most one of them runs.
 */
using System;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class NotEnoughFundsAndConsumablesController : NguiScreenController
{
	[SerializeField] private UILabel premium;
	[SerializeField] private ResourcesForUpgrade resourcesForUpgrade;
	private Action onOkAction;
	private Action onCancelAction;

	public override void OnBackPressed()
	{
		onOkAction = null;
		CloseScreen(onCancelAction);
	}

	public void Init(Price missing, Price required, Action onOk = null, Action onCancel = null)
	{
		// The resource breakdown is optional. Without it, only the premium amount is shown.
		if (resourcesForUpgrade != null)
		{
			resourcesForUpgrade.UpdateMissing(required, missing);
		}
		onOkAction = onOk;
		onCancelAction = onCancel;
		premium.text = required.PremiumAmount.ToString();
	}

	public void OnOkClicked()
	{
		onCancelAction = null;
		CloseScreen(onOkAction);
	}
}
