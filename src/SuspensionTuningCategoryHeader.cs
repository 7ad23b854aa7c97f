/*
 * Header row for one suspension tuning category. Init shows the localized category name, picks a
 * color from the gradient by the type's position among the enum values, tints all categoryColors
 * images with it and then shows one star per tuning level. The panel reads Color for its upgrade
 * event, so Init must run before that.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionTuningCategoryHeader : MonoBehaviour
{
	[SerializeField]
	private Text categoryName;
	[SerializeField]
	private Image[] currentLevelStars;
	[SerializeField]
	private Image[] categoryColors;
	[SerializeField]
	private ColorGradient colorGradient;

	public SuspensionTuningType SuspensionType { get; private set; }

	public Color Color { get; private set; }

	public void Init(SuspensionTuningType type, SuspensionTuningLevel? level)
	{
		DependencyInjector.Inject(this);
		this.SuspensionType = type;
		this.categoryName.text = ("Upgrade_SUSPENSION_" + this.SuspensionType).Localize();
		int num = Enum.GetValues(typeof(SuspensionTuningType)).Length;
		// Passes the enum value minus one together with the number of enum members; for example,
		// value 3 of 5 members gives GetColor(2, 5).
		this.Color = this.colorGradient.GetColor((int)this.SuspensionType - 1, num);
		Image[] array = this.categoryColors;
		for (int i = 0; i < array.Length; i++)
		{
			Image image = array[i];
			image.color = this.Color;
		}
		this.UpdateLevel(level);
	}

	public void UpdateLevel(SuspensionTuningLevel? level)
	{
		// A null level defaults to 0 and hides every star, while level value n shows the first n
		// stars.
		int num = (int)level.GetValueOrDefault();
		for (int i = 0; i < this.currentLevelStars.Length; i++)
		{
			this.currentLevelStars[i].gameObject.SetActive(i < num);
		}
	}
}
