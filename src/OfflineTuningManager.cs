using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;

// Offline test races are kept on the profile like online ones; a missing store answers an empty list.
public class OfflineTuningManager : TuningManager
{
    public override List<TuningTestRaceData> GetTestRaces(TuningTestdriveKey raceKey)
    {
        return base.GetTestRaces(raceKey) ?? new List<TuningTestRaceData>();
    }
}
