/*
 * Exercises the drift race end to end and in parts. One test loads a full offline race through the
 * UI and drives it with pointer presses on its HUD controls. Others step the DriftRaceTracker tick
 * by tick through its scoring, crash and finish rules, and check the HUD input collector, the
 * control-layout validation, the result screen's labels, and the replay and network tick models.
 * Each test starts with EngineLoop.Reset, either directly or through the Start and TrackedCar
 * helpers at the end, which also build cars and controls, step the tracker around a simulated
 * physics move and read label text by path.
 */
using System.Collections.Generic;
using Drift.Hud;
using Drift.Race.Tracking;
using Drift.Race.Tracking.Internal;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DriftTests
{
    [Fact]
    public void OfflineDriftRaceLoadedByTheUIIsDrivenByItsHudScoresTheDriftAndEndsAtItsTime()
    {
        EngineLoop.Reset();
        SceneInitializer.AppStartInitialized = false;
        SceneTable.Register(typeof(Race).Assembly);
        // A scene played on its own runs in the offline mode, whose drift config holds the track.
        SceneManager.LoadScene("Garage");
        EngineLoop.RunFrame();
        // The start point is read before the race, so the car's first position can be compared
        // with it.
        DriftRaceCarPoint start = DependencyInjector.Resolve<DriftManager>().GetScene(RaceTrack.DockDay).CarStartPoints[0];
        DependencyInjector.Resolve<DriftControlManager>().ValidateConfigSetup();
        // The layout is validated and steering set to the arrows, so that ControlOf can find the
        // LEFT_ARROW control in the HUD built for the race.
        DependencyInjector.Resolve<DriftControlManager>().SwapSteeringControl(DriftHudControl.LEFT_ARROW);

        DependencyInjector.Resolve<UIManager>().LoadRace<DriftRaceDebug>(RaceTrack.DockDay);
        DriftRaceDebug race = null;
        // The loop stops after 300 frames even if the race or its HUD never appears, and the
        // checks below then fail.
        for (int frame = 0; frame < 300 && (race == null || race.DriftHud == null || !race.DriftHud.Shown); frame++)
        {
            EngineLoop.RunFrame();
            race = Object.FindObjectOfType<DriftRaceDebug>();
        }
        Assert.Equal("RaceDockDay", SceneManager.GetActiveScene().name);
        var car = Object.FindObjectOfType<CarDriftRace>();
        Assert.Equal(start.Position.ToVector3(), car.Position);

        Press(ControlOf(race.DriftHud, DriftHudControl.ACCELERATION_PEDAL), true);
        EngineLoop.Run(2f);
        // Two seconds on the pedal must give more than 10 km/h and a gain of over one metre along
        // z.
        Assert.True(car.SpeedKMH > 10f);
        Assert.True(car.Position.z > start.Position.ToVector3().z + 1f);

        // Mathf.DeltaAngle gives the signed shortest turn from the old heading, so a value below
        // -1 means the yaw fell by more than one degree.
        float heading = car.transform.eulerAngles.y;
        Press(ControlOf(race.DriftHud, DriftHudControl.LEFT_ARROW), true);
        EngineLoop.Run(0.5f);
        // Steering left turns the heading anticlockwise seen from above.
        Assert.True(Mathf.DeltaAngle(heading, car.transform.eulerAngles.y) < -1f);

        // Held on full lock the car slides: the drift scores, and once it is over its points go to
        // the total.
        EngineLoop.Run(0.2f);
        // Score holds the running drift; it is read while the arrow is still held.
        Assert.True(int.Parse(HudText(race, "Score")) > 0);
        Press(ControlOf(race.DriftHud, DriftHudControl.LEFT_ARROW), false);
        // Three seconds with the arrow released leave time for the drift to end and its points to
        // move to TotalScore.
        EngineLoop.Run(3f);
        int total = int.Parse(HudText(race, "TotalScore"));
        Assert.True(total > 0);

        // At the race's time the race ends and the result screen shows the total.
        EngineLoop.Run(60f);
        Assert.False(race.DriftHud.Shown);
        var result = Object.FindObjectOfType<DriftRaceResultScreenController>();
        Assert.True(result.gameObject.activeInHierarchy);
        // The result screen's player label must show exactly the text that the HUD total showed.
        Assert.Equal(HudText(race, "TotalScore"), Label(result, "Result/Player/Result"));
    }

    /// <summary>
    /// HUD values are UnityEngine.UI Text components found by path under the DriftHud.
    /// </summary>
    private static string HudText(DriftRaceDebug race, string path)
    {
        return race.DriftHud.transform.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void TrackerScoresSidewaysMetresRaisesTheMultiplierAndAddsTheDriftAfterItsCooldown()
    {
        CarDriftRace car = TrackedCar();
        var tracker = new DriftRaceTracker();
        var events = new List<DriftRaceTracker.ScoringProgress>();
        tracker.Scoring += events.Add;
        tracker.Start(car, 60);
        // Sixty passed to Start gives 3000 ticks, 50 per unit; the same ratio makes 5 give 250 in
        // the crash test.
        Assert.Equal(3000, tracker.MaxFixedTicksCount);

        // Straight on, too slow, or sliding past square to the heading is no drift.
        Tick(tracker, car, new Vector3(0f, 0f, 10f), 10);
        // With the tick above, the three velocities are 10 m/s along the car's +z heading, 2.83
        // m/s at 45 degrees, and about 10 m/s at 95.7 degrees from +z.
        Tick(tracker, car, new Vector3(2f, 0f, 2f), 10);
        Tick(tracker, car, new Vector3(10f, 0f, -1f), 10);
        Assert.Empty(events);
        Assert.Equal(0, tracker.Score);

        // At 45 degrees and 10 m/s the car goes 7.07 m/s sideways: 1.41 points a tick, and after
        // 100 ticks the multiplier is 1.5.
        Tick(tracker, car, new Vector3(7.071f, 0f, 7.071f), 150);
        // Only AnyStarting is raised during the whole 150-tick slide.
        Assert.Equal(new[] { DriftRaceTracker.ScoringProgress.AnyStarting }, events);
        Assert.Equal(1.5f, tracker.ScoreMultiplier);
        Assert.Equal(0.5f, tracker.DriftScoreMultiplierProgress, 3);
        // 100 × 1.41 plus 50 × 1.41 × 1.5 comes to about 247, hence the range 245 to 249; a
        // progress of 0.5 fits a multiplier step every 100 ticks.
        Assert.InRange(tracker.Score, 245, 249);

        int score = tracker.Score;
        // After 74 ticks straight on, the drift's points are still in Score and none are in
        // TotalScore; the 75th tick without sliding adds them and sets the multiplier back to 1.
        Tick(tracker, car, new Vector3(0f, 0f, 10f), 74);
        Assert.Equal(score, tracker.Score);
        Assert.Equal(0, tracker.TotalScore);
        Tick(tracker, car, new Vector3(0f, 0f, 10f), 1);
        Assert.Equal(score, tracker.TotalScore);
        Assert.Equal(0, tracker.Score);
        Assert.Equal(1f, tracker.ScoreMultiplier);
        Assert.Equal(DriftRaceTracker.ScoringProgress.TotalScoreAccumulated, events[1]);
        // One tracking point is kept per tick: 10 + 10 + 10 + 150 + 74 + 1 = 255.
        Assert.Equal(255, tracker.GetTrackingPoints().Count);
    }

    [Fact]
    public void TrackerLosesTheDriftOnACrashAndAtTheRaceTimeFinishesAddingTheLastDrift()
    {
        CarDriftRace car = TrackedCar();
        var tracker = new DriftRaceTracker();
        var events = new List<DriftRaceTracker.ScoringProgress>();
        tracker.Scoring += events.Add;
        // Five gives a 250-tick race, and the ticks below add up to exactly 250.
        tracker.Start(car, 5);

        Tick(tracker, car, new Vector3(7f, 0f, 7f), 10);
        // Rolling the car 180 degrees about z puts it on its roof for the next tick; events[0] was
        // raised by the 10-tick slide before it.
        car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        Tick(tracker, car, Vector3.zero, 1);
        Assert.Equal(DriftRaceTracker.CarCrashType.Overturn, tracker.CarCrash);
        Assert.Equal(DriftRaceTracker.ScoringProgress.AllLost, events[1]);
        Assert.Equal(0, tracker.Score);

        // The recovery's jump to another point is not taken for a drift.
        car.transform.rotation = Quaternion.identity;
        // Upright again and 50 m away in x and z within one tick, the car leaves the crash state
        // and scores nothing.
        car.transform.position += new Vector3(50f, 0f, 50f);
        Tick(tracker, car, Vector3.zero, 1);
        Assert.Equal(DriftRaceTracker.CarCrashType.None, tracker.CarCrash);
        Assert.Equal(0, tracker.Score);

        // A height of -6 counts as Sunken.
        car.transform.position = new Vector3(0f, -6f, 0f);
        Tick(tracker, car, Vector3.zero, 1);
        Assert.Equal(DriftRaceTracker.CarCrashType.Sunken, tracker.CarCrash);
        car.transform.position = Vector3.zero;
        car.Accelerate = 1;
        // Accelerating without moving becomes Stuck on the 150th tick and not before.
        Tick(tracker, car, Vector3.zero, 149);
        Assert.Equal(DriftRaceTracker.CarCrashType.None, tracker.CarCrash);
        Tick(tracker, car, Vector3.zero, 1);
        Assert.Equal(DriftRaceTracker.CarCrashType.Stuck, tracker.CarCrash);

        // Tick 249 of 250 still tracks; the 250th ends the race and adds the drift still under
        // way, without the 75-tick wait.
        Tick(tracker, car, new Vector3(7f, 0f, 7f), 86);
        Assert.True(tracker.IsTracking);
        Assert.Equal(0, tracker.TotalScore);
        Tick(tracker, car, new Vector3(7f, 0f, 7f), 1);
        Assert.True(tracker.IsFinished);
        Assert.False(tracker.IsTracking);
        Assert.True(tracker.TotalScore > 0);
        Assert.Equal(DriftRaceTracker.ScoringProgress.TotalScoreAccumulated, events[events.Count - 1]);
        // One tracking point per tick again, all 250 of the race.
        Assert.Equal(250, tracker.GetTrackingPoints().Count);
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

        // Slider's range defaults to 0 to 1, so a normalizedValue of 0.4 sets value to 0.4 and
        // raises onValueChanged with it.
        slider.normalizedValue = 0.4f;
        Assert.Equal(0.4f, collector.Acceleration, 3);
        Press(pedal, true);
        Assert.Equal(1f, collector.Acceleration);
        // The pedal took the one acceleration slot, so on release nothing accelerates.
        Press(pedal, false);
        Assert.Equal(0f, collector.Acceleration);

        Press(left, true);
        // Left alone gives +1 and right alone -1; both held add up to 0.
        Assert.Equal(1f, collector.Steering);
        Press(right, true);
        Assert.Equal(0f, collector.Steering);
        Press(left, false);
        Assert.Equal(-1f, collector.Steering);
        Press(right, false);
        Assert.Equal(0f, collector.Steering);

        Press(brake, true);
        Press(handbrake, true);
        // Brake and handbrake are read separately, each at 1 while held.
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
        // With no saved config, validation builds the default layout, wheel steering and an
        // acceleration pedal, in a valid placement.
        Assert.True(manager.Contains(DriftHudControl.WHEEL) && manager.Contains(DriftHudControl.ACCELERATION_PEDAL));
        Assert.True(manager.IsPlacementConfigValid());

        // Choosing the right arrow brings in the left one too, and automatic acceleration removes
        // the pedal.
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
    public void ResultShowsDriftScoresAndTheGapOfALoss()
    {
        Settings settings = Start();
        var screen = DependencyInjector.Resolve<UIManager>().InstantiateScreen<DriftRaceResultScreenController>();
        var statistics = new GameObject("Statistics");
        var player = statistics.AddComponent<FullPlayerStatistics>();
        player.InitPlayer(null, null, settings.Profile);
        player.Time = 1234.4f;
        var opponent = statistics.AddComponent<FullStatistics>();
        opponent.InitTestDrive(null, null, "Opponent");
        opponent.Time = 2000f;

        screen.Init(null, player, opponent, EventType.DRIFT_REALTIME, null);
        // Drift events keep the score in Time: it shows as a whole number.
        Assert.Equal("1234", Label(screen, "Result/Player/Result"));
        Assert.Equal("2000", Label(screen, "Result/Opponent/Result"));
        // The note is the gap to the opponent, 2000 less 1234.4, shown as +766.
        Assert.Equal("+766", Label(screen, "Result/Player/Note"));

        // An opponent without a result is not shown as one.
        opponent.DNF = true;
        // Init is called again on the same screen, which refreshes the opponent's label.
        screen.Init(null, player, opponent, EventType.DRIFT_REALTIME, null);
        Assert.Equal("-", Label(screen, "Result/Opponent/Result"));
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

        // Before the first recorded tick there is nothing to return.
        Assert.Null(model.GetTick(1));
        Assert.Equal(2, model.GetTick(4).Tick);
        // Tick 3 falls between 2 and 5, so tick 2's position comes back, unchanged by the round
        // trip through Vector3Q.
        Assert.Equal(new Vector3(1f, 0f, -2.5f), model.GetTick(3).Position.ToVector3());
        Assert.Equal(5, model.GetTick(9).Tick);
        // Going back in time finds the earlier tick again.
        Assert.Equal(2, model.GetTick(2).Tick);
    }

    [Fact]
    public void OpponentCarFollowsTheTicksItSends()
    {
        EngineLoop.Reset();
        var writer = new LiteNetLib.Utils.NetDataWriter();
        // The tick is written as a network message and queued on NetworkConnector's received
        // messages, as if the opponent had sent it.
        DriftRTMTickDataSender.Write(writer, new DriftTickData
        {
            Tick = 1, Steering = 0.5, Position = new Vector3(4f, 0f, -7.25f).ToVector3Q(), EulerAngles = new Vector3(0f, 90f, 0f).ToVector3Q(), Score = 120, TotalScore = 900
        });
        DependencyInjector.Resolve<NetworkConnector>().ReceivedMessages.Enqueue(writer.Data);

        var ticks = new DriftRTMTicksModel();
        ticks.Init(60);
        var go = new GameObject("Opponent");
        var car = go.AddComponent<CarDriftRace>();
        typeof(CarBase).GetProperty("CarX").SetValue(car, go.AddComponent<CARXCar>());
        var controller = new DriftCarTickController();
        controller.Init(car, ticks);
        // One FixedTick is enough for the queued tick to reach the ticks model and be applied to
        // the car.
        controller.FixedTick();

        Assert.Equal(new Vector3(4f, 0f, -7.25f), car.Position);
        Assert.Equal(90f, car.transform.eulerAngles.y, 3);
        Assert.Equal(0.5f, car.Steer);
        // The HUD model reads the opponent's Score and TotalScore from the same ticks model.
        var hud = new RtmHudModel(new OpponentCar { Name = "Opponent" }, ticks);
        Assert.Equal(120, hud.OpponentScore);
        Assert.Equal(900, hud.OpponentTotalScore);
    }

    private static Settings Start()
    {
        // Shared set-up for the layout and result tests: a fresh loop with offline mode turned on.
        EngineLoop.Reset();
        DependencyInjector.Resolve<OfflineModeManager>().EnableOfflineMode();
        return DependencyInjector.Resolve<Settings>();
    }

    private static CarDriftRace TrackedCar()
    {
        EngineLoop.Reset();
        var go = new GameObject("Car");
        var car = go.AddComponent<CarDriftRace>();
        // The car's CARXCar component is put into CarBase's CarX property by reflection.
        typeof(CarBase).GetProperty("CarX").SetValue(car, go.AddComponent<CARXCar>());
        return car;
    }

    // Ticks the tracker around a physics step that moves the car at the velocity given.
    private static void Tick(DriftRaceTracker tracker, CarDriftRace car, Vector3 velocity, int ticks)
    {
        for (int i = 0; i < ticks; i++)
        {
            // FixedTick comes before the move and LateFixedTick after it, so each tick sees the
            // car shifted by velocity × Time.fixedDeltaTime.
            tracker.FixedTick();
            car.transform.position += velocity * Time.fixedDeltaTime;
            tracker.LateFixedTick();
        }
    }

    private static string Label(Component screen, string path)
    {
        // Result-screen labels are UILabel components, unlike the HUD's Text.
        return screen.transform.Find(path).GetComponent<UILabel>().text;
    }

    private static AppearingTouchControl Control(string name)
    {
        return new GameObject(name).AddComponent<AppearingTouchControl>();
    }

    private static AppearingTouchControl ControlOf(DriftHud hud, DriftHudControl control)
    {
        // The builder lays the controls out in the order of the player's layout.
        int index = DependencyInjector.Resolve<DriftControlManager>().DriftControlsConfig.Controls.FindIndex(c => c.Control == control);
        // FindIndex gives -1 for a control that is not in the layout, so a test must put the
        // control there first.
        return hud.GetComponentInChildren<HudControlsBuilder>().transform.GetChild(index).GetComponentInChildren<AppearingTouchControl>();
    }

    private static void Press(AppearingTouchControl control, bool down)
    {
        // Pointer down and up are sent straight to the control's GameObject through ExecuteEvents,
        // with no raycast, so nothing in front of the control can catch them.
        var data = new PointerEventData(EventSystem.current);
        if (down)
            ExecuteEvents.Execute(control.gameObject, data, ExecuteEvents.pointerDownHandler);
        else
            ExecuteEvents.Execute(control.gameObject, data, ExecuteEvents.pointerUpHandler);
    }
}
