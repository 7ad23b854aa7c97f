/*
 * Shows car attributes as rows, each with a name, a value text and a bar scaled against the
 * maximum. InitCarParameters creates one row per UpgradeAttribute value under a grid.
 * UpdateParameters then walks the current car's upgraded attributes and the global attribute
 * maxima side by side and passes each pair to a row's Init. Rows are matched by position, so the
 * row list must be at least as long as the attribute sequences.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CarParameter : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel valueLabel;
    public UISprite slider;

    /// <summary>
    /// The bar width is the parent widget's width times current over max, clamped to 0–1. For
    /// example, width 200 with metric 50 against max 100 gives 100.
    /// </summary>
    public void Init(MeasurementUnit mu, MeasurementUnit maxValue)
    {
        if (this.IsNull())
        {
            return;
        }

        nameLabel.text = mu.Name;
        valueLabel.text = mu + mu.Suffix;

        var width = slider.transform.parent.GetComponent<UIWidget>().width;
        slider.width = (int) (width * Mathf.Clamp01(mu.metric/maxValue.metric));
    }

    /// <summary>
    /// Creates one active row per UpgradeAttribute value and asks the grid to reposition its
    /// children.
    /// </summary>
    public static List<CarParameter> InitCarParameters(UIGrid parent, GameObject prefab)
    {
        var attributes = new List<CarParameter>();

        for (var i = 0; i < Enum.GetValues(typeof(UpgradeAttribute)).Length; i++)
        {
            var parameter = prefab.Instantiate(parent.transform).GetComponent<CarParameter>();
            parameter.gameObject.SetActive(true);
            attributes.Add(parameter);
        }
        parent.repositionNow = true;
        return attributes;
    }

    public static void UpdateParameters(Settings settings, List<CarParameter> carParameters)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;

        var maxEnum = MeasurementUnitExtensions.MeasurementUnitEnumerable.Units(settings.Cars.AttributesMax).GetEnumerator(); // Max attributes
        var curEnum = MeasurementUnitExtensions.MeasurementUnitEnumerable.Units(car.GetActiveUpgradesResult()).GetEnumerator(); // Current attributes

        var i = 0;
        // Stops as soon as either sequence ends, and row i receives the i-th current and max
        // values.
        while (curEnum.MoveNext() && maxEnum.MoveNext())
        {
            carParameters[i].Init(curEnum.Current, maxEnum.Current);
            i++;
        }
    }
}
