using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using Settings = EVTELIX.Settings;

/// <summary>
/// A team's rank: the highest league and level of the team config whose rating the team has
/// reached, with the member cap of that level.
/// </summary>
public class TeamRankData
{
	public TeamLeague League { get; private set; }
	public TeamLeagueLevel Level { get; private set; }
	public int MaxMembers { get; private set; }

	// Rank icons are named after league and level, e.g. "TeamRank-GOLD-2".
	public string Icon
	{
		get { return "TeamRank-" + League + "-" + (int)Level; }
	}

	// The main atlas holds the rank icons under the same names.
	public string SpriteIcon
	{
		get { return Icon; }
	}

	public string RankString
	{
		get { return League.Localize() + " " + (int)Level; }
	}

	/// <summary>
	/// Leagues and levels are gone through from the lowest; the rank is the last one whose rating
	/// the team has reached. Below every rating the team is in the lowest configured one, and with
	/// no config in the first level of the lowest league, with no cap.
	/// </summary>
	public static TeamRankData GetTeamRank(int rating, Settings settings)
	{
		var rank = new TeamRankData { League = TeamLeague.BRONZE, Level = TeamLeagueLevel.ONE };
		var teamConfig = settings.Config.TeamConfig;
		if (teamConfig == null || teamConfig.Entries == null)
		{
			return rank;
		}

		bool found = false;
		var leagues = new List<TeamLeague>(teamConfig.Entries.Keys);
		leagues.Sort();
		foreach (var league in leagues)
		{
			var levels = teamConfig.Entries[league];
			if (levels == null)
			{
				continue;
			}
			var levelKeys = new List<TeamLeagueLevel>(levels.Keys);
			levelKeys.Sort();
			foreach (var level in levelKeys)
			{
				var levelConfig = levels[level];
				if (levelConfig == null || found && levelConfig.Rating > rating)
				{
					continue;
				}
				rank.League = league;
				rank.Level = level;
				rank.MaxMembers = levelConfig.TeamSizeLimit;
				found = true;
			}
		}
		return rank;
	}
}
