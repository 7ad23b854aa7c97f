namespace Drift.Race
{
    /// <summary>
    /// Drives a drift car once each physics tick.
    /// </summary>
    public abstract class DriftCarController
    {
        protected CarDriftRace car;

        public abstract void FixedTick();
    }
}
