namespace EVTELIX.Network.Thrift.Model
{
  public partial class LeagueLevelRating
  {
    // The rating a new profile starts with: the lowest level of the lowest league.
    public static LeagueLevelRating Initial() {
      return new LeagueLevelRating {
        PlayerLeague = PlayerLeague.BRONZE,
        PlayerLeagueLevel = PlayerLeagueLevel.ONE,
        Rating = 0
      };
    }
  }
}
