/*
 * Extension methods keep test-drive race results in the TestRaces dictionary, as lists stored
 * under a key made of distance and surface. AddRaceData creates the dictionary and each per-key
 * list on first use, and GetRacesList and GetBest read them back. ConvertObsoleteContainersToNew
 * moves races out of the distance-only Races map through AddRaceData. Lookups work because
 * TuningTestdriveKey compares by its set fields and their values, so a newly built key finds an
 * existing entry.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
    public static class TuningTestRacesDataExtension
    {
        public static List<TuningTestRaceData> GetRacesList(this TuningTestRacesData data, TuningTestdriveKey key)
        {
            List<TuningTestRaceData> races;
            // Null means either that there is no dictionary or that the key has no entry; callers
            // can't tell the two apart.
            return data.TestRaces != null && data.TestRaces.TryGetValue(key, out races) ? races : null;
        }

        /// <summary>
        /// The race with the lowest time at the distance; races without a time there are skipped.
        /// </summary>
        public static TuningTestRaceData GetBest(this TuningTestRacesData data, Distance distance, Surface surface)
        {
            List<TuningTestRaceData> races = data.GetRacesList(new TuningTestdriveKey { Distance = distance, Surface = surface });
            if (races == null)
            {
                return null;
            }
            TuningTestRaceData best = null;
            // This is only a placeholder: the best == null test lets the first timed race win
            // whatever this holds.
            int bestTime = 0;
            foreach (TuningTestRaceData race in races)
            {
                int time;
                // Strict less-than keeps the earlier race on a tie, so times 52, 48, 48 return the
                // second race.
                if (race.Times != null && race.Times.TryGetValue(distance, out time) && (best == null || time < bestTime))
                {
                    best = race;
                    bestTime = time;
                }
            }
            return best;
        }

        public static void AddRaceData(this TuningTestRacesData data, Distance distance, Surface surface, TuningTestRaceData race)
        {
            if (data.TestRaces == null)
            {
                data.TestRaces = new Dictionary<TuningTestdriveKey, List<TuningTestRaceData>>();
            }
            TuningTestdriveKey key = new TuningTestdriveKey { Distance = distance, Surface = surface };
            List<TuningTestRaceData> races;
            if (!data.TestRaces.TryGetValue(key, out races))
            {
                races = new List<TuningTestRaceData>();
                data.TestRaces[key] = races;
            }
            races.Add(race);
        }

        /// <summary>
        /// Races stored by distance only were run before surfaces existed, so they move under ASPHALT.
        /// </summary>
        public static void ConvertObsoleteContainersToNew(this TuningTestRacesData data)
        {
            if (data.Races == null)
            {
                return;
            }
            foreach (KeyValuePair<Distance, List<TuningTestRaceData>> pair in data.Races)
            {
                foreach (TuningTestRaceData race in pair.Value)
                {
                    // Going through AddRaceData appends to any ASPHALT list already present for
                    // that distance instead of replacing it.
                    data.AddRaceData(pair.Key, Surface.ASPHALT, race);
                }
            }
            // Nulling Races makes a second call return at once, so no race is moved twice.
            data.Races = null;
            data.__isset.races = false;
        }
    }
}
