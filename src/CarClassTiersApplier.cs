/*
 * Shows car class tier icons as copies of a hidden prefab kept in a pool under this object, one
 * copy per tier, then refreshes the attached NguiLayout. Apply hides every pooled copy, fills as
 * many as needed from the start of the pool and runs the layout refresh; new copies are made only
 * when the pool is too short.
 */
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;

public class CarClassTiersApplier : MonoBehaviour
{
	[SerializeField]
	private GameObject classSpriteGOPrefab;
	[SerializeField]
	private bool showOnlyHighestClass;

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

	private readonly List<GameObject> cachedClassSpriteGOs = new List<GameObject>();

	private void Awake()
	{
		classSpriteGOPrefab.SetActive(false);
	}

	private void OnEnable()
	{
		UpdateEnvironment();
	}

	public void Apply(IEnumerable<CarClassTier> carClassTiers)
	{
		Clear();
		UpdateWithList(carClassTiers);
		UpdateEnvironment();
	}

	private void UpdateWithList(IEnumerable<CarClassTier> values)
	{
		if (values != null)
		{
			List<CarClassTier> newValues = new List<CarClassTier>(values);

			if (showOnlyHighestClass)
			{
				// Drops the lesser of the first two until one remains, a tie dropping the first;
				// classes 2, 5, 3 become 5, 3 and then 5.
				while (newValues.Count > 1)
				{
					newValues.RemoveAt(newValues[0].CarClass > newValues[1].CarClass ? 1 : 0);
				}
			}

			for (int index = 0; index < newValues.Count; ++index)
			{
				GameObject classSpriteGO = GetClassSpriteGO(index);
				UISprite classSpriteGOSprite = classSpriteGO.GetComponent<UISprite>();
				classSpriteGOSprite.spriteName = newValues[index].GetIconName();
				classSpriteGO.SetActive(true);
			}
		}
	}

	private void Clear()
	{
		foreach (GameObject classSpriteGO in cachedClassSpriteGOs)
		{
			classSpriteGO.SetActive(false);
		}
	}

	private GameObject GetClassSpriteGO(int index)
	{
		if (index < 0)
		{
			index = 0;
		}

		// Grows the pool up to index; copies are named from "02" upward, so index 0 is named "02".
		while (index >= cachedClassSpriteGOs.Count)
		{
			GameObject newClassSpriteGO = classSpriteGOPrefab.Instantiate(transform);
			newClassSpriteGO.SetActive(false);
			newClassSpriteGO.name = (index + 2).ToString("00");
			cachedClassSpriteGOs.Add(newClassSpriteGO);
		}

		return cachedClassSpriteGOs[index];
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
