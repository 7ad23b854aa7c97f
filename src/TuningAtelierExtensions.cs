using EVTELIX.Network.Thrift.Model;

public static class TuningAtelierExtensions
{
    // A car built by a tuning atelier keeps the atelier's look: it cannot be customized.
    public static bool HasCustomizationLock(this TuningAtelier? atelier)
    {
        return atelier.HasValue && atelier.Value != TuningAtelier.NONE;
    }
}
