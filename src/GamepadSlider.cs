/*
 * Drives a Unity Slider from the gamepad's horizontal drag while the UI input module has that
 * slider selected, and is switched on only when a gamepad is present. Each frame the stick value
 * becomes a change of normalizedValue, scaled by frame time and Sensitivity.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class GamepadSlider : MonoBehaviour, IHighlightIcon
{
	[Inject] private SystemTools systemTools;
	[Inject] private UIManager uiManager;
	private Slider slider;

	[Header("How long does it takes to get from min to max in seconds")]
	public float Sensitivity = 0.5f;

	private void Awake()
	{
		DependencyInjector.Inject(this);
		enabled = systemTools.IsGamepadPresent();
		slider = GetComponent<Slider>();
		// With no Graphic on the object, a fully transparent Image is added so it has one without
		// drawing anything.
		if (enabled)
		{
			var g = GetComponent<Graphic>();
			if (g == null)
			{
				g = gameObject.AddComponent<Image>();
				g.color = Color.clear;
			}
		}
	}

	public string GetHelpIcon()
	{
		// Injects lazily in case this runs before Awake, and refreshes enabled; without a gamepad
		// the icon name is null.
		if (systemTools == null)
			DependencyInjector.Inject(this);

		enabled = systemTools.IsGamepadPresent();
		return systemTools.IsGamepadPresent() ? GamepadInput.GetSpriteName(GamepadInput.Button.RightStick) : null;
	}

	private void Update()
	{
		if (!uiManager.IsInputEnabled || uiManager.InputModule.Selected != slider)
			return;

		var dt = GamepadInput.GetDrag2().x;
		if (MathfUtils.EqualsByEpsilon(dt, 0))
			return;

		float

		valRange = slider.maxValue - slider.minValue;
		// A drag of 0.3 gives full speed: with Sensitivity 0.5 at 60 fps each frame adds about
		// 0.0167 / 0.5 = 0.033, crossing the range in half a second.
		float val = Time.deltaTime / Sensitivity * (dt / 0.3f);
		if (slider.wholeNumbers)
		{
			// Whole-number sliders move at least one step per frame: for range 0..10 the floor is
			// 1 / 10 = 0.1 of the normalized value, with the sign restored below.
			val = Mathf.Clamp(Mathf.Abs(val), 1f / valRange, 1);
			val *= Mathf.Sign(dt);
		}

		slider.normalizedValue += val;

	}

}
