using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceSceneTests
{
    [Fact]
    public void ShopTestDriveLoadedFromTheShopRunsToItsResultScreen()
    {
        EngineLoop.Reset();
        SceneInitializer.AppStartInitialized = false;
        SceneTable.Register(typeof(Race).Assembly);
        SceneManager.LoadScene("Shop");
        EngineLoop.RunFrame();

        RaceShopTestDrive.RaceDistance = Distance.DISTANCE_1_4;
        DependencyInjector.Resolve<UIManager>().LoadRace<RaceShopTestDrive>(RaceTrack.AmsterdamNight);
        RaceResultScreenController result = null;
        for (int frame = 0; frame < 3000 && (result == null || !result.gameObject.activeInHierarchy); frame++)
        {
            EngineLoop.RunFrame();
            result = Object.FindObjectOfType<RaceResultScreenController>();
        }

        Assert.StartsWith("RaceAmsterdam", SceneManager.GetActiveScene().name);
        Assert.True(result != null && result.gameObject.activeInHierarchy);
        var player = Object.FindObjectOfType<FullPlayerStatistics>();
        Assert.InRange(player.Time, 5f, 30f);
    }
}
