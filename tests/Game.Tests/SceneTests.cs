using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : OfflineSceneTest
{
    // The Lobby played on its own opens the lobby in offline mode, its pages filled with tiles; an event tile opens its briefing.
    [Fact]
    public void LobbyOnItsOwnOpensTheLobbyInOfflineModeAndAnEventTileOpensItsBriefing()
    {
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
