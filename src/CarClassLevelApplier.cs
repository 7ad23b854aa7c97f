/*
 * Shows one sprite per tier of a car class level by reusing this object's children in order. It
 * then refreshes the attached NguiLayout, forced or plain as the flags say, on Apply and on
 * enable.
 */
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;

public class CarClassLevelApplier : MonoBehaviour
{
	[SerializeField]
	private bool updateSelfLayout = true;

	[SerializeField]
	private bool isSelfLayoutUpdateForce = true;

	private NguiLayout layout;
	private NguiLayout Layout
	{
		get
		{
			if (layout == null)
			{
				layout = GetComponent<NguiLayout>();
			}

			return layout;
		}
	}

	private void OnEnable()
	{
		UpdateEnvironment();
	}

	/// <summary>
	/// A null level leaves the children as they are and only refreshes the layout. Child i shows
	/// tier i; children past the tier count, or without a UISprite, are hidden.
	/// </summary>
	public void Apply(CarClassLevel? carClassLevel)
	{
		if (carClassLevel.HasValue)
		{
			List<CarClassTier> carClassTiers = carClassLevel.Value.ToClassTierKeysList();
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform child = transform.GetChild(i);
				UISprite childSprite = child.GetComponent<UISprite>();

				if (childSprite != null && i < carClassTiers.Count)
				{
					childSprite.gameObject.SetActive(true);
					childSprite.gameObject.name = "Class_" + i;
					childSprite.spriteName = carClassTiers[i].GetIconName();
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
		}

		UpdateEnvironment();
	}

	private void UpdateEnvironment()
	{
		if (updateSelfLayout && Layout != null)
		{
			if (isSelfLayoutUpdateForce)
			{
				Layout.ForceExecute();
			}
			else
			{
				Layout.Execute();
			}
		}
	}
}
