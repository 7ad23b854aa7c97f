/*
 * Editor screen that spawns one ControlEditor for each non-hidden control in the drift controls
 * config and flags editors that overlap. The steering and acceleration toggles swap the active
 * scheme and rebuild every editor. Reset restores the default placements. Leaving with an invalid
 * placement asks the user first.
 */
using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ControlsEditorScreen : ScreenController
{
	[Inject] private DriftControlManager controlManager;
	[Inject] private UIAssetManager assetManager;

	[Header("Controls")]
	[SerializeField] private ControlEditor controlEditorPrefab;
	[SerializeField] private RectTransform draggableArea;
	[SerializeField] private Button resetButton;

	[Header("Menu")] 
	[SerializeField] private List<DriftControToggle> steeringSchemes;
	[SerializeField] private List<DriftControToggle> accelSchemes;

	[Header("Sounds")] 
	[SerializeField] private AudioClip onBadPlacementExit;

	private readonly List<ControlEditor> spawnedEditors = new List<ControlEditor>();

	protected override void Start()
	{
		base.Start();
		controlManager.ValidateConfigSetup();

		// The inactive prefab also acts as the template, and its parent holds the spawned copies.
		controlEditorPrefab.gameObject.SetActive(false);
		resetButton.onClick.AddListener(ResetToDefault);

		foreach (var scheme in steeringSchemes)
		{
			scheme.Toggle.isOn = controlManager.Contains(scheme.Control);
			// Each closure captures its own copy of the scheme.
			var cachedscheme = scheme;
			scheme.Toggle.onValueChanged.AddListener(v =>
			{
				// Only switching a toggle on swaps the scheme, so the toggle that turns off in the
				// same group does nothing.
				if (v)
				{
					controlManager.SwapSteeringControl(cachedscheme.Control);
					RespawnControls();
				}
			});
		}

		foreach (var scheme in accelSchemes)
		{
			scheme.Toggle.isOn = controlManager.Contains(scheme.Control);
			var cachedscheme = scheme;
			scheme.Toggle.onValueChanged.AddListener(v =>
			{
				if (v)
				{
					controlManager.SwapAccelerationControl(cachedscheme.Control);
					RespawnControls();
				}
			});
		}

		RespawnControls();
		// Single touch keeps two pointers from dragging editors at once.
		uiManager.InputModule.Multitouch = false;
	}

	public override void OnBackPressed()
	{
		if (!controlManager.IsPlacementConfigValid())
		{
			AudioTools.PlaySound(onBadPlacementExit, 1, 1);
			// Choosing "#ok" does nothing and keeps the screen open. Choosing "#no" closes it.
			uiManager.Alert.Confirm("#config is not valid and is going to be restored to default if you leave. Keep editing?",
				"#ok", () => { }, "#no", CloseScreen);
		}
		else
		{
			base.OnBackPressed();
		}
	}

	private void ResetToDefault()
	{
		controlManager.ResetPlacements();
		RespawnControls();
		// The toggles are synced again because a reset can change which schemes are in the config.
		UpdateMenuToggles();
	}

	private void RespawnControls()
	{
		if (spawnedEditors.Count != 0)
		{
			foreach (var item in spawnedEditors)
			{
				// Immediate destruction removes the old editors from the parent before the new
				// ones are created there.
				DestroyImmediate(item.gameObject);
			}
			spawnedEditors.Clear();
		}
		foreach (var controlSetup in controlManager.DriftControlsConfig.Controls)
		{
			if (controlSetup.Control.IsHidden())
			{
				continue;
			}
			var instanceRoot = assetManager.InstantiatePrefab<ControlEditor>(controlEditorPrefab
				, controlEditorPrefab.transform.parent, controlSetup.Control.ToString(), true);
			instanceRoot.Init(controlSetup, draggableArea);
			instanceRoot.OnRectUpdated = UpdateControlIntersection;
			spawnedEditors.Add(instanceRoot);
		}
		UpdateControlIntersection();
	}

	private void UpdateControlIntersection()
	{
		// Clears every editor first, then checks each pair once (j > i). An editor stays marked if
		// it overlaps any other editor.
		for (int i = 0; i < spawnedEditors.Count; i++)
		{
			spawnedEditors[i].MarkNotIntersected();
		}

		for (int i = 0; i < spawnedEditors.Count; i++)
		{
			Bounds firstBounds = spawnedEditors[i].RectTransform.GetWorldBounds();
			for (int j = i + 1; j < spawnedEditors.Count; j++)
			{
				Bounds secondBounds = spawnedEditors[j].RectTransform.GetWorldBounds();
				if (firstBounds.Intersects(secondBounds))
				{
					spawnedEditors[i].MarkIntersected();
					spawnedEditors[j].MarkIntersected();
				}
			}
		}
	}

	private void UpdateMenuToggles()
	{
		for (int i = 0; i < steeringSchemes.Count; i++)
		{
			steeringSchemes[i].Toggle.isOn = controlManager.Contains(steeringSchemes[i].Control);
		}

		for (int i = 0; i < accelSchemes.Count; i++)
		{
			accelSchemes[i].Toggle.isOn = controlManager.Contains(accelSchemes[i].Control);
		}
	}
}
