using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public partial class Team
  {
    // Only the leader of this very team: leading another team is no leadership here.
    public bool CheckUserIsTeamLeader(EVTELIX.Profile profile) {
      return profile.IsTeamLeader && profile.TeamId == Id;
    }

    // One booster of each type, in the order of the types: the team's own booster where it holds
    // one (an active one first), else the type's first variant of the config, locked while the
    // team's rating is below the rating it needs. A type with neither is left out.
    public List<TeamBonus> GetBoostersAllTypes(EVTELIX.Settings settings) {
      var boosters = new List<TeamBonus>();
      foreach (TeamBonusType type in Enum.GetValues(typeof(TeamBonusType))) {
        TeamBonus booster = null;
        if (Bonuses != null) {
          booster = Bonuses.Find(b => b.Type == type && b.Active) ?? Bonuses.Find(b => b.Type == type);
        }
        if (booster == null) {
          var variants = TeamBonus.GetDefaultBoosterVariants(type, settings);
          if (variants.Count == 0) {
            continue;
          }
          booster = variants[0].Clone();
          booster.Active = false;
          booster.Locked = Rating < booster.RequiredRating;
        }
        boosters.Add(booster);
      }
      return boosters;
    }

    // The icon of the lowest league and level a member must have, e.g. "League-SILVER-2".
    public static string GetUserRankIconName(Team team) {
      var rating = new LeagueLevelRating {
        PlayerLeague = team.MemberRestriction.MinPlayerLeague,
        PlayerLeagueLevel = team.MemberRestriction.MinPlayerLeagueLevel
      };
      return rating.IconName;
    }
  }
}
