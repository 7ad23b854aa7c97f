using System;
using System.Collections.Generic;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

namespace Drift.Race.Tracking
{
    /// <summary>
    /// Race tracker: from its Start it counts the race's fixed ticks and, after each physics step,
    /// reads the car's position and heading in fixed point (so the recorded tracking points give
    /// the same score again), scores the drift, and reports crashes and the race's end.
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

        // A drift is a slide between 10 and 90 degrees off the heading, at 5 m/s or more.
        private static readonly Fint MinDriftSpeed = new Fint(5);
        private static readonly Fint MinDriftAngleCos = new Fint(Math.Cos(10 * Math.PI / 180));
        // Points for each metre travelled sideways.
        private const int POINTS_PER_METRE = 10;
        private static readonly Fint MultiplierStep = new Fint(0.5);
        private static readonly Fint MaxMultiplier = new Fint(5);
        // Ticks of drifting that raise the multiplier a step, and ticks without one that end it.
        private const int MULTIPLIER_STEP_TICKS = 100;
        private const int COOLDOWN_TICKS = 75;
        // A car held on the throttle below StuckSpeed for STUCK_TICKS is stuck; one this far below
        // its start has sunk.
        private static readonly Fint StuckSpeed = Fint.One;
        private const int STUCK_TICKS = 150;
        private static readonly Fint SunkenDepth = new Fint(5);

        public event Action<ScoringProgress> Scoring;

        private CarDriftRace car;
        private Fint tickTime;
        private Fint startHeight;
        private Vec3Fint previousPosition;
        private bool previousPositionKnown;
        private List<DriftRaceTrackingPoint> trackingPoints;
        private bool finished;
        private Fint score;
        private Fint multiplier = Fint.One;
        private int multiplierTicks;
        private int cooldownTicks;
        private int stuckTicks;

        public bool IsTracking
        {
            get { return car != null && !finished; }
        }

        public bool IsFinished
        {
            get { return finished; }
        }

        public int FixedTicksCount { get; private set; }

        public int MaxFixedTicksCount { get; private set; }

        public CarCrashType CarCrash { get; private set; }

        /// <summary>
        /// The points of the drift going on, not yet added to the total.
        /// </summary>
        public int Score
        {
            get { return (int) score.ToDouble(); }
        }

        public float ScoreMultiplier
        {
            get { return multiplier.ToFloat(); }
        }

        public float DriftScoreMultiplierProgress
        {
            get { return multiplier >= MaxMultiplier ? 1f : (float) multiplierTicks / MULTIPLIER_STEP_TICKS; }
        }

        public float DriftScoreMultiplierCooldownProgress
        {
            get { return (float) cooldownTicks / COOLDOWN_TICKS; }
        }

        public int TotalScore { get; private set; }

        public List<DriftRaceTrackingPoint> GetTrackingPoints()
        {
            return trackingPoints;
        }

        /// <summary>
        /// Starts tracking the car where it stands, for the race's time.
        /// </summary>
        public void Start(CarDriftRace car, int timeInSeconds)
        {
            this.car = car;
            tickTime = new Fint(Time.fixedDeltaTime);
            MaxFixedTicksCount = Mathf.RoundToInt(timeInSeconds / Time.fixedDeltaTime);
            FixedTicksCount = 0;
            TotalScore = 0;
            trackingPoints = new List<DriftRaceTrackingPoint>();
            finished = false;
            previousPositionKnown = false;
            startHeight = new Vec3Fint(car.Position).y;
            stuckTicks = 0;
            CarCrash = CarCrashType.None;
            EndDrift();
        }

        public void FixedTick()
        {
            if (IsTracking)
            {
                FixedTicksCount++;
            }
        }

        /// <summary>
        /// Reads the car after the physics step. A car moved by a recovery is read afresh on the
        /// next tick, so the move is not taken for speed.
        /// </summary>
        public void LateFixedTick()
        {
            if (!IsTracking)
            {
                return;
            }

            Vec3Fint position = new Vec3Fint(car.Position);
            Vec3Fint heading = new Vec3Fint(car.transform.forward);
            trackingPoints.Add(new DriftRaceTrackingPoint { Tick = FixedTicksCount, Position = position.ToVector3Q(), Heading = heading.ToVector3Q() });

            Vec3Fint velocity = previousPositionKnown ? (position - previousPosition) / tickTime : Vec3Fint.Zero;
            previousPosition = position;
            previousPositionKnown = true;
            velocity.y = Fint.Zero;
            heading.y = Fint.Zero;
            Fint speed = velocity.Magnitude();

            CarCrash = DetectCrash(position, speed);
            if (CarCrash != CarCrashType.None)
            {
                previousPositionKnown = false;
                if (score > Fint.Zero)
                {
                    EndDrift();
                    OnScoring(ScoringProgress.AllLost);
                }
            }
            else if (heading.TryNormalize() && speed >= MinDriftSpeed && IsDriftAngle(Vec3Fint.Dot(velocity, heading) / speed))
            {
                Drift(velocity, heading, speed);
            }
            else if (score > Fint.Zero && ++cooldownTicks >= COOLDOWN_TICKS)
            {
                AccumulateScore();
            }

            if (FixedTicksCount >= MaxFixedTicksCount)
            {
                if (score > Fint.Zero)
                {
                    AccumulateScore();
                }
                finished = true;
            }
        }

        private CarCrashType DetectCrash(Vec3Fint position, Fint speed)
        {
            stuckTicks = car.Accelerate > 0 && speed < StuckSpeed ? stuckTicks + 1 : 0;

            if (new Vec3Fint(car.transform.up).y <= Fint.Zero)
            {
                return CarCrashType.Overturn;
            }
            if (position.y < startHeight - SunkenDepth)
            {
                return CarCrashType.Sunken;
            }
            if (stuckTicks >= STUCK_TICKS)
            {
                stuckTicks = 0;
                return CarCrashType.Stuck;
            }
            return CarCrashType.None;
        }

        private static bool IsDriftAngle(Fint cos)
        {
            return cos < MinDriftAngleCos && cos > Fint.Zero;
        }

        /// <summary>
        /// Adds the sideways metres of this tick, times the multiplier, to the drift's score.
        /// </summary>
        private void Drift(Vec3Fint velocity, Vec3Fint heading, Fint speed)
        {
            if (score <= Fint.Zero)
            {
                OnScoring(ScoringProgress.AnyStarting);
            }
            cooldownTicks = 0;

            Fint forwardSpeed = Vec3Fint.Dot(velocity, heading);
            Fint sidewaysSpeed = Fint.Sqrt(Fint.Max(Fint.Zero, speed * speed - forwardSpeed * forwardSpeed));
            score = score + sidewaysSpeed * tickTime * POINTS_PER_METRE * multiplier;

            if (multiplier < MaxMultiplier && ++multiplierTicks >= MULTIPLIER_STEP_TICKS)
            {
                multiplier = Fint.Min(MaxMultiplier, multiplier + MultiplierStep);
                multiplierTicks = 0;
            }
        }

        private void AccumulateScore()
        {
            TotalScore += Score;
            EndDrift();
            OnScoring(ScoringProgress.TotalScoreAccumulated);
        }

        private void EndDrift()
        {
            score = Fint.Zero;
            multiplier = Fint.One;
            multiplierTicks = 0;
            cooldownTicks = 0;
        }

        private void OnScoring(ScoringProgress progress)
        {
            if (Scoring != null)
            {
                Scoring(progress);
            }
        }
    }
}
