/*
 * A generic popup screen. Init fills optional UI elements from an EventsPopupConfig, and any
 * element left unassigned in the inspector is skipped. It keeps the action and cancel callbacks
 * for the buttons. Texts are set only when given. Images and icons are shown or hidden based on
 * whether the config supplies them. Dependencies are injected at the start of Init, because
 * SetTexture and the upgrade icon need uiAssetManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameEventsPopupScreen : PlanimatedScreen
{
	[Inject] UIAssetManager uiAssetManager;

	[SerializeField] Text titleTxt;
	[SerializeField] Text plainTxt;
	[SerializeField] Transform listRoot;
	[SerializeField] Text listItemPrefab;
	[SerializeField] Text actionButtonTxt;
	[SerializeField] Text cancelButtonTxt;
	[SerializeField] GameObject cancelButton;
	[SerializeField] RawImage backgroundImage;
	[SerializeField] RawImage rawImage;
	[SerializeField] RawImage characterImage;
	[SerializeField] GameObject crewIcon;
	[SerializeField] Image upgradeCategoryIcon;
	[SerializeField] GameObject tuningRoot;
	[SerializeField] GameObject suspensionRoot;

	/// <summary>
	/// Set by Init; either may be null, in which case closing passes null.
	/// </summary>
	Action onAction;
	Action onCancel;

	/// <summary>
	/// The action button runs onAction; cancel and back run onCancel. Without onAction the action
	/// button closes like cancel.
	/// </summary>
	public void Init(EventsPopupConfig config, Action onAction = null, Action onCancel = null)
	{
		DependencyInjector.Inject(this);

		this.onAction = onAction;
		this.onCancel = onCancel;

		SetText(titleTxt, config.Title);
		SetText(plainTxt, config.PlainText);
		SetText(actionButtonTxt, config.ActionButtonText);
		SetText(cancelButtonTxt, config.CancelButtonText);
		if (cancelButton != null)
			cancelButton.SetActive(config.ShowCancelButton || !string.IsNullOrEmpty(config.CancelButtonText));

		if (listRoot != null && listItemPrefab != null)
		{
			// Old list items are destroyed first, so repeated Init calls do not pile up lines.
			foreach (Transform child in listRoot)
				Destroy(child.gameObject);
			// The list root is hidden when there are no lines.
			listRoot.gameObject.SetActive(config.ListText != null && config.ListText.Count > 0);
			if (config.ListText != null)
			{
				foreach (var line in config.ListText)
				{
					var item = Instantiate(listItemPrefab, listRoot);
					// Each copy is activated, so the prefab itself may be kept inactive as a
					// template.
					item.gameObject.SetActive(true);
					item.text = line;
				}
			}
		}

		SetTexture(backgroundImage, config.Background);
		SetTexture(rawImage, config.RawImage);
		// The character value is used as a name under "Characters/". When there is no character,
		// the image is hidden.
		SetTexture(characterImage, config.Character.HasValue ? "Characters/" + config.Character.Value : null);
		if (crewIcon != null)
			crewIcon.SetActive(config.EnableCrewIcon);
		if (upgradeCategoryIcon != null)
		{
			upgradeCategoryIcon.gameObject.SetActive(config.UpgradeCategory.HasValue);
			if (config.UpgradeCategory.HasValue)
				upgradeCategoryIcon.sprite = uiAssetManager.LoadSprite("Upgrades/" + config.UpgradeCategory.Value, true);
		}
		if (tuningRoot != null)
			tuningRoot.SetActive(config.IsTuningPopup);
		if (suspensionRoot != null)
			suspensionRoot.SetActive(config.IsSuspensionPopup);
	}

	static void SetText(Text label, string text)
	{
		// A null text leaves the label's current text in place; an empty string does clear it.
		if (label != null && text != null)
			label.text = text;
	}

	void SetTexture(RawImage image, string path)
	{
		if (image == null)
			return;
		// A null or empty path hides the image and loads nothing.
		image.gameObject.SetActive(!string.IsNullOrEmpty(path));
		if (!string.IsNullOrEmpty(path))
			image.texture = uiAssetManager.LoadTexture2D(path);
	}

	public void OnActionPressed()
	{
		// Falls back to onCancel when no action callback was given.
		CloseScreen(onAction ?? onCancel);
	}

	public void OnCancelPressed()
	{
		CloseScreen(onCancel);
	}

	public override void OnBackPressed()
	{
		// The back button closes the popup the same way as cancel.
		OnCancelPressed();
	}
}
