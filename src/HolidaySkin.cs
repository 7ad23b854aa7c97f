/*
 * On start, while a holiday is active, each skin entry whose appearance equals the current holiday
 * hides every listed scene object and instantiates its prefab under its anchor. A null current
 * holiday matches no entry.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class HolidaySkin : MonoBehaviour
{
	[Inject] HolidayManager holidayManager;
	[Inject] UIAssetManager assetManager;

	[SerializeField] GameObject[] deactivateSceneObjects;
	[SerializeField] EventSkin[] eventSkins;

	[System.Serializable]
	public struct EventSkin
	{
		public SpecialAppearance SpecialAppearance;
		public RectTransform Anchor;
		public RectTransform SkinPrefab;
	}

	void Start()
	{
		DependencyInjector.Inject(this);

		if (!holidayManager.IsHolidayActive)
		{
			return;
		}

		foreach (var c in eventSkins)
		{
			if (holidayManager.CurrentHoliday == c.SpecialAppearance)
			{
				foreach (var g in deactivateSceneObjects)
				{
					g.SetActive(false);
				}
				assetManager.InstantiatePrefab<RectTransform>(c.SkinPrefab, c.Anchor);
			}
		}
	}
}
