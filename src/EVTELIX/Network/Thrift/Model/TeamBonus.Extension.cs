using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public partial class TeamBonus
  {
    // The variants of a booster type are the config's boosters of that type, in the config's order.
    public static List<TeamBonus> GetDefaultBoosterVariants(TeamBonusType type, EVTELIX.Settings settings) {
      var teamConfig = settings.Config.TeamConfig;
      if (teamConfig == null || teamConfig.Bonuses == null) {
        return new List<TeamBonus>();
      }
      return teamConfig.Bonuses.FindAll(b => b.Type == type);
    }
  }
}
