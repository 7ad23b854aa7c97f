using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// An upgrade attribute's value: metric holds kW, N·m and kg as the game keeps them; quantity is
// what is shown, in hp, lb-ft and lb when the player chose imperial units.
public class MeasurementUnit
{
    private const float LbFtPerNm = 0.737562149f;

    public readonly UpgradeAttribute attribute;
    public readonly float metric;
    public readonly float quantity;

    private MeasurementUnit(UpgradeAttribute attribute, float metric, float quantity)
    {
        this.attribute = attribute;
        this.metric = metric;
        this.quantity = quantity;
    }

    public string Name
    {
        get { return Localization.Get("UpgradeParam_" + attribute); }
    }

    public string Suffix
    {
        get { return Upgrade.GetAttributeSuffix(attribute); }
    }

    public static MeasurementUnit ToMU(UpgradeAttribute attribute, float metric)
    {
        return new MeasurementUnit(attribute, metric, Options.IsMetric ? metric : ToImperial(attribute, metric));
    }

    private static float ToImperial(UpgradeAttribute attribute, float metric)
    {
        switch (attribute)
        {
            case UpgradeAttribute.POWER:
                return (float) CarCalculator.KWtoHP(metric);
            case UpgradeAttribute.TORQUE:
            case UpgradeAttribute.NITRO_TORQUE:
                return metric * LbFtPerNm;
            case UpgradeAttribute.WEIGHT:
                return (float) CarCalculator.KGtoLBS(metric);
            default:
                return metric;
        }
    }

    public override string ToString()
    {
        return Upgrade.GetAttributeFormatter(attribute)(quantity);
    }
}
