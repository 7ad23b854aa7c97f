using System;
using System.IO;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceSceneTests : OfflineSceneTest
{
    // A tap on a HUD control, as the player's finger gives it.
    static void Tap(DragHud hud, string control)
    {
        var target = hud.transform.Find(control).gameObject;
        var data = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
    }

    [Fact]
    public void ShopTestDriveDrivenFromItsHudRunsToTheResultScreen()
    {
        SceneManager.LoadScene("Shop");
        EngineLoop.RunFrame();
        RaceShopTestDrive.RaceDistance = Distance.DISTANCE_1_4;
        DependencyInjector.Resolve<UIManager>().LoadRace<RaceShopTestDrive>(RaceTrack.AmsterdamNight);

        // Past the intro, the first press on the accelerator starts the countdown; each gear is
        // shifted once the revs reach the optimal shift point.
        RaceResultScreenController result = null;
        for (int frame = 0; frame < 3000 && (result == null || !result.gameObject.activeInHierarchy); frame++)
        {
            EngineLoop.RunFrame();
            var controller = UnityEngine.Object.FindObjectOfType<DragPlayerController>();
            if (controller != null && controller.FirstAccelCallback != null)
                Tap(controller.DragHud, "Canvas/Hud/Button-Accelerator");
            else if (controller != null && controller.RaceStarted && !controller.IsEnded && PlayerCar().Rpm >= controller.OptimalShiftRpm)
                Tap(controller.DragHud, "Canvas/Hud/Button-Gear");
            result = UnityEngine.Object.FindObjectOfType<RaceResultScreenController>();
        }

        Assert.Equal("RaceAmsterdamNight", SceneManager.GetActiveScene().name);
        Assert.True(result != null && result.gameObject.activeInHierarchy);
        var player = UnityEngine.Object.FindObjectOfType<FullPlayerStatistics>();
        Assert.InRange(player.Time, 5f, 30f);
        Assert.True(PlayerCar().Gear >= 3);
    }

    static CarDragRace PlayerCar()
    {
        foreach (var car in UnityEngine.Object.FindObjectsOfType<CarDragRace>())
            if (!car.IsOpponent)
                return car;
        return null;
    }
}
