/*
 * Each instance is one labelled tuning row: a UI slider holding a raw value, a text showing that
 * value scaled and formatted, a colour tab, and a toggle marking the row as selected. Setup is a
 * fluent chain whose order matters. Init sets the scale and format that SetSliderValues uses to
 * write the first text, and SetCallback supplies the handler that both listeners call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TuningGearboxSlider : MonoBehaviour
{
    [SerializeField]
    Text label;

    [SerializeField]
    Slider slider;

    [SerializeField]
    Text value;

    [SerializeField]
    Image tabColor;

    [SerializeField]
    Toggle toggle;

    Action<TuningGearboxSlider> onChanged;

    float multiplier;
    string format;
    bool lastToggleVal;

    /// <summary>
    /// The setter swaps in an empty event so the programmatic change skips the value listener (no
    /// toggle activation, no callback). It then restores the event and refreshes the text.
    /// </summary>
    public float CurrentVal
    {
        get
        {
            return slider.value;
        }
        set
        {
            var temp = slider.onValueChanged;
            slider.onValueChanged = new Slider.SliderEvent();

            slider.value = value;

            slider.onValueChanged = temp;

            UpdateValueText();
        }
    }

    public Slider Slider { get { return slider; } }

    public void ActivateToggle()
    {
        toggle.isOn = true;
    }

    public TuningGearboxSlider Init(string labelText, float coef = 0.001f, string format = "0.000")
    {
        label.text = labelText;
        multiplier = coef;
        this.format = format;

        // Calls back only when the toggle switches to on. lastToggleVal drops repeat notifications
        // of the same state.
        toggle.onValueChanged.AddListener(val =>
        {
            if (lastToggleVal == val)
            {
                return;
            }

            lastToggleVal = val;

            if (lastToggleVal)
                onChanged.Fire(this);
        });

        return this;
    }

    public TuningGearboxSlider SetSliderValues(float currentValue, float min, float max)
    {
        slider.minValue = min;
        slider.maxValue = max;
        // The value is set before the listener is added, so the initial value doesn't trigger the
        // callback.
        slider.value = currentValue;

        // User moves refresh the text, turn the row's toggle on and then call back.
        slider.onValueChanged.AddListener(a =>
        {
            UpdateValueText();
            toggle.isOn = true;
            onChanged.Fire(this);
        });
        UpdateValueText();

        return this;
    }

    public TuningGearboxSlider SetCallback(Action<TuningGearboxSlider> onChanged)
    {
        this.onChanged = onChanged;
        return this;
    }

    public TuningGearboxSlider SetTabColor(Color c)
    {
        tabColor.color = c;
        return this;
    }

    public TuningGearboxSlider SetToggleGroup(ToggleGroup group)
    {
        toggle.group = group;
        return this;
    }

    public string FormatCurrentValue()
    {
        // The comma is replaced by a dot so cultures with a comma decimal separator still show a
        // dot.
        return (slider.value * multiplier).ToString(format).Replace(',', '.');
    }

    public void SetFormatedCurrentVal(float val)
    {
        // Converts a displayed value back to raw: 1.25 with multiplier 0.001 gives 1250. Assigning
        // slider.value directly clamps it to the slider range and runs the value listener.
        val /= multiplier;
        slider.value = val;
    }

    public void AdjustFormatedCurrent(float adjustment)
    {
        // The adjustment is also in display units: +0.01 at multiplier 0.001 adds 10 raw.
        adjustment /= multiplier;
        slider.value += adjustment;
    }

    private void UpdateValueText()
    {
        value.text = FormatCurrentValue();
    }
}
