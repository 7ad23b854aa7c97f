/*
 * Each entry stores its expiry time on the real-time clock beside the value. Get checks that time
 * on every read. Expired entries stay in memory until RemoveExpiredEntries runs, called directly
 * or on the timer set up by ScheduleRemovalOfExpiredEntries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Keeps each value for a time to live; an expired entry reads as missing.
public class Cache<TKey, TValue>
{
    readonly float ttlInSeconds;
    readonly Dictionary<TKey, KeyValuePair<float, TValue>> entries = new Dictionary<TKey, KeyValuePair<float, TValue>>();

    public Cache(float ttlInSeconds)
    {
        this.ttlInSeconds = ttlInSeconds;
    }

    public void Put(TKey key, TValue value)
    {
        // Putting an existing key replaces it and restarts its time to live; with a ttl of 30, a
        // put at 100 s expires at 130 s.
        entries[key] = new KeyValuePair<float, TValue>(Time.realtimeSinceStartup + ttlInSeconds, value);
    }

    public TValue Get(TKey key)
    {
        KeyValuePair<float, TValue> entry;
        if (entries.TryGetValue(key, out entry) && entry.Key > Time.realtimeSinceStartup)
        {
            return entry.Value;
        }
        // A missing entry and an expired one read the same: default, which is null for reference
        // types.
        return default(TValue);
    }

    public void Clear()
    {
        entries.Clear();
    }

    public void RemoveExpiredEntries()
    {
        var now = Time.realtimeSinceStartup;
        // The keys are copied to a list first, because removing from a dictionary while
        // enumerating it would throw.
        foreach (var key in entries.Where(e => e.Value.Key <= now).Select(e => e.Key).ToList())
        {
            entries.Remove(key);
        }
    }

    public void ScheduleRemovalOfExpiredEntries(ApplicationEventDispatcher eventDispatcher, float intervalInSeconds)
    {
        float elapsed = 0;
        eventDispatcher.OnUpdate += deltaTime =>
        {
            elapsed += deltaTime;
            if (elapsed >= intervalInSeconds)
            {
                elapsed = 0;
                RemoveExpiredEntries();
            }
        };
    }
}
