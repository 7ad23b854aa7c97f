using System.Collections.Generic;
using System.Reflection;
using Drift.Hud;
using Drift.Race;
using Drift.Race.Tracking;
using Drift.Race.Tracking.Internal;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DriftTests
{
    [Fact]
    public void DriftCarStartsAtItsPointAndTheHudControlsDriveIt()
    {
        Settings settings = Start();
        var start = new DriftRaceCarPoint { Id = (DriftRacePointId)1, Position = new Vector3(10f, 0f, 20f).ToVector3Q(), EulerAngles = Vector3.zero.ToVector3Q() };
        settings.DriftConfig = new DriftConfig { Scenes = new List<DriftScene> { new DriftScene { RaceTrack = RaceTrack.DockDay, CarStartPoints = new List<DriftRaceCarPoint> { start } } } };
        DependencyInjector.Resolve<DriftControlManager>().ValidateConfigSetup();
        DependencyInjector.Resolve<DriftControlManager>().SwapSteeringControl(DriftHudControl.LEFT_ARROW);

        // As the drift race joins them: the car at the scene's start point, the HUD over the car
        // and the tracker, and the player's controller reading the HUD's input.
        CarDriftRace car = Car();
        var driftManager = DependencyInjector.Resolve<DriftManager>();
        DriftRaceCarPoint point = driftManager.GetCarStartPoint(driftManager.GetScene(RaceTrack.DockDay), (DriftRacePointId)1);
        car.Restart(point.Position.ToVector3(), Quaternion.Euler(point.EulerAngles.ToVector3()));
        var tracker = new DriftRaceTracker();
        var hud = Object.Instantiate(Resources.Load<DriftHud>("HUD/DriftHud"));
        hud.Init(new RaceHudModel(car, tracker));
        var controller = new DriftCarInputController();
        controller.Init(car, hud.DriftInputCollector);
        Assert.Equal(new Vector3(10f, 0f, 20f), car.Position);

        Press(ControlOf(hud, DriftHudControl.ACCELERATION_PEDAL), true);
        FixedTicks(100, controller, tracker);
        Assert.True(car.SpeedKMH > 10f);
        Assert.True(car.Position.z > 21f);

        float heading = car.transform.eulerAngles.y;
        Press(ControlOf(hud, DriftHudControl.LEFT_ARROW), true);
        FixedTicks(25, controller, tracker);
        // Steering left turns the heading anticlockwise seen from above.
        Assert.True(Mathf.DeltaAngle(heading, car.transform.eulerAngles.y) < -1f);
        // The first-commit tracker holds fixed values: it never tracks, so the score stays 0.
        Assert.Equal(0, tracker.TotalScore);
    }

    [Fact]
    public void InputCollectorAddsSteeringSourcesAndPedalsShareOneSlot()
    {
        EngineLoop.Reset();
        var collector = new HudInputCollector();
        collector.Reset();
        AppearingTouchControl left = Control("left"), right = Control("right"), pedal = Control("pedal"), brake = Control("brake"), handbrake = Control("handbrake");
        var slider = new GameObject("slider").AddComponent<Slider>();
        collector.SetupAccelerationSlider(slider);
        collector.SetupLeftArrow(left);
        collector.SetupRightArrow(right);
        collector.SetupAccelerationPedal(pedal);
        collector.SetupBrakePedal(brake);
        collector.SetupHandbrake(handbrake);

        slider.normalizedValue = 0.4f;
        Assert.Equal(0.4f, collector.Acceleration, 3);
        Press(pedal, true);
        Assert.Equal(1f, collector.Acceleration);
        // The pedal took the one acceleration slot, so on release nothing accelerates.
        Press(pedal, false);
        Assert.Equal(0f, collector.Acceleration);

        Press(left, true);
        Assert.Equal(1f, collector.Steering);
        Press(right, true);
        Assert.Equal(0f, collector.Steering);
        Press(left, false);
        Assert.Equal(-1f, collector.Steering);
        Press(right, false);
        Assert.Equal(0f, collector.Steering);

        Press(brake, true);
        Press(handbrake, true);
        Assert.Equal(1f, collector.Brake);
        Assert.Equal(1f, collector.HandBrake);
        Press(brake, false);
        Assert.Equal(0f, collector.Brake);
    }

    [Fact]
    public void ControlLayoutKeepsOneSchemeOfEachKindAndRestoresABadOne()
    {
        Settings settings = Start();
        var manager = DependencyInjector.Resolve<DriftControlManager>();

        settings.Profile.DriftControlsConfig = null;
        manager.ValidateConfigSetup();
        Assert.True(manager.Contains(DriftHudControl.WHEEL) && manager.Contains(DriftHudControl.ACCELERATION_PEDAL));
        Assert.True(manager.IsPlacementConfigValid());

        manager.SwapSteeringControl(DriftHudControl.RIGHT_ARROW);
        manager.SwapAccelerationControl(DriftHudControl.AUTO_ACCELERATION);
        Assert.False(manager.Contains(DriftHudControl.WHEEL));
        Assert.True(manager.Contains(DriftHudControl.LEFT_ARROW) && manager.Contains(DriftHudControl.RIGHT_ARROW));
        Assert.False(manager.Contains(DriftHudControl.ACCELERATION_PEDAL));

        // A control dragged onto another one makes the layout invalid; validation puts the
        // placements back but keeps the chosen schemes.
        DriftControlSetup brake = manager.DriftControlsConfig.Controls.Find(c => c.Control == DriftHudControl.BRAKE_PEDAL);
        DriftControlSetup handbrake = manager.DriftControlsConfig.Controls.Find(c => c.Control == DriftHudControl.HANDBRAKE);
        brake.Rect.Position.Copy(handbrake.Rect.Position);
        Assert.False(manager.IsPlacementConfigValid());
        manager.ValidateConfigSetup();
        Assert.True(manager.IsPlacementConfigValid());
        Assert.True(manager.Contains(DriftHudControl.LEFT_ARROW) && manager.Contains(DriftHudControl.AUTO_ACCELERATION));

        // Two steering schemes at once are not a layout: the default one replaces it.
        manager.DriftControlsConfig.Controls.Add(new DriftControlSetup { Control = DriftHudControl.WHEEL, Rect = brake.Rect });
        manager.ValidateConfigSetup();
        Assert.False(manager.Contains(DriftHudControl.LEFT_ARROW));
        Assert.True(manager.Contains(DriftHudControl.WHEEL) && manager.Contains(DriftHudControl.ACCELERATION_PEDAL));
    }

    [Fact]
    public void ReplayTakesTheLatestRecordedTickAtOrBeforeEachTick()
    {
        var model = new DriftTicksModel();
        model.Init(new List<DriftTickData>
        {
            new DriftTickData { Tick = 2, Position = new Vector3(1f, 0f, -2.5f).ToVector3Q() },
            new DriftTickData { Tick = 5, Position = new Vector3(3f, 0f, 4f).ToVector3Q() }
        });

        Assert.Null(model.GetTick(1));
        Assert.Equal(2, model.GetTick(4).Tick);
        Assert.Equal(new Vector3(1f, 0f, -2.5f), model.GetTick(3).Position.ToVector3());
        Assert.Equal(5, model.GetTick(9).Tick);
        // Going back in time finds the earlier tick again.
        Assert.Equal(2, model.GetTick(2).Tick);
    }

    private static Settings Start()
    {
        EngineLoop.Reset();
        DependencyInjector.Resolve<OfflineModeManager>().EnableOfflineMode();
        return DependencyInjector.Resolve<Settings>();
    }

    // A drift car as the car factory leaves it: its physics from the car's details.
    private static CarDriftRace Car()
    {
        var go = new GameObject("Car");
        var car = go.AddComponent<CarDriftRace>();
        var carX = go.AddComponent<CARXCar>();
        carX.SetCarDesc(new CarDetails
        {
            Mass = 1300,
            RevLimiter = 7000,
            TorqueCurveSamples = new List<TorqueCurveSample> { new TorqueCurveSample { Rpm = 1000, Torque = 150 }, new TorqueCurveSample { Rpm = 7000, Torque = 250 } },
            GearType = EVTELIX.Network.Thrift.Model.GearType.GEAR_RWD,
            Gears = new List<int> { 3500, 2200 },
            FinalDrive = 3900,
            TyresRearWidth = 225,
            TyresRearProfile = 45,
            TyresRearDiam = 17,
            TyresRearFrictionMultiplier = 1000
        }.ToCarDesc());
        typeof(CarBase).GetProperty("CarX").SetValue(car, carX);
        typeof(CarBase).GetProperty("Rigidbody").SetValue(car, go.AddComponent<Rigidbody>());
        return car;
    }

    // What the drift race does each physics step.
    private static void FixedTicks(int count, DriftCarController controller, DriftRaceTracker tracker)
    {
        for (int i = 0; i < count; i++)
        {
            CarX.Simulator.Instance.FixedTick();
            controller.FixedTick();
            tracker.FixedTick();
        }
    }

    private static AppearingTouchControl Control(string name)
    {
        return new GameObject(name).AddComponent<AppearingTouchControl>();
    }

    private static AppearingTouchControl ControlOf(DriftHud hud, DriftHudControl control)
    {
        // The builder lays the controls out in the order of the player's layout.
        int index = DependencyInjector.Resolve<DriftControlManager>().DriftControlsConfig.Controls.FindIndex(c => c.Control == control);
        return hud.GetComponentInChildren<HudControlsBuilder>().transform.GetChild(index).GetComponentInChildren<AppearingTouchControl>();
    }

    private static void Press(AppearingTouchControl control, bool down)
    {
        var data = new PointerEventData(EventSystem.current);
        if (down)
            ExecuteEvents.Execute(control.gameObject, data, ExecuteEvents.pointerDownHandler);
        else
            ExecuteEvents.Execute(control.gameObject, data, ExecuteEvents.pointerUpHandler);
    }

    // Stands for a value the scene sets on a serialized field.
    private static void Set(object target, string field, object value)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null)
            {
                info.SetValue(target, value);
                return;
            }
        }
        throw new System.MissingFieldException(target.GetType().Name, field);
    }
}
