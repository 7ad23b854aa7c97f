/*
 * Read-only data about the realtime drift opponent shown on the HUD: name, car id and scores.
 */
namespace Drift.Hud
{
    public interface IRtmHudModel
    {
        string OpponentName { get; }
        int OpponentCarId { get; }
        int OpponentScore { get; }
        int OpponentTotalScore { get; }
    }
}
