/*
 * Shows one suspension category's state: the icon is black at level 0 or below and white above,
 * the background color is taken by level from InventoryItemTile.BackgroundColor, and a
 * notification mark shows when the manager has a pending upgrade for the type.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionTypeView : MonoBehaviour
{
	[InjectAttribute]
	private SuspensionManager suspensionManager;

	[SerializeField]
	private SuspensionTuningType type;

	[SerializeField]
	private Image background;

	[SerializeField]
	private Image icon;

	[SerializeField]
	private Toggle toggle;

	[SerializeField]
	private GameObject notificationMark;

	public SuspensionTuningType Type
	{
		get
		{
			return type;
		}
	}

	public Toggle Toggle
	{
		get
		{
			return toggle;
		}
	}

	public void UpdateView()
	{
		// Injection runs here only if the manager is still null.
		if (suspensionManager == null)
		{
			DependencyInjector.Inject(this);
		}
		int activeLevelInt = suspensionManager.GetActiveLevelInt(type);
		icon.color = ((activeLevelInt <= 0) ? Color.black : Color.white);
		background.color = InventoryItemTile.BackgroundColor[activeLevelInt];
		bool flag = suspensionManager.HasPendingUpgrade(type);
		notificationMark.gameObject.SetActive(flag);
	}
}
