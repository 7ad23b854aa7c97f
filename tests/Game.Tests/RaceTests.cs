/*
 * Builds drag-race pieces without a running scene and checks their results: car physics, AI launch
 * and shifting, finish order and timing, reward grouping, the maintenance split, reaction-timed AI
 * launches and offline bets. Details, Car and Driver build a car in three layers: its description,
 * a GameObject carrying physics and sound, and an AI driver tuned to that car's own shift points.
 * The tests then step Simulator.Instance by hand, so every tick is under their control. Each test
 * that creates objects or resolves services first calls EngineLoop.Reset.
 */
using System.Collections.Generic;
using System.Linq;
using CarX;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Xunit;

public class RaceTests
{
    // A 1300 kg car on 225/45 R17 tyres, five gears, its torque curve scaled by torqueScale.
    static CarDetails Details(float torqueScale)
    {
        var curve = new List<TorqueCurveSample>();
        // Peak torque comes at 4000 rpm, and the last sample sits at 7000, the same value as
        // RevLimiter below.
        int[] rpms = { 1000, 2500, 4000, 5500, 7000 };
        int[] torques = { 150, 230, 280, 260, 210 };
        for (int i = 0; i < rpms.Length; i++)
        {
            // The cast to short drops any fraction after scaling. With torqueScale 1.4 the 280
            // peak becomes 392.
            curve.Add(new TorqueCurveSample { Rpm = (short)rpms[i], Torque = (short)(torques[i] * torqueScale) });
        }
        // Only the rear tyre fields are set, which matches the rear-wheel-drive gear type.
        return new CarDetails
        {
            Mass = 1300,
            RevLimiter = 7000,
            TorqueCurveSamples = curve,
            GearType = EVTELIX.Network.Thrift.Model.GearType.GEAR_RWD,
            Gears = new List<int> { 3500, 2200, 1500, 1100, 900 },
            FinalDrive = 3900,
            TyresRearWidth = 225,
            TyresRearProfile = 45,
            TyresRearDiam = 17,
            TyresRearFrictionMultiplier = 1000,
        };
    }

    // A drag car as the car factory leaves it: its physics from the car's details, facing down the
    // track (+x) on its lane, engine running.
    static CarDragRace Car(string name, CarDetails details, float lane)
    {
        var go = new GameObject(name);
        // A yaw of 90 degrees turns the object's forward axis from +z to +x, so TrackPosition
        // grows as the car drives.
        go.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        var car = go.AddComponent<CarDragRace>();
        var carX = go.AddComponent<CARXCar>();
        carX.SetCarDesc(details.ToCarDesc());
        // CarX and Sound are filled through reflection before SetStartPosition and StartEngine
        // run, so both calls see the finished car.
        typeof(CarBase).GetProperty("CarX").SetValue(car, carX);
        typeof(CarBase).GetProperty("Sound").SetValue(car, go.AddComponent<CarSound>());
        // The lane is the z offset. The player runs at 0 and the opponent at 5, so the two cars
        // never share a line.
        car.SetStartPosition(new Vector3(0f, 0f, lane));
        car.StartEngine();
        return car;
    }

    static AiDriverController Driver(CarDragRace car, CarDetails details)
    {
        var driver = car.gameObject.AddComponent<AiDriverController>();
        // Launch and shift points come from the built car's own description, so the stronger car
        // gets its own shift points.
        float[] rpms = CarCalculator.OptimalLaunchAndShiftPointsRpm(car.CarX.GetCarDesc(), details.RevLimiter);
        driver.SetRaceData(rpms, 600f, Distance.DISTANCE_1_4);
        return driver;
    }

    [Fact]
    public void DragRaceEndsWithTheStrongerCarFirst()
    {
        // The strong car has 1.4 times the torque at every sample. It is otherwise identical to
        // the weak car, so torque alone decides the order.
        EngineLoop.Reset();
        var strong = Details(1.4f);
        var weak = Details(1f);
        var player = Car("Player", strong, 0f);
        var opponent = Car("Opponent", weak, 5f);
        var drivers = new[] { Driver(player, strong), Driver(opponent, weak) };
        var stats = new GameObject("Race");
        var playerStats = stats.AddComponent<FullPlayerStatistics>();
        var opponentStats = stats.AddComponent<FullStatistics>();
        playerStats.InitTestDrive(player, null, "player");
        opponentStats.InitTestDrive(opponent, null, "opponent");
        var finish = new GameObject("Finish").AddComponent<FinishCheckerOnTick>();
        finish.distance = Distance.DISTANCE_1_4.ToValue();
        var finishOrder = new List<CarBase>();
        // The callback records who crossed first, stops that car's statistics clock and brakes it,
        // so the finished car doesn't keep accelerating while the other is still racing.
        finish.Init(player, opponent, (car, time) =>
        {
            finishOrder.Add(car);
            (car == player ? playerStats : opponentStats).CarFinish(time);
            ((CarRace)car).Brake();
        });

        // The ticks of DragRace.FixedUpdate: input, throttle, the physics step, then the checks.
        int tick = 0;
        // The 3000-tick cap ends the loop if a car never finishes. The assertion below then fails
        // instead of the test hanging.
        for (; tick < 3000 && !finish.AllCarsFinished(); tick++)
        {
            foreach (var driver in drivers)
                driver.FixedTick(tick);
            player.UpdateAccelarationAndTractionControl(tick);
            opponent.UpdateAccelarationAndTractionControl(tick);
            Simulator.Instance.FixedTick();
            // Statistics start only on the start tick, so ticks before it are spent revving on the
            // line.
            if (tick == DragRace.START_TICK)
            {
                playerStats.CarStart(finish.distance, player.Rpm, 4900f, 600f);
                opponentStats.CarStart(finish.distance, opponent.Rpm, 4900f, 600f);
            }
            // Ticks are counted from the light: on START_TICK this gives 1, and before it the
            // count is zero or negative.
            int ticks = tick + 1 - DragRace.START_TICK;
            finish.FixedTick(ticks);
            playerStats.UpdateStatistics(player.TrackPosition, Grade.PERFECT, ticks, finish.PlayerCarFinished);
            opponentStats.UpdateStatistics(opponent.TrackPosition, Grade.PERFECT, ticks, finish.OpponentCarFinished);
        }

        Assert.True(finish.AllCarsFinished());
        Assert.Equal(new CarBase[] { player, opponent }, finishOrder);
        // The player must be at least 0.1 s ahead of the opponent and no faster than 8 s.
        Assert.InRange(playerStats.Time, 8f, opponentStats.Time - 0.1f);
        Assert.InRange(opponentStats.Time, 9f, 25f);
        // Both ran up through the gears and past 100 mph on the way.
        Assert.True(player.Gear >= 4 && opponent.Gear >= 4);
        Assert.True(playerStats.Time100 > 0f && playerStats.Time100 < playerStats.Time);
        // The eighth-mile split is recorded on the way, before the quarter-mile finish.
        Assert.True(playerStats.DistanceData[Distance.DISTANCE_1_8].Time < playerStats.Time);
    }

    [Fact]
    public void CarHeldOnItsBrakeRevsAndLaunchesWhenReleased()
    {
        EngineLoop.Reset();
        var details = Details(1f);
        var car = Car("Car", details, 0f);
        // Throttle is applied without StartAcceleration, so after 50 ticks the car must still be
        // standing while its rpm passes 6000.
        car.Accelerate = 1;
        for (int i = 0; i < 50; i++)
            Simulator.Instance.FixedTick();
        Assert.Equal(0f, car.SpeedKMH);
        Assert.True(car.Rpm > 6000f);

        // After release, 50 more ticks must carry it past 20 km/h and 3 m, with positive
        // longitudinal acceleration and still in first gear.
        car.StartAcceleration();
        for (int i = 0; i < 50; i++)
            Simulator.Instance.FixedTick();
        Assert.True(car.SpeedKMH > 20f);
        Assert.True(car.TrackPosition > 3f);
        Assert.True(car.CarX.LongAccel > 0f);
        Assert.Equal(1, car.Gear);
    }

    [Fact]
    public void SteeredCarTurnsAndSlidesBehindItsHeading()
    {
        EngineLoop.Reset();
        var car = Car("Car", Details(1f), 0f).CarX;
        // The Rigidbody is added only so the test can read the velocity that the physics produces.
        var body = car.gameObject.AddComponent<Rigidbody>();
        car.Brake = 0f;
        car.Accelerate = 1;
        for (int i = 0; i < 100; i++)
            Simulator.Instance.FixedTick();
        // After 100 straight ticks, velocity and heading must agree within 0.1 degrees before any
        // steering is applied.
        Assert.True(Vector3.Angle(body.velocity, car.transform.forward) < 0.1f);

        car.SetSteer(1f);
        for (int i = 0; i < 10; i++)
            Simulator.Instance.FixedTick();

        // A positive steer turns left; the velocity follows the heading late, so the car slides.
        Assert.InRange(Mathf.DeltaAngle(90f, car.transform.eulerAngles.y), -90f, -5f);
        // The slide must be more than 2 degrees. The negative y of the cross product pins which
        // side of the heading the velocity lags on.
        Assert.True(Vector3.Angle(body.velocity, car.transform.forward) > 2f);
        Assert.True(Vector3.Cross(body.velocity, car.transform.forward).y < 0f);
    }

    static RaceAwardResult AwardResult(Prize race, Prize lastRaceAdditional)
    {
        var result = new RaceAwardResult { RaceAwardIncludingBonusResult = new PrizeAwardResult { CollectedPrize = race } };
        // A null second prize leaves LastRaceAdditionalAwardResult unset, matching a race that had
        // no extra award.
        if (lastRaceAdditional != null)
            result.LastRaceAdditionalAwardResult = new PrizeAwardResult { CollectedPrize = lastRaceAdditional };
        return result;
    }

    [Fact]
    public void RewardsAfterTheRaceSumEachPrizeAndGiveTheSeriesFundsTheirOwnPopup()
    {
        EngineLoop.Reset();
        var stats = new GameObject("Race").AddComponent<FullPlayerStatistics>();
        stats.AwardResult = AwardResult(
            new Prize
            {
                Funds = 800,
                Coupons = new List<PrizeCoupon> { new PrizeCoupon { Coupon = Coupon.CUSTOMIZATION, Amount = 1 }, new PrizeCoupon { Coupon = Coupon.CUSTOMIZATION, Amount = 2 } },
                CarBoosters = new List<PrizeCarBooster> { new PrizeCarBooster { CarBooster = CarBooster.NITRO_BOOST, Amount = 1 } },
            },
            new Prize { Funds = 500, CarBoosters = new List<PrizeCarBooster> { new PrizeCarBooster { CarBooster = CarBooster.NITRO_BOOST, Amount = 2 } } });

        var rewards = stats.GetAllRewards();

        // The race's own funds show on the result screen, not in a popup.
        Assert.Equal(3, rewards.Count);
        Assert.Equal(3, rewards[Coupon.CUSTOMIZATION]);
        Assert.Equal(3, rewards[CarBooster.NITRO_BOOST]);
        // The extra funds are keyed by a SpecialFundsReward object rather than an enum value, so
        // the test finds that entry by its key type.
        Assert.Equal(500, rewards.Single(r => r.Key is SpecialFundsReward).Value);

        // Without the newer award result, the boosters and items come from what the race collected.
        stats.AwardResult = null;
        stats.Awards = new RaceAwards
        {
            TotalFunds = 100,
            CollectedInventoryItems = new List<InventoryItem>
            {
                new InventoryItem { CarBooster = CarBooster.GRIP_BOOST, Amount = 2 },
                new InventoryItem { Consumable = Consumable.ENGINE_UPGRADE_KIT, Amount = 5 },
                new InventoryItem { Id = 7, UpgradeBlueprint = new UpgradeBlueprint() },
            },
        };
        rewards = stats.GetAllRewards();
        // A won item (a blueprint here) gets a box of its own; consumables show on the rewards screen.
        Assert.Equal(2, rewards.Count);
        Assert.Equal(2, rewards[CarBooster.GRIP_BOOST]);
        Assert.Equal(7, rewards.Keys.OfType<RewardPrize>().Single().InventoryItem.Id);

        stats.Awards = null;
        // With neither award source set, the result is an empty collection rather than null.
        Assert.Empty(stats.GetAllRewards());
    }

    [Fact]
    public void MaintenanceIsSharedOverTheCategoriesByTheirUpgradesAndAddsUpToTheTotal()
    {
        var upgrades = new Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>>
        {
            { UpgradeCategory.ENGINE, new Dictionary<UpgradeUnit, int> { { UpgradeUnit.UNIT_1, 4 }, { UpgradeUnit.UNIT_2, 9 } } },
            { UpgradeCategory.TIRES, new Dictionary<UpgradeUnit, int> { { UpgradeUnit.UNIT_1, 3 } } },
        };

        // Upgrade levels are 4 and 9 for the engine and 3 for the tyres. The shares asserted below
        // must still add up to exactly 100.
        var maintenances = MaintenanceCalculator.Calculate(100, upgrades);

        Assert.Equal(30, maintenances["maintenance1"]);
        Assert.Equal(20, maintenances["maintenance5"]);
        Assert.Equal(10, maintenances["maintenance2"]);
        Assert.Equal(100, maintenances[MaintenanceCalculator.TOTAL_KEY]);

        // A stock car shares evenly; what rounding leaves goes to the last category.
        maintenances = MaintenanceCalculator.Calculate(10, null);
        Assert.Equal(1, maintenances["maintenance1"]);
        // 10 over seven categories rounds to 1 each. The first six take 6, so the seventh takes 10
        // - 6 = 4.
        Assert.Equal(4, maintenances["maintenance7"]);
        Assert.Equal(10, Enumerable.Range(1, 7).Sum(i => maintenances["maintenance" + i]));
    }

    [Fact]
    public void ReactionOpponentLaunchesOnItsRecordedReactionAndNeverBeforeTheLight()
    {
        EngineLoop.Reset();
        var car = Car("Opponent", Details(1f), 0f);
        var ai = car.gameObject.AddComponent<AiReactionEventController>();
        ai.SetRaceData(new RaceDetails { RaceStartTick = 300, StartTick = 318 });
        // The launch tick is the later of the two ticks: the recorded start of 318 beats the light
        // at 300.
        Assert.Equal(318, ai.LaunchTick);

        ai.FixedTick(317);
        // One tick before launch the car is still held on its full brake.
        Assert.Equal(1f, car.CarX.Brake);
        ai.FixedTick(318);
        // On the launch tick itself the brake is released and full throttle is applied together.
        Assert.Equal(0f, car.CarX.Brake);
        Assert.Equal(1.0, car.Accelerate);

        // A recorded start before the green light waits for the light.
        var early = Car("Early", Details(1f), 5f).gameObject.AddComponent<AiReactionEventController>();
        early.SetRaceData(new RaceDetails { RaceStartTick = 300, StartTick = 280 });
        // A recorded start of 280 comes before the light, so the launch is moved to 300.
        Assert.Equal(300, early.LaunchTick);
    }

    static SimpleRealtimeSearchOpponentResponse BotRace(int opponentMillis)
    {
        // The bot's recorded time in milliseconds is the time the player's RaceTime is compared
        // against.
        return new SimpleRealtimeSearchOpponentResponse
        {
            Race = new RealtimeRace { Bot = true, Opponent = new OpponentGame { RaceDetails = new RaceDetails { RaceTime = opponentMillis } } }
        };
    }

    [Fact]
    public void BetIsPaidOnEntryAndWonOnlyByTheFasterFinish()
    {
        EngineLoop.Reset();
        // Offline mode is enabled before the manager is resolved; the cast on the next line
        // expects the offline manager.
        DependencyInjector.Resolve<OfflineModeManager>().EnableOfflineMode();
        var settings = DependencyInjector.Resolve<Settings>();
        var manager = (OfflineDragRealtimeGameManager)DependencyInjector.Resolve<DragRealtimeGameManager>();
        manager.SetBetResponse(RealtimeBetState.PLAYER_TURN, null, null, null, null, null, null,
            new RealtimeBet { Cash = 500, Gold = 0 }, new RealtimeBet { Cash = 100, Gold = 0 }, null);
        settings.Profile.Funds = 1000;

        // This search response is set once and serves every race below, so the opponent's time is
        // always 12000 ms.
        manager.SearchResponse = BotRace(12000);
        manager.SendStartRequest(r => { }, null);
        Assert.Equal(900, settings.Profile.Funds);
        SimpleRealtimeResult result = null;
        manager.SendRaceEndRequest(new RaceDetails { RaceTime = 11500 }, false, r => result = r.Result, null);
        Assert.True(result.Win);
        Assert.Equal(1400, settings.Profile.Funds);

        // A slower finish, or none, loses the entry fee and wins nothing.
        manager.SendStartRequest(r => { }, null);
        manager.SendRaceEndRequest(new RaceDetails { RaceTime = 12500 }, false, r => result = r.Result, null);
        Assert.False(result.Win);
        manager.SendStartRequest(r => { }, null);
        // 9000 ms beats the bot, but the Dnf flag still loses. The two losses take 1400 - 100 -
        // 100 = 1200.
        manager.SendRaceEndRequest(new RaceDetails { RaceTime = 9000, Dnf = true }, false, r => result = r.Result, null);
        Assert.False(result.Win);
        Assert.Equal(1200, settings.Profile.Funds);

        // A disconnected opponent leaves the race to the one who finished.
        manager.SendStartRequest(r => { }, null);
        // With the disconnect flag true, a slower 12500 ms still wins: 1200 - 100 + 500 = 1600.
        manager.SendRaceEndRequest(new RaceDetails { RaceTime = 12500 }, true, r => result = r.Result, null);
        Assert.True(result.Win);
        Assert.Equal(1600, settings.Profile.Funds);
    }
}
