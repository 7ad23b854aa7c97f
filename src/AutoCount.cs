/*
 * Counts a number shown in a Text or UILabel on this object from one integer to another, rewriting
 * the label every frame. It can add a currency marker to the number. Init sets the range and
 * currency before a Play. The value-sync overrides parse or write the label text through the text
 * property.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.UI;
using UnityEngine;

public class AutoCount : AutoAnimation
{
    #region Fields

    private string editorStartAnimText;

    private CurrencyType? currencyType;

    [SerializeField]
    private int from;

    [SerializeField]
    private int to;

    private Text uiText;
    private UILabel nguiText;

    #endregion


    #region Properties

    /// <summary>
    /// Reads prefer the Text. Writes go to both labels when both exist. With neither label, reads
    /// give null and writes are dropped.
    /// </summary>
    private string text
    {
        get
        {
            if (uiText != null)
            {
                return uiText.text;
            }

            if (nguiText != null)
            {
                return nguiText.text;
            }

            return null;
        }
        set
        {
            if (uiText != null)
            {
                uiText.text = value;
            }

            if (nguiText != null)
            {
                nguiText.text = value;
            }
        }
    }

    #endregion


    #region AutoAnimation

    public override void StartFromCurrentValue()
    {
        // Convert.ToInt16 needs text that parses as a 16-bit integer, so a label with a currency
        // prefix or a value above 32767 throws.
        from = Convert.ToInt16(text);
    }

    public override void CurrentValueFromStart()
    {
        text = from.ToString();
    }

    public override void EndFromCurrentValue()
    {
        to = Convert.ToInt16(text);
    }

    public override void CurrentValueFromEnd()
    {
        text = to.ToString();
    }

    public override void Editor_StartAnimation()
    {
        editorStartAnimText = text;
        base.Editor_StartAnimation();
    }

    public override void Editor_StopAnimation()
    {
        base.Editor_StopAnimation();
        text = editorStartAnimText;
    }

    #endregion


    #region Unity

    protected override void Start()
    {
        // Labels are looked up after base.Start. Play applies nothing by itself, so the first
        // Apply comes in a later Update, once they are set.
        base.Start();
        uiText = GetComponent<Text>();
        nguiText = GetComponent<UILabel>();
    }

    #endregion


    #region Methods

    public void Init(int from, int to, CurrencyType? currency = null)
    {
        this.from = from;
        this.to = to;
        currencyType = currency;
    }

    #endregion

    #region Timeline

    protected override void Apply(float curveVal)
    {
        // The cast truncates toward zero: from 0 to 10 at curve 0.55 gives 5.5, shown as 5.
        var c = (int)LerpUnclamped(from, to, curveVal);

        if (currencyType != null && uiText != null)
        {
            uiText.ShowSingleCurrency(c, currencyType.Value);
        }
        else
        {
            var str = string.Empty;
            if (currencyType != null)
            {
                str += (currencyType == CurrencyType.CASH ? "~" : "№");
            }

            str += c;

            text = str;
        }
    }

    #endregion
}
