// Stand-in for NGUI's UIInput (NGUI can't be had here): an input field that keeps its value.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput selection;

    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = value;
            EventDelegate.Execute(onChange);
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) selection = this;
            else if (selection == this) selection = null;
        }
    }
}
