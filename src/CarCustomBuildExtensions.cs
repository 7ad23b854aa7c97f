using EVTELIX.Network.Thrift.Model;

public static class CarCustomBuildExtensions
{
    // Active when the server flags it and the current server time is inside its interval; an
    // interval without an end stays open.
    public static bool IsActive(this CarCustomBuild build)
    {
        if (!build.Active)
        {
            return false;
        }
        var interval = build.ActiveInterval;
        if (interval == null)
        {
            return true;
        }
        long now = DependencyInjector.Resolve<TimeManager>().Time.ToUnixTimestamp();
        return interval.Starts <= now && (!interval.__isset.ends || now < interval.Ends);
    }
}
