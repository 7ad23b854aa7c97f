/*
 * Looks up a game event of a given type in any collection of events.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public static class GameEventCollectionExtensions
{
    // The first event of the type, or null.
    public static GameEvent GetEvent(this ICollection<GameEvent> events, EventType type)
    {
        // A linear scan in the collection's order; if several events share the type, the first one
        // the enumerator yields is returned.
        foreach (var gameEvent in events)
        {
            if (gameEvent.Type == type)
            {
                return gameEvent;
            }
        }
        return null;
    }
}
