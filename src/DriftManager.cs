/*
 * Looks up drift race data from the injected settings: the race config, the scene for a track, and
 * a scene's start and bonus points by id.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class DriftManager
{
    [Inject]
    protected Settings settings;

    public DriftRaceConfig RaceConfig
    {
        get { return settings.DriftConfig.RaceConfig; }
    }

    public DriftScene GetScene(RaceTrack raceTrack)
    {
        // Gives the first scene with a matching track, or null when none matches.
        return settings.DriftConfig.Scenes.Find(scene => scene.RaceTrack == raceTrack);
    }

    public DriftRaceCarPoint GetCarStartPoint(DriftScene scene, DriftRacePointId id)
    {
        // Unlike GetBonusPoint, there is no null check here, so a scene without a start point list
        // throws.
        return scene.CarStartPoints.Find(point => point.Id == id);
    }

    /// <summary>
    /// Null when the scene has no bonus point with the id.
    /// </summary>
    public DriftRaceBonusPoint GetBonusPoint(DriftScene scene, DriftRacePointId id)
    {
        return scene.BonusPoints == null ? null : scene.BonusPoints.Find(point => point.Id == id);
    }
}
