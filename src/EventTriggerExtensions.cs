/*
 * Adds a callback to an EventTrigger for one event type. An existing entry for that type is reused
 * rather than adding a second entry.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class EventTriggerExtensions
{
    public static void AddListener(this EventTrigger trigger, EventTriggerType type, UnityAction<BaseEventData> action)
    {
        // Find returns the first entry with the same eventID. If none exists, a new entry is added
        // to the trigger's list so later calls find it.
        var entry = trigger.triggers.Find(e => e.eventID == type);
        if (entry == null)
        {
            entry = new EventTrigger.Entry { eventID = type };
            trigger.triggers.Add(entry);
        }
        entry.callback.AddListener(action);
    }
}
