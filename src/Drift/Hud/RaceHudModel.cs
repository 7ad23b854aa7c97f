/*
 * Adapts a race car and its DriftRaceTracker to the race HUD's model. Every property reads live
 * values, with nothing cached, and the Scoring event forwards subscriptions straight to the
 * tracker's event.
 */
using Drift.Race.Tracking;

namespace Drift.Hud
{
    public class RaceHudModel : IRaceHudModel
    {
        private readonly CarDriftRace car;
        private readonly DriftRaceTracker raceTracker;

        public RaceHudModel(CarDriftRace car, DriftRaceTracker raceTracker)
        {
            this.car = car;
            this.raceTracker = raceTracker;
        }

        public event System.Action<DriftRaceTracker.ScoringProgress> Scoring
        {
            add { raceTracker.Scoring += value; }
            remove { raceTracker.Scoring -= value; }
        }

        public int CarSpeed
        {
            // The cast truncates toward zero, so a speed of 99.9 shows as 99.
            get { return (int) car.Speed; }
        }

        public int CarGear
        {
            get { return car.Gear; }
        }

        public CARXCar CarX
        {
            get { return car.CarX; }
        }

        public bool IsScoreTracking
        {
            get { return raceTracker.IsTracking; }
        }

        public int RaceDurationTicks
        {
            // Length of the race in fixed ticks, set by the tracker's Start as seconds divided by
            // the fixed timestep; for example, 60 s at 0.02 s gives 3000.
            get { return raceTracker.MaxFixedTicksCount; }
        }

        public int ElapsedTicks
        {
            get { return raceTracker.FixedTicksCount; }
        }

        public int TotalScore
        {
            get { return raceTracker.TotalScore; }
        }

        public int Score
        {
            // Points of the drift in progress, not yet added to TotalScore.
            get { return raceTracker.Score; }
        }

        public float ScoreMultiplier
        {
            get { return raceTracker.ScoreMultiplier; }
        }

        public float ScoreMultiplierCooldownProgress
        {
            // Rises toward 1 as ticks without drifting accumulate; for example, 30 of 75 cooldown
            // ticks gives 0.4.
            get { return raceTracker.DriftScoreMultiplierCooldownProgress; }
        }

        public float ScoreMultiplierProgress
        {
            get { return raceTracker.DriftScoreMultiplierProgress; }
        }
    }
}
