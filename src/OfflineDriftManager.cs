using System.Collections.Generic;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// The offline drift config is made locally (drift stays locked offline). It holds the one track the
// debug and tuning races load, DockDay, with one car point at the track's origin as start and
// recovery point, and no bonus points.
public class OfflineDriftManager : DriftManager
{
    public DriftConfig CreateDriftConfig()
    {
        var point = new DriftRaceCarPoint { Id = (DriftRacePointId) 1, Position = Vector3.zero.ToVector3Q(), EulerAngles = Vector3.zero.ToVector3Q() };
        var scene = new DriftScene
        {
            RaceTrack = RaceTrack.DockDay,
            CarStartPoints = new List<DriftRaceCarPoint> { point },
            CarRecoveryPoints = new List<DriftRaceCarPoint> { point },
            BonusPoints = new List<DriftRaceBonusPoint>()
        };
        return new DriftConfig { Version = 1, Scenes = new List<DriftScene> { scene } };
    }
}
