using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

namespace Drift.Race.Tracking
{
    /// <summary>
    /// Race tracker that holds only fixed values here: never tracking, always finished, all scores
    /// zero, and no tracking points (null).
    /// </summary>
    public class DriftRaceTracker
    {
        public enum CarCrashType
        {
            None,
            Overturn,
            Stuck,
            Sunken
        }

        public enum ScoringProgress
        {
            AnyStarting,

            AllLost,

            TotalScoreAccumulated
        }

        public event Action<ScoringProgress> Scoring;

        public bool IsTracking
        {
            // Always false, so score-tracking HUD parts stay inactive.
            get { return false; }
        }

        public bool IsFinished
        {
            get { return true; }
        }

        public int FixedTicksCount { get; private set; }

        public int MaxFixedTicksCount { get; private set; }

        public CarCrashType CarCrash { get; private set; }

        public int Score
        {
            get { return 0; }
        }

        public float ScoreMultiplier
        {
            get { return 0f; }
        }

        public float DriftScoreMultiplierProgress
        {
            get { return 0f; }
        }

        public float DriftScoreMultiplierCooldownProgress
        {
            get { return 0f; }
        }

        public int TotalScore
        {
            get { return 0; }
        }

        public List<DriftRaceTrackingPoint> GetTrackingPoints()
        {
            // Callers must handle null.
            return null;
        }

        public void FixedTick()
        {
        }

        public void LateFixedTick()
        {
        }
    }
}
