using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// Two achievements are the same when type and value match; progress does not count.
public class AchievementComparer : IEqualityComparer<Achievement>
{
    public bool Equals(Achievement x, Achievement y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }
        if (x == null || y == null)
        {
            return false;
        }
        return x.Type == y.Type && x.Value == y.Value;
    }

    public int GetHashCode(Achievement obj)
    {
        return ((int)obj.Type * 397) ^ obj.Value;
    }
}
