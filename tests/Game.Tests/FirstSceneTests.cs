using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FirstSceneTests : OfflineSceneTest
{
    readonly GameServer.Server server;

    // The server stand-in at the LOCAL host, which the First scene picks through the game's host setting.
    public FirstSceneTests()
    {
        Options.HostTag = "LOCAL";
        server = new GameServer.Server(int.Parse(FirstSceneInitializer.Hosts["LOCAL"].Split(':')[1]));
        server.Start();
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    // A stored profile logs in and syncs; with no cars yet the game goes to the first-car garage,
    // where choosing the car buys it through the server.
    [Fact]
    public void StoredProfileLogsInAndBuysItsFirstCarThroughTheServer()
    {
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        settings.Profile = new EVTELIX.Profile(settings, 7, new byte[] { 1, 2, 3 });
        SceneTable.Register(typeof(FirstSceneInitializer).Assembly);
        SceneManager.LoadScene("First");
        FirstCarController firstCar = null;
        RunUntil(() => (firstCar = UnityEngine.Object.FindObjectOfType<FirstCarController>()) != null);
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.Equal(7, settings.Profile.Id);
        Assert.Empty(settings.Profile.PlayerCars);

        EngineLoop.RunFrame();
        var chosen = firstCar.CurrentCar();
        firstCar.Choose();
        RunUntil(() => settings.Profile.PlayerCars.Count > 0);
        Assert.Equal(chosen.Id, settings.Profile.PlayerCars.CurrentCar.StockCar.Id);
    }

    // A new player goes to the race tutorial; after it, the welcome screen's new player registers an
    // account, whose id the server gives, as the stored profile, and reaches the first-car garage.
    [Fact]
    public void NewPlayerRegistersAfterTheTutorialAndReachesTheFirstCarGarage()
    {
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        SceneTable.Register(typeof(FirstSceneInitializer).Assembly);
        SceneManager.LoadScene("First");
        RunUntil(() => UnityEngine.Object.FindObjectOfType<RaceTutorial>() != null);
        Assert.Null(settings.Profile);

        WelcomeScreen welcome = null;
        DependencyInjector.Resolve<UIManager>().LoadScene<WelcomeScreen>(SceneName.Garage, screen => welcome = screen);
        RunUntil(() => welcome != null && welcome.Shown);
        welcome.NewPlayer();
        RunUntil(() => UnityEngine.Object.FindObjectOfType<FirstCarController>() != null);
        Assert.Equal(1, settings.Profile.Id);
        Assert.Same(settings.Profile, settings.GetProfile(1));
        Assert.NotNull(settings.Profile.PasswordHash);
    }

    // A stored profile whose login finds no server gets the error, and after it the welcome screen.
    [Fact]
    public void StoredProfileWhoseLoginFindsNoServerGoesToTheWelcomeScreenAfterTheError()
    {
        server.Dispose();
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        settings.Profile = new EVTELIX.Profile(settings, 7, new byte[] { 1, 2, 3 });
        SceneTable.Register(typeof(FirstSceneInitializer).Assembly);
        SceneManager.LoadScene("First");
        var alert = DependencyInjector.Resolve<UIManager>().Alert;
        RunUntil(() => alert.Shown);

        alert.Positive();
        RunUntil(() => UnityEngine.Object.FindObjectOfType<WelcomeScreen>() != null);
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
    }

    // Frames keep to the wall clock, as on a device, so the client's timeouts count real time.
    static void RunUntil(Func<bool> done)
    {
        for (int frame = 0; frame < 1000 && !done(); frame++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep((int)(Time.unscaledDeltaTime * 1000));
        }
    }
}
