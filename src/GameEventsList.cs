using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class GameEventsList
{
    [Inject]
    protected Settings Settings;

    /// <summary>
    /// Filled only by RefillEvents and emptied by Clear and at the start of each refill.
    /// </summary>
    private readonly List<GameEventModel> models = new List<GameEventModel>();

    public void RefillEvents(GameEventManager gameEventManager)
    {
        models.Clear();
        var profile = Settings.Profile;
        var car = profile.PlayerCars.CurrentCar;
        // With no current car the list stays empty, so every lookup returns null until the next
        // refill.
        if (car == null)
        {
            return;
        }
        foreach (GameEvent gameEvent in car.Events)
        {
            models.Add(gameEventManager.CreateGameEventModel(gameEvent));
        }
        // This loop runs after the real events are added. GetGameEventData then skips types that
        // already have a real model, so no type gets both a real and a locked entry.
        foreach (int lockedType in car.LockedEvents)
        {
            if (GetGameEventData((EventType)lockedType) == null)
            {
                models.Add(gameEventManager.CreateLockedGameEventModel((EventType)lockedType));
            }
        }
        // Types the server did not send as events are shown from the data the profile holds.
        if (GetGameEventData(EventType.TEAM_TOURNAMENT) == null && profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_TEAM))
        {
            models.Add(gameEventManager.CreateFakeTeamEvent(null));
        }
        if (GetGameEventData(EventType.SHORT_TERM_LEADERBOARD) == null && profile.ShortTermStats != null)
        {
            models.Add(gameEventManager.CreateFakeShortTermLeaderboardEvent(profile.ShortTermStats));
        }
        if (GetGameEventData(EventType.LEAGUE_LEADERBOARD) == null && profile.LeagueLeaderboardStats != null)
        {
            models.Add(gameEventManager.CreateFakeLeagueLeaderboardEvent(profile.LeagueLeaderboardStats));
        }
        // Training has no further condition, so after a refill with a current car a training model
        // is always present.
        if (GetGameEventData(EventType.TRAINING) == null)
        {
            models.Add(gameEventManager.CreateFakeTrainingEvent());
        }
    }

    // With realOnly, models made without a server event (IsFake) are not returned.
    public GameEventModel GetGameEventData(EventType type, bool realOnly = false)
    {
        return models.Find(m => m.EventType == type && !(realOnly && m.IsFake));
    }

    public bool Contains(GameEventModel model)
    {
        return models.Contains(model);
    }

    public void Clear()
    {
        models.Clear();
    }
}
