/*
 * ShowTooltip loads the Tooltip prefab from Resources, parents the copy to the target widget and
 * lets Show place it at the chosen corner. Update counts the show time down in unscaled time. Hide
 * destroys the object and fires onHidden once.
 */
using System;
using UnityEngine;

/// <summary>
/// A tooltip shown at a corner of a widget; it hides after its show time, or when tapped if it
/// has none.
/// </summary>
public class TooltipSubcontroller : MonoBehaviour
{
	public enum TooltipSide
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	private const string PrefabName = "Tooltip";

	[SerializeField]
	private UILabel label;

	private float timeLeft;
	private Action onHidden;

	public static TooltipSubcontroller ShowTooltip(UIWidget target, TooltipSide side, string text, float showTime = 0f,
		Action onHidden = null, int fontSize = 0, int width = 0)
	{
		var tooltip = Instantiate(Resources.Load<TooltipSubcontroller>(PrefabName), target.transform);
		tooltip.Show(target, side, text, showTime, onHidden, fontSize, width);
		return tooltip;
	}

	private void Show(UIWidget target, TooltipSide side, string text, float showTime, Action onHidden, int fontSize, int width)
	{
		label.text = text;
		if (fontSize > 0)
		{
			label.fontSize = fontSize;
		}
		if (width > 0)
		{
			label.width = width;
		}
		var right = side == TooltipSide.TopRight || side == TooltipSide.BottomRight;
		var top = side == TooltipSide.TopLeft || side == TooltipSide.TopRight;
		// Corners lie half the widget's size from its local origin: a 200 by 80 widget with
		// BottomRight places the tooltip at (100, -40).
		transform.localPosition = new Vector3((right ? 1 : -1) * target.width / 2f, (top ? 1 : -1) * target.height / 2f, 0f);
		timeLeft = showTime;
		this.onHidden = onHidden;
	}

	private void Update()
	{
		// A show time of zero or less never counts down, so such a tooltip stays until it is
		// clicked or hidden by code.
		if (timeLeft <= 0f)
		{
			return;
		}
		// Unscaled time keeps the countdown going while the game is paused or slowed.
		timeLeft -= Time.unscaledDeltaTime;
		if (timeLeft <= 0f)
		{
			Hide();
		}
	}

	private void OnClick()
	{
		Hide();
	}

	public void Hide()
	{
		Destroy(gameObject);
		// Destroy takes effect after the current frame's update, so the callback still runs on a
		// live object.
		onHidden.Fire();
		onHidden = null;
	}
}
