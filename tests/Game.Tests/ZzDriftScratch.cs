using System.Collections.Generic;
using System.Reflection;
using Drift.Hud;
using Drift.Race.Tracking.Internal;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Xunit;

public class ZzDriftScratch
{
    [Fact]
    public void DebugRace()
    {
        EngineLoop.Reset();
        SceneInitializer.AppStartInitialized = false;
        var start = new DriftRaceCarPoint { Id = (DriftRacePointId)1, Position = new Vector3(10f, 0f, 20f).ToVector3Q(), EulerAngles = Vector3.zero.ToVector3Q() };
        var scene = new DriftScene { RaceTrack = RaceTrack.DockDay, CarStartPoints = new List<DriftRaceCarPoint> { start }, CarRecoveryPoints = new List<DriftRaceCarPoint> { start }, BonusPoints = new List<DriftRaceBonusPoint>() };
        var env = new GameObject("Environment").AddComponent<DriftRaceEnvironment>();
        env.mainCamera = new GameObject("Camera").AddComponent<Camera>();
        env.mainCamera.gameObject.AddComponent<ScreenFade>();
        env.mainCamera.transform.SetParent(env.transform);
        Set(env, "cameraController", env.mainCamera.gameObject.AddComponent<DriftCameraController>());
        var raceObject = new GameObject("DriftRaceDebug");
        raceObject.SetActive(false);
        var race = raceObject.AddComponent<DriftRaceDebug>();
        Set(race, "carStartPointId", (DriftRacePointId)1);
        Set(race, "offlineCar", new OfflineTestCarManager.TestPlayerCar { assetName = "alfa_gt_v6" });
        raceObject.SetActive(true);
        DependencyInjector.Resolve<Settings>().DriftConfig.Scenes = new List<DriftScene> { scene };
        EngineLoop.Run(1f);
        var car = Object.FindObjectOfType<CarDriftRace>();
        Assert.Equal(new Vector3(10f, 0f, 20f), car.Position);
    }

    private static void Set(object target, string field, object value)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null) { info.SetValue(target, value); return; }
        }
        throw new System.MissingFieldException(target.GetType().Name, field);
    }
}
