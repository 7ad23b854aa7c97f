/*
 * Converts tuning test race records to and from other model types. It reads one distance's time as
 * seconds, builds a gearbox tuning from the opponent car's details, and fills a record from an
 * opponent game and player statistics. Times are stored with ToFixedFloat and read back with
 * FromFixedFloat.
 */
using System.Linq;

using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{    public static class TuningTestRaceDataExtenstion
    {
        public static float GetTimeSec(
            this TuningTestRaceData data, Distance distance)
        {
            // Returns -1 when the record, its Times map or the entry for this distance is missing,
            // so callers must treat a negative result as "no time".
            return data != null && data.Times != null && data.Times.ContainsKey(distance) ? data.Times[distance].FromFixedFloat() : -1;
        }

        public static GearboxTuning ToGearboxTuning(this TuningTestRaceData data)
        {
            return new GearboxTuning
            {
                OverRevLimiter = data.OpponentGame.OpponentCar.Details.RevLimiter,
                FinalDrive = data.OpponentGame.OpponentCar.Details.FinalDrive,
                Gears = new List<int>(data.OpponentGame.OpponentCar.Details.Gears)
            };
        }

        public static TuningTestRaceData Fill(this TuningTestRaceData data, OpponentGame game, FullPlayerStatistics PlayerStatistics)
        {
            data.OpponentGame = game;
            data.Time60 = PlayerStatistics.Time60.ToFixedFloat();
            data.Time100 = PlayerStatistics.Time100.ToFixedFloat();
            data.TopSpeed = PlayerStatistics.TopSpeed.ToFixedFloat();
            // Replaces any earlier Times map with one keyed by the same distances as the
            // statistics' DistanceData.
            data.Times = PlayerStatistics.DistanceData
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Time.ToFixedFloat());
            return data;
        }
    }
}
