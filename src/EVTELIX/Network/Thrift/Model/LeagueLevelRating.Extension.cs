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

    // League icons are named after league and level, e.g. "League-GOLD-2".
    public string IconName {
      get { return "League-" + PlayerLeague + "-" + (int)PlayerLeagueLevel; }
    }

    // The rating points as shown beside the icon.
    public string RankString {
      get { return Rating.ToString(); }
    }
  }
}
