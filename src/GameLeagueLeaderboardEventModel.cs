/*
 * View model for a league leaderboard event that adds the league group, a display name and a logo
 * on top of the restriction and leaderboard fields. The data comes either from a live GameEvent
 * through the specific-data hook, or from leaderboard stats through SetFakeData without any
 * GameEvent. Both paths build the group label, name and logo the same way.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

using UnityEngine;

/// <summary>
/// Представляет собой еженедельные соревнования для лиги в которой состоит игрок
/// По завершению идет выдача наград
/// </summary>
public class GameLeagueLeaderboardEventModel : GameEventWithRestrictionsModel
{
    public LeaderboardEventGroup EventGroup { get; private set; }

    public LeaderboardEventLeague League { get; private set; }

    public CountryGroup CountryGroup { get; private set; }

    public string LeagueGroupNumber { get; private set; }

    public Texture2D LeagueLogoTexture { get; private set; }

    public string LeagueName { get; private set; }

    /// <summary>
    /// Fills the model straight from stats without Init or UpdateData, so it marks the event fake,
    /// completed and unraceable, and leaves Player and Opponents unset.
    /// </summary>
    public void SetFakeData(LeagueLeaderboardStats leagueLeaderboardStats)
    {
        this.EventName = leagueLeaderboardStats.EventLocalizedName.ParseServerLocalization();
        this.ErrorMessage = string.Empty;
        this.IsFake = true;
        this.EventId = leagueLeaderboardStats.EventId;
        this.IsReady = false;
        this.IsLocked = false;
        this.IsCompleted = true;
        this.EventType = EventType.LEAGUE_LEADERBOARD;
        // Localizes whatever Distance holds at this point; Distance is set to DISTANCE_0 further
        // down.
        this.DistanceString = this.Distance.Localize();
        this.IsReactionRace = false;
        this.IsHaveBet = false;
        this.IsStarted = false;

        this.EventGroup = leagueLeaderboardStats.LeaderboardEventGroup;
        this.League = this.EventGroup.League;
        this.CountryGroup = this.EventGroup.CountryGroup;

        // A label is shown only when a positive group number is set. Gold uses a fixed label with
        // no number, while group 3 of any other league gets the localized label followed by "3".
        if (this.EventGroup.__isset.groupNumber && this.EventGroup.GroupNumber > 0)
        {
            if (this.League == LeaderboardEventLeague.GOLD)
            {
                this.LeagueGroupNumber = "labelStWeeklyGroupGold".Localize();
            }
            else
            {
                this.LeagueGroupNumber = "labelStWeeklyGroup".Localize() + this.EventGroup.GroupNumber;
            }
        }
        else
        {
            this.LeagueGroupNumber = string.Empty;
        }

        // The name joins the localized country group, league and weekly-league label, separated by
        // spaces.
        this.LeagueName = this.CountryGroup.Localize();
        this.LeagueName = this.LeagueName + " " + this.League.Localize();
        this.LeagueName = this.LeagueName + " " + "labelStWeeklyLeague".Localize();

        // The path uses the lowercased enum name, so BRONZE loads "GameEvents/weekly_bronze". The
        // "as" cast gives null when the asset is missing or is not a texture.
        this.LeagueLogoTexture = Resources.Load("GameEvents/weekly_" + this.League.ToString().ToLower()) as Texture2D;
        
        this.Distance = Distance.DISTANCE_0;
        this.EventRestrictions = new EventRestrictions();

        this.YourPosition = leagueLeaderboardStats.Rank;
        this.IsInTop = leagueLeaderboardStats.IsInTop();

        this.IsRaceable = false;

        this.PlacePrizes = leagueLeaderboardStats.PlacePrizes;
    }

    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        this.EventGroup = gameEvent.LeagueLeaderboardGroup;
        
        // When the event carries no group, a bronze, country group A, group 1 placeholder is used
        // so the name and logo can still be built.
        if (this.EventGroup == null)
        {
            this.EventGroup = new LeaderboardEventGroup()
            {
                // заглушки
                League = LeaderboardEventLeague.BRONZE,
                CountryGroup = CountryGroup.A,
                GroupNumber = 1
            };
        }

        this.League = this.EventGroup.League;
        this.CountryGroup = this.EventGroup.CountryGroup;

        if (this.EventGroup.__isset.groupNumber && this.EventGroup.GroupNumber > 0)
        {
            if (this.League == LeaderboardEventLeague.GOLD)
            {
                this.LeagueGroupNumber = "labelStWeeklyGroupGold".Localize();
            }
            else
            {
                this.LeagueGroupNumber = "labelStWeeklyGroup".Localize() + this.EventGroup.GroupNumber;
            }
        }
        else
        {
            this.LeagueGroupNumber = string.Empty;
        }

        this.LeagueName = this.CountryGroup.Localize();
        this.LeagueName = this.LeagueName + " " + this.League.Localize();
        this.LeagueName = this.LeagueName + " " + "labelStWeeklyLeague".Localize();

        this.LeagueLogoTexture = Resources.Load("GameEvents/weekly_" + this.League.ToString().ToLower()) as Texture2D;
        
        // The base runs last and fills the restriction and leaderboard fields; it does not touch
        // the league properties set here.
        base.UpdateSpecificData(gameEvent);
    }
}
