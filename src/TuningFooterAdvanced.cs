/*
 * A numeric editor bound to the most recently set TuningGearboxSlider. Six adjust buttons each add
 * the number shown on their own label, read on pointer down. A typed value is applied when editing
 * ends, and the field is always rewritten from the slider afterwards, so a rejected entry reverts.
 * UpdateAdjustmentBtns relabels the buttons from a preset such as THOUSANDS or FRACTIONS, where
 * null entries hide a button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using EVTELIX;

public class TuningFooterAdvanced : MonoBehaviour
{

    [Serializable]
    public struct AdjustBtns
    {
        public EventTrigger Trigger;
        public Text Text;
    }

    [SerializeField]
    private InputField inputField;

    
    [Header("6 entries!")]
    [SerializeField]
    private AdjustBtns[] adjustBtns;

    /// <summary>
    /// Each preset holds six steps that map to the buttons by index, from the largest decrease to
    /// the largest increase.
    /// </summary>
    public static readonly float?[] THOUSANDS = new float?[] { -1000, -100, -10, +10, +100, +1000 };
    public static readonly float?[] FRACTIONS = new float?[] { -0.1f, -0.01f, -0.001f, 0.001f, 0.01f, 0.1f };

    TuningGearboxSlider lastSlider;
    private void Awake()
    {
        this.inputField.onEndEdit.AddListener(OnCurrentValueChange);
        foreach (var val in this.adjustBtns)
        {
            // copy by val
            AdjustBtns btn = val;
            // calling button
            Action caller = () =>
            {
                if (this.lastSlider != null)
                {
                    // The step is parsed from the button's label, so the label text set by
                    // UpdateAdjustmentBtns is the step itself: "+100" adds 100.
                    float f = Convert.ToSingle(btn.Text.text);
                    this.lastSlider.AdjustFormatedCurrent(f);
                }
            };
            EventTrigger.TriggerEvent @event = new EventTrigger.TriggerEvent();
            // register adjustment caller
            @event.AddListener(delegate (BaseEventData d)
            {
                // fire adjustment
                caller.Fire();
            });
            // add entry
            btn.Trigger.triggers.Add(new EventTrigger.Entry() { eventID = EventTriggerType.PointerDown, callback = @event });
        }
    }

    public void SetCurrentValue(TuningGearboxSlider slider)
    {
        this.lastSlider = slider;
        this.inputField.text = slider.FormatCurrentValue();
    }

    public void OnReset()
    {
        if (this.lastSlider != null)
        {
            this.SetCurrentValue(lastSlider);
        }
    }

    public void UpdateAdjustmentBtns(float?[] values)
    {
        // Stops at the shorter array, so buttons past the end of values keep their previous state.
        for (int i = 0; i < values.Length && i < this.adjustBtns.Length; i++)
        {
            this.adjustBtns[i].Trigger.gameObject.SetActive(values[i].HasValue);
            if (values[i].HasValue)
            {
                String s = string.Empty;
                if(values[i].Value > 0)
                {
                    s = "+";
                }
                // Positive values get a leading plus: 100 shows as "+100" and -0.01 as "-0.01".
                this.adjustBtns[i].Text.text = s + values[i].Value;
            }
        }
    }

    void OnCurrentValueChange(string strVal)
    {
        if(this.lastSlider == null)
        {
            return;
        }

        string formatedCurrentValue = this.lastSlider.FormatCurrentValue();
        // Text that already matches the slider's formatted value is ignored.
        if(string.Equals(formatedCurrentValue, strVal))
        {
            return;
        }
        
          try {
            // Text that fails to parse is dropped without an error; the field is then reset from
            // the slider below.
            float f = Convert.ToSingle(strVal);
            this.lastSlider.SetFormatedCurrentVal(f);
          } catch (Exception) {
          }

        this.SetCurrentValue(lastSlider);
    }
}
