using System;
using UnityEngine;

/// <summary>
/// A tap on this object opens its input for typing a whole number; the typed text is read as a
/// number, clamped to the range given at Init and reported when it differs from the value held.
/// Text that is no number puts the held value back.
/// </summary>
public class IntValueInputOnClick : MonoBehaviour
{
	[SerializeField]
	private UIInput input;

	private int value;
	private int minValue;
	private int maxValue;
	private Action<int> onValueChanged;

	public void Init(int value, int minValue, int maxValue, Action<int> onValueChanged)
	{
		this.value = value;
		this.minValue = minValue;
		this.maxValue = maxValue;
		this.onValueChanged = onValueChanged;

		input.onChange.Clear();
		input.value = value.ToString();
		input.onChange.Add(new EventDelegate(OnInputChanged));
	}

	private void OnClick()
	{
		input.isSelected = true;
	}

	private void OnInputChanged()
	{
		int typed;
		if (!int.TryParse(input.value, out typed))
		{
			input.value = value.ToString();
			return;
		}
		typed = Mathf.Clamp(typed, minValue, maxValue);
		input.value = typed.ToString();
		if (typed == value)
		{
			return;
		}
		value = typed;
		onValueChanged.Fire(value);
	}
}
