using EVTELIX.Network.Thrift.Model;

// A wild card's type value is its star count, as the wild card tiles draw it.
public static class WildCardExtensions
{
    public static int GetWildCardStars(this WildCard wildCard)
    {
        return (int)wildCard.Type;
    }
}
