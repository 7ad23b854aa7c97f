/*
 * Lets a car's upgrade affections be read as an extension method by forwarding every argument to
 * Upgrade.GetAffections, which also sets potentialRank.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Car = EVTELIX.Cars.Car;

public static class CarExtensions
{
    public static List<Upgrade.Parameter> GetAffections(this Car car, UpgradeCategory category, UpgradeUnit unit, short? schema,
        out int potentialRank)
    {
        return Upgrade.GetAffections(car, category, unit, schema, out potentialRank);
    }
}
