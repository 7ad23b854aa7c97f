using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// A test that plays the game's scenes: each gets its own data folder and starts from a new engine world
// and injector; the settings loader keeps the data path it was made with, so it is made anew too.
public abstract class OfflineSceneTest : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "GameTests-" + Guid.NewGuid().ToString("N"));
    readonly string oldDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");

    protected OfflineSceneTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        Reset();
        SceneTable.Register(typeof(SceneInitializer).Assembly);
    }

    static void Reset()
    {
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        SceneInitializer.AppStartInitialized = false;
        typeof(EVTELIX.Settings).GetField("loader", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    public virtual void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", oldDataPath);
        Reset();
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
