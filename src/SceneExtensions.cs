/*
 * Compares the active Unity scene's name with SceneName members and with the race-scene prefix.
 * Race scenes have no enum member and are recognised by the prefix alone.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine.SceneManagement;

public static class SceneExtensions
{
    private const string RaceScenePrefix = "Race";

    public static string CurrentSceneName
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static bool CurrentSceneIs(this SceneName sceneName)
    {
        // Scene names must match the enum member names exactly, case included.
        return CurrentSceneName == sceneName.ToString();
    }

    public static bool IsLobbyScene()
    {
        return SceneName.Lobby.CurrentSceneIs();
    }

    public static bool IsAugmentedRealityScene()
    {
        return SceneName.AugmentedReality.CurrentSceneIs();
    }

    public static bool IsRaceScene()
    {
        var name = CurrentSceneName;
        // Any scene whose name starts with Race counts as a race scene, whatever the track.
        return name != null && name.StartsWith(RaceScenePrefix);
    }

    // Race scenes are named after the track, e.g. RaceAmsterdamDay.
    public static string GetRaceSceneName(RaceTrack raceTrack)
    {
        return RaceScenePrefix + raceTrack;
    }
}
