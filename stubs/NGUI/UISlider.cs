// Stand-in for NGUI's UISlider (NGUI can't be had here): a 0..1 value that runs its listeners on change.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public FillDirection fillDirection = FillDirection.LeftToRight;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onChangeByUser = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            value = Mathf.Clamp01(value);
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}
