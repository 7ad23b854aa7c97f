/*
 * Read-only race data that the drift HUD draws: car speed, gear and car, race ticks, scores and
 * the score multiplier state. It also raises a Scoring event carrying tracker progress.
 */
using System;
using Drift.Race.Tracking;

namespace Drift.Hud
{
    public interface IRaceHudModel
    {
        event Action<DriftRaceTracker.ScoringProgress> Scoring;

        int CarSpeed { get; }
        int CarGear { get; }
        CARXCar CarX { get; }
        bool IsScoreTracking { get; }
        int RaceDurationTicks { get; }
        int ElapsedTicks { get; }
        int TotalScore { get; }
        int Score { get; }
        float ScoreMultiplier { get; }
        float ScoreMultiplierCooldownProgress { get; }
        float ScoreMultiplierProgress { get; }
    }
}
