/*
 * Builds a lazy sequence of measurement units from an upgrade result, one unit for each attribute
 * value.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public static class MeasurementUnitExtensions
{
    public static class MeasurementUnitEnumerable
    {
        // One unit per UpgradeAttribute, in the enum's order.
        public static IEnumerable<MeasurementUnit> Units(EVTELIX.Upgrades.UpgradeResult result)
        {
            foreach (UpgradeAttribute attribute in Enum.GetValues(typeof(UpgradeAttribute)))
            {
                // Values are read from the result only as the sequence is enumerated, not when
                // Units is called.
                yield return MeasurementUnit.ToMU(attribute, result.GetValue(attribute));
            }
        }
    }
}
