using System;
using EVTELIX.Network.Thrift.Model;

public static class CrewMemberExtensions
{
    public static TimeSpan GetTimeSinceLastUsage(this CrewMember member, DateTime now)
    {
        return now - member.LastUseTime.FromUnixTimestamp();
    }

    // Seconds left of the cooldown that follows each use; 0 once it is over.
    public static int SleepTimeInSeconds(this CrewMember member, DateTime now)
    {
        var left = member.CooldownInSeconds - (int)Math.Floor(member.GetTimeSinceLastUsage(now).TotalSeconds);
        return Math.Max(0, left);
    }

    public static bool IsSleeping(this CrewMember member, DateTime now)
    {
        return member.SleepTimeInSeconds(now) > 0;
    }
}
