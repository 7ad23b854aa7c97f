using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "SceneTests-" + Guid.NewGuid().ToString("N"));
    readonly string oldDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");

    public SceneTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        Reset();
    }

    // The settings loader keeps the data path it was made with, so each test makes its own.
    static void Reset()
    {
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        SceneInitializer.AppStartInitialized = false;
        typeof(EVTELIX.Settings).GetField("loader", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", oldDataPath);
        Reset();
        Directory.Delete(dataPath, true);
    }

    // The Lobby played on its own opens the lobby in offline mode, its pages filled with tiles; an event tile opens its briefing.
    [Fact]
    public void LobbyOnItsOwnOpensTheLobbyInOfflineModeAndAnEventTileOpensItsBriefing()
    {
        SceneTable.Register(typeof(SceneInitializer).Assembly);
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);

        var uiManager = DependencyInjector.Resolve<UIManager>();
        Assert.IsType<LobbyScreen>(uiManager.ActiveScreen);
        Assert.IsType<OfflineSettings>(DependencyInjector.Resolve<EVTELIX.Settings>());
        Assert.Equal(SceneTable.OfflineCar, DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars.CurrentCar.AssetName);

        GameObject.Find("EventTile-DRIVERS_BATTLE").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1f);

        Assert.IsType<EventBriefingDriversBattleController>(uiManager.ActiveScreen);
    }
}
