/*
 * Wraps one parameter row of a blueprint panel: the row's RectTransform and its name and value
 * texts. CollectViews builds one wrapper per child of a pool; each wrapper can then be filled,
 * painted in absolute or relative style, or hidden. FormatUpgradeBlueprint chooses the style:
 * relative values get a colored marker appended and bold text, while absolute values get plain
 * text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class BlueprintParameterView 
{

    /////////////////////////////////////
    ///////////// Hierarchy /////////////

    private RectTransform root;
    private Text statName;
    private Text value;


    /// <summary>
    /// Activates every child of pool and expects each one to have Text-Name and Text-Value
    /// children. The list keeps the pool's child order.
    /// </summary>
    public static List<BlueprintParameterView> CollectViews(Transform pool)
    {
        var viewsCache = new List<BlueprintParameterView>(4);

        foreach (RectTransform param in pool)
        {
            param.gameObject.SetActive(true);

            var nameTxt = param.Find("Text-Name").GetComponent<Text>();
            var valueTxt = param.Find("Text-Value").GetComponent<Text>();

            viewsCache.Add(new BlueprintParameterView
            {
                root = param,
                statName = nameTxt,
                value = valueTxt
            });
        }

        return viewsCache;
    }

    public void Disable()
    {
        this.root.gameObject.SetActive(false);
    }


    ////////////////////////////////////
    ///////////// Actions //////////////



    public BlueprintParameterView SetTexts(string nameKey, string valueTxt)
    {
        // Reactivates a row that Disable may have hidden.
        root.gameObject.SetActive(true);
        statName.text = LocalizationExtensions.Localize(nameKey);
        value.text = valueTxt;
        return this;
    }

    public void PaintValueAbsolute()
    {
        statName.color = UiFormat.BP_ABSOLUTE_COLOR;
        value.color = UiFormat.BP_ABSOLUTE_COLOR;
        value.fontStyle = FontStyle.Normal;
    }

    /// <summary>
    /// Appends a rich-text marker to the value: "=" in white when the value is zero, otherwise a
    /// direction glyph colored lime when the upgrade is positive or red when not. Because it
    /// appends, it must follow SetTexts, which resets the text, or the marker is doubled.
    /// </summary>
    public void PaintValueRelative(bool valueZero, bool arrowUp, bool upgradePositive)
    {
        string cpr;
        string color;

        if (valueZero)
        {
            cpr = "=";
            color = "white";
        }
        else
        {
            cpr = arrowUp
                ? "{"
                : "}";

            color = upgradePositive
                ? "lime"
                : "red";
        }

        value.text += "<color=" + color + ">" + cpr + "</color>";

        statName.color = UiFormat.BP_RELATIVE_COLOR;
        value.color = UiFormat.BP_RELATIVE_COLOR;
        value.fontStyle = FontStyle.Bold;
    }



    public void FormatUpgradeBlueprint(int currentCarId, UpgradeBlueprint bp, 
                                       Upgrade.Parameter affection, bool forceRelative = false)
    {
        // Values are relative when the blueprint belongs to the given car, or when the caller
        // forces it.
        var relative = currentCarId == bp.CarId || forceRelative;
        SetTexts(LocalizationExtensions.Localize(affection.Attribute), affection.GetAffectText(relative));

        if (relative)
        {
            PaintValueRelative(affection.IsZero(), affection.GetSign(), affection.GetPositiveness());
        }
        else
        {
            PaintValueAbsolute();
        }
    }
}
