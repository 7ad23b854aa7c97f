/*
 * Represents one decal pack in a universal list. Init shows the pack icon and localized name and
 * subscribes to selection changes. On each change the row toggles its selection frame, gets
 * gamepad highlight when selected, and remembers its previous selection. The new marker appears if
 * any decal in the pack is new. It hides on selection, and leaving the pack records all its decals
 * as seen.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class DecalPackSubcontroller : UListSubcontrollerWithPressingObject
{
	[Inject] private Settings settings;
	[Inject] private CustomizationManager customizationManager;
	[SerializeField] private UITexture packIconTexture;
	[SerializeField] private UILabel packNameLabel;
	[SerializeField] private GameObject selectionGO;
	[SerializeField] private GameObject newMarker;

	private UniversalList parentList;
	private NGUINavigationItem navigationItem;

	private DecalPackDesc decalPackDesc;
	private bool isCurrentlySelected;

	public void Init(UniversalList list, DecalPackDesc decalPackDesc)
	{
		DependencyInjector.Inject(this);
		
		this.decalPackDesc = decalPackDesc;
		
		parentList = list;
		navigationItem = GetComponent<NGUINavigationItem>();

		packIconTexture.mainTexture = decalPackDesc.icon;
		packNameLabel.text = ("labelDecals" + decalPackDesc.name).Localize();
		parentList.OnSelectionChange += UpdateSelection;

		UpdateSelection();
		InitNewMarker();
	}

	private void UpdateSelection()
	{
		// Selection events are ignored while this row is null or inactive.
		if (this.IsNullOrInactive())
		{
			return;
		}
		bool selected = parentList.SelectedItemGO == gameObject;
		selectionGO.SetActive(selected);
		if (selected && navigationItem != null)
		{
			NGUINavigationRoot.Instance.HighlightIfGamepad(navigationItem);
		}
		UpdateNewMarker(selected);

		isCurrentlySelected = selected;
	}

	private void UpdateNewMarker(bool selected)
	{
		if (selected)
		{
			newMarker.SetActive(false);
		}

		// Decals are marked seen only when selection leaves this pack, not when it is entered.
		if (!selected && isCurrentlySelected)
		{
			foreach (DecalPackDesc.DecalInfo decalInfo in decalPackDesc.info)
			{
				customizationManager.AddToSeenNewDecals(decalInfo.id);
			}
			newMarker.SetActive(false);	
		}
	}

	private void InitNewMarker()
	{
		newMarker.SetActive(false);
		// Without a configured new-decals list, no marker is shown.
		if (settings.Config.NewDecals == null)
		{
			return;
		}
		foreach (DecalPackDesc.DecalInfo decalInfo in decalPackDesc.info)
		{
			if (customizationManager.IsNewDecal(decalInfo.id))
			{
				newMarker.SetActive(true);
				return;
			}
		}
	}
}
