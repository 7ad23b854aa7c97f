/*
 * Runs a two-car drag race against a remote player over a LiteNetLib connection, or against an AI
 * bot when the realtime manager flags a bot race. During each physics tick it packs the player's
 * car state into the outgoing RaceData, whose Version grows by one per packet, and sends it. It
 * then drains the received packets into the opponent car, the opponent's smile and the readiness
 * flags. A raceState field moves through Initialized, ReadyForRace, Precountdown, Countdown,
 * Started and Finished to gate sending, the start handshake and the end report. The race ends with
 * a server end request, whose answer fills both players' statistics before the results screen.
 */
using System;
using System.Collections;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using LiteNetLib;
using LiteNetLib.Utils;
using CarX;

public class RaceRealTime : TwoCarRace {

    [Inject]
    private TimeManager timeManager;

    [Inject]
    private NetworkConnector networkConnector;

    [Inject]
    private DragRealtimeGameManager realtimeManager;

    [Inject]
    private GameEventManager gameEventManager;

    /// <summary>
    /// Null whenever the opponent car is not a CarRealTimeOpponent; CheckForStartAndMove tests for
    /// that before moving it.
    /// </summary>
    private CarRealTimeOpponent RaceCarRealTimeOpponent {
        get {
            return RaceCarOpponent as CarRealTimeOpponent;
        }
    }

    private SmileController playerSmile;
    private SmileController enemySmile;

    /// <summary>
    /// When true, FixedUpdate does no sending, receiving or start handling, so a bot race never
    /// uses the packet path.
    /// </summary>
    private bool SkipUpdate {
        get {
            return realtimeManager.BotRace
                || RaceInterrupted
                || RaceCarOpponent == null
                || FinishChecker == null;
        }
    }

    /// <summary>
    /// inRaceData is reused for every received packet, so after RecieveMessages it holds the newest
    /// one; outRaceData is the player's state, rewritten by each SetRaceData.
    /// </summary>
    private readonly RaceData inRaceData = new RaceData();
    private readonly RaceData outRaceData = new RaceData();

    private const float START_DELAY = 3f;
    private const float WAIT_OPPONENT_TIME = 30.0f;
    /// <summary>
    /// DateTime ticks are 100 ns, so multiplying a tick difference by 1e-7 gives seconds.
    /// </summary>
    private const double TICKS_TO_SECONDS = 1e-07;

    private NetDataWriter dataWriter;
    private NetDataReader dataReader;

    /// <summary>
    /// Set on resume from a pause; CheckApplicationPause and CheckRaceInterrupted turn it into an
    /// interrupted race.
    /// </summary>
    private bool wasPaused = false;
    private bool playerCarReady;
    private bool opponentCarReady;
    private bool playerActive;
    private bool opponentActive;
    private bool opponentCrashed;
    private bool opponentDisconnected;
    private bool hasRaceEndResponse;

    private RealtimeRaceState raceState;

    protected override void Awake() {
        raceState = RealtimeRaceState.Empty;
        base.Awake();
        // Versions start at 0 so that the first SetRaceData produces Version 1, the packet that
        // means "car ready".
        inRaceData.Version = 0;
        outRaceData.Version = 0;
        dataWriter = new NetDataWriter();
        dataReader = new NetDataReader();
    }

    /// <summary>
    /// The connection is stopped on both pause and resume; only a resume after the first frame
    /// marks the race as paused.
    /// </summary>
    protected override void OnApplicationPause(bool pause) {
        networkConnector.Stop();
        if (pause || Time.frameCount == 0) return;
        wasPaused = true;
        base.OnApplicationPause(false);
    }

    protected override void SceneInitialized() {
        // Success only copies the maintenance and repair costs that the response marks as set;
        // failure stops the connection and shows the interrupted popup.
        realtimeManager.SendStartRequest(OnStartSucess, OnStartFailure);
        base.SceneInitialized();
    }

    private void OnStartSucess(SimpleRealtimeRaceStartResponse response) {
        if (response != null && response.__isset.maintenanceCost) {
            MaintenanceCost = response.MaintenanceCost;
        }
        if (response != null && response.__isset.repairCost) {
            CrashCost = response.RepairCost;
        }
    }

    private void OnStartFailure() {
        networkConnector.Stop();
        ShowRaceInterruptedPopup();
    }

    protected override Distance GetDistance() {
        return realtimeManager.SearchResponse.Race.Distance;
    }

    protected override string GetOpponentName() {
        return realtimeManager.SearchResponse.Race.Opponent.GetOpponentName();
    }

    protected override void InitRace ()
    {
        // Stops when the object is gone, or when a non-bot race was paused before it got here.
        if (this.IsNullOrInactive() || CheckApplicationPause()) {
			return;
		}

        base.InitRace ();
        RealtimeRace response = realtimeManager.SearchResponse.Race;
        PlayerCar.Details = response.PlayerCarDetails;
        OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, response.Opponent.OpponentCar);
        // Cars must exist before the finish point, the opponent statistics and CheckSmiles, which
        // attach to the cars' body locators.
        CreateCars();

        CreateFinishPoint(GetDistance());

        OpponentStatistics.InitOpponent(RaceCarOpponent, OpponentCar, GetOpponentName(), response.Opponent.Opponent);
        CheckSmiles();

        // Set before CheckConnection, so that OnNetworkChanged sees this state if the connection
        // is already lost.
        raceState = RealtimeRaceState.Initialized;
        CheckConnection();
        InitGraphics(RaceCar, Surface);
        StartCutScene(() => uiManager.Loading.Hide());
        // This first SetRaceData makes Version 1 and sets playerCarReady; it is sent reliably so
        // that the opponent surely gets the ready packet.
        SetRaceData();
        SendData(true);

        // Only a real opponent gets the 30-second watchdog.
        if (!realtimeManager.BotRace) {
            StartCoroutine(CheckConnectWithOpponent());
        }
    }

    /// <summary>
    /// If no packet of Version 2 or later arrives within 30 s, the opponent is treated as
    /// disconnected.
    /// </summary>
    IEnumerator CheckConnectWithOpponent() {
        yield return new WaitForSeconds(WAIT_OPPONENT_TIME);
        if (!opponentActive) {
            networkConnector.Stop();
            OnNetworkChanged(false);
        }
    }

    private bool CheckApplicationPause() {
        // A bot race ignores a pause; otherwise a resumed app shows the interrupted popup and
        // InitRace stops.
        if (realtimeManager.BotRace || !wasPaused) return false;
        ShowRaceInterruptedPopup();
        return true;
    }

    private void CheckSmiles() {
        // Both smile controllers come from named children of one prefab and follow the two car
        // bodies, so this must run after CreateCars.
        GameObject prefab = Instantiate(uiAssetManager.LoadPrefab("RealTimeSmiles"));

        playerSmile = prefab.transform.Find("PlayerSmile").GetComponent<SmileController>();
        enemySmile = prefab.transform.Find("EnemySmile").GetComponent<SmileController>();

        playerSmile.Attach(RaceCar.Geometry.BodyLocator);
        enemySmile.Attach(RaceCarOpponent.Geometry.BodyLocator);
    }

    private void CheckConnection() {
        // Subscribes only while connected; a non-bot race that is already disconnected is handled
        // as a disconnect at once, and a disconnected bot race does nothing.
        if (networkConnector.Connected) {
            networkConnector.OnConnectedChange += OnNetworkChanged;
        } else if (!realtimeManager.BotRace) {
            OnNetworkChanged(networkConnector.Connected);
        }
    }

    protected override void CreateCars() {
        if (realtimeManager.BotRace) {
            base.CreateCars();
            return;
        }
        // In a realtime race the opponent is a CarRealTimeOpponent, driven only by received
        // RaceData and not by AI.
        RaceCar = carFactory
            .Car()
            .For(PlayerCar)
            .Create<CarDragRace>();
        RaceCarOpponent = carFactory
            .Car()
            .For(OpponentCar)
            .SetOpponent()
            .Create<CarRealTimeOpponent>();
        InitCars();
    }

    protected override void InitAiController() {
        // Only the bot gets an AI driver, fed from the opponent's race details in the search
        // response, plus an AI controller that plays the bot's smiles.
        if (!realtimeManager.BotRace) return;
        AiController = RaceCarOpponent.gameObject.AddComponent<AiEventController>();
        AiController.SetRaceData(realtimeManager.SearchResponse.Race.Opponent.RaceDetails);
        enemySmile.gameObject.AddComponent<SmilesAiController>().Init(RaceCar, playerSmile, RaceCarOpponent, enemySmile);
    }

    protected override void StartUserInteraction ()
    {
        if (RaceInterrupted) return;
        base.StartUserInteraction ();
        DragHud.SmilesEnabled = true;
        // The HUD smile sets playerSmile, whose LastSelectedSmile SetRaceData copies into every
        // outgoing packet.
        DragHud.OnSmile += (SmileType smileType) => playerSmile.SetSmile(smileType);

        if (!realtimeManager.BotRace) {
            // Cleared by StartCountdown once the handshake starts the countdown.
            DragHud.WaitingForOpponent = true;
        }
    }

    protected override void UpdateAccelarationAndTractionControl() {
        RaceCar.UpdateAccelarationAndTractionControl(Tick);
        if (realtimeManager.BotRace) {
            // A remote opponent's motion comes from packets, so only a bot car is stepped locally.
            RaceCarOpponent.UpdateAccelarationAndTractionControl(Tick);
        }
    }

    protected override void ReportEngineStalled() {
        PrematurelyStopCar(delegate() {
			OnEngineProblem(false, ShowEngineShutdownScreen);
        });
    }

    protected override void ReportEngineBlown() {
        BlowEngine();
        // The blown path passes an empty callback because its results arrive through the end
        // request and OnSuccessRequest.
        PrematurelyStopCar(delegate() {
			OnEngineProblem(true, delegate() {});
        });
    }

    private void OnEngineProblem(bool blown, Action callback) {
        // The EngineCrashed smile is sent reliably so that the opponent's RecieveMessages sets
        // opponentCrashed from it.
        playerSmile.SetSmile(SmileType.EngineCrashed);
        if (!realtimeManager.BotRace) {
            SetRaceData();
            SendData(true);
        }
        if (blown) {
            // Leaves when RaceDetails already exist, e.g. after a finish. The time is elapsed
            // ticks times the fixed step: 250 ticks at 0.02 s gives 5 s.
            if (RaceDetails != null) return;
            RaceDetails = FillRaceDetails((Tick - RaceStartTick) * Time.fixedDeltaTime, realtimeManager.SearchResponse.Race.Distance);
            RaceDetails.Dnf = true;
            TrySendEndRequest();
        } else {
            // A stall uses its own request; its answer fills the statistics and then runs the
            // callback, here ShowEngineShutdownScreen.
            realtimeManager.SendEngineStalled(delegate(SimpleRealtimeRaceEndResponse r) {
                UpdateStatistics(r.Result);
                callback();
            }, null);
        }
    }

    protected override void ReportFinish(CarBase finishCar, float time) {
        base.ReportFinish(finishCar, time);

        // The bot's finish goes on the race details it drove from, which the end request's answer
        // reports as the opponent's.
        if (finishCar.IsOpponent && realtimeManager.BotRace) {
            // Seconds to milliseconds, floored: 12.3456 s becomes 12345.
            realtimeManager.SearchResponse.Race.Opponent.RaceDetails.RaceTime = Mathf.FloorToInt(time * 1000);
        }

        // A player finish after a premature end is not recorded. Once the player has finished, an
        // opponent who crashed or disconnected will send no finish, so the end is reported now.
        if (!finishCar.IsOpponent && !Env.PlayerController.PrematureEnded) {
            raceState = RealtimeRaceState.Finished;
            RaceDetails = FillRaceDetails(time, realtimeManager.SearchResponse.Race.Distance);

            if (opponentCrashed || opponentDisconnected) {
                StartCoroutine(WaitAndReportRaceEnd(time));
            }
        }

        // The end can also be reported here when both cars have finished.
        if (FinishChecker.AllCarsFinished()) {
            StartCoroutine(WaitAndReportRaceEnd(time));
        }
    }

    protected override IEnumerator WaitAndReportRaceEnd(float time) {
        yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
        // The end request goes out only after the base wait coroutine completes.
        TrySendEndRequest();
    }

    private void TrySendEndRequest() {
        // Skipped once an answer has arrived; opponentDisconnected tells the server whether the
        // opponent dropped out.
        if (!hasRaceEndResponse) {
            realtimeManager.SendRaceEndRequest(RaceDetails, opponentDisconnected, OnSuccessRequest, OnFailureRequest);
		}
    }

    private void OnSuccessRequest(SimpleRealtimeRaceEndResponse response) {
        // Ignores answers that arrive after the object is gone or after a first answer was
        // handled.
        if (this.IsNullOrInactive() || hasRaceEndResponse) {
			return;
		}

        hasRaceEndResponse = true;
        UpdateStatistics(response.Result);

        // When a league has just completed, the REALTIME_BET game event is prepared first and the
        // results screen follows as its continuation.
        if (response.Result.__isset.leagueCompleted && response.Result.LeagueCompleted) {
            GameEventModel gameEvent = gameEventManager.GameEventsList.GetGameEventData(EVTELIX.Network.Thrift.Model.EventType.REALTIME_BET);
            gameEventManager.PrepareGameEvent(gameEvent, ShowResultsScreen);
        } else {
            ShowResultsScreen();
        }
    }

    private void OnFailureRequest(Exception ex) {
        if (this.IsNullOrInactive()) {
			return;
		}

        // The connection stops on any failure. RACE_TIMEOUT shows its error name and goes to the
        // lobby when the alert closes; every other error shows the interrupted popup.
        networkConnector.Stop();

        ClientServerException serverException = ex as ClientServerException;
        if (serverException == null) {
            ShowRaceInterruptedPopup();
            return;
        }

        if (serverException.Error == ResponseError.RACE_TIMEOUT) {
            uiManager.Alert.Error(serverException.Error.ToString());
            uiManager.Alert.OnClosed += LoadLobby;
        } else {
            ShowRaceInterruptedPopup();
        }
    }

    private void UpdateStatistics(SimpleRealtimeResult result) {
        PlayerStatistics.Draw = result.Draw;
        PlayerStatistics.Winner = result.Win;
        PlayerStatistics.Awards = result.Awards;
        PlayerStatistics.DNF = result.RaceDetails.Dnf;
        // Server times are in milliseconds: a RaceTime of 12345 gives 12.345 s. A DNF player gets
        // time 0.
        PlayerStatistics.Time = PlayerStatistics.DNF ? 0 : result.RaceDetails.RaceTime / 1000.0f;
        PlayerStatistics.Rating = result.PlayerRatingNow;
        PlayerStatistics.RtmBetEntryFee = result.BetNewEntryFee;
        PlayerStatistics.PreviousRating = result.PlayerRatingBefore;

        PlayerStatistics.RTMLeagueRatingBefore = result.LeagueScoreBefore;
        PlayerStatistics.RTMLeagueRatingAfter = result.LeagueScoreNow;
        // An active league needs both league scores to be set.
        PlayerStatistics.HasActiveRTMLeague = result.__isset.leagueScoreBefore && result.__isset.leagueScoreNow;
        PlayerStatistics.HasCompletedRTMLeague = result.__isset.leagueCompleted && result.LeagueCompleted;

        OpponentStatistics.Rating = result.OpponentRatingNow;
        OpponentStatistics.PreviousRating = result.OpponentRatingBefore;

        if (result.__isset.opponentRaceDetails) {
            RaceDetails opponentDetails = result.OpponentRaceDetails;
            OpponentStatistics.Time60 = opponentDetails.Time60Mph / 1000.0f;
            OpponentStatistics.Time100 = opponentDetails.Time100Mph / 1000.0f;
            // Top speed is converted to mph for non-metric display, then divided by 1000 like the
            // times.
            OpponentStatistics.TopSpeed = ((Options.IsMetric ? opponentDetails.TopSpeedKmh : opponentDetails.TopSpeedKmh.KMHtoMPH()) / 1000.0f);
            OpponentStatistics.Time = opponentDetails.RaceTime / 1000.0f;
            OpponentStatistics.DNF = result.OpponentRaceDetails.Dnf;
            // The three sub-distances pair in order with TimeStat1 to TimeStat3.
            Distance[] distances = DistanceUtils.GetSubDistancesByDistance(GetDistance());
            OpponentStatistics.SetDistanceTime(distances[0], opponentDetails.TimeStat1 / 1000.0f);
            OpponentStatistics.SetDistanceTime(distances[1], opponentDetails.TimeStat2 / 1000.0f);
            OpponentStatistics.SetDistanceTime(distances[2], opponentDetails.TimeStat3 / 1000.0f);
            OpponentStatistics.DNF = opponentDetails.Dnf;
        } else {
            // With no opponent details, the opponent counts as DNF with time 0.
            OpponentStatistics.Time = 0.0f;
            OpponentStatistics.DNF = true;
        }
    }

    private void ShowEngineShutdownScreen() {
        // The stall path goes straight to the result view, while ShowResultsScreen plays the win
        // animation first; both stop physics and hide the HUD.
        PhysicsEnabled = false;
        HideHud();
        OpenResultView();
    }

    private void ShowResultsScreen() {
        PhysicsEnabled = false;
        HideHud();
        ShowWinAnimation();
    }

    protected override void ShowWinAnimation() {
        DragHud.SmilesEnabled = false;
        base.ShowWinAnimation();
    }

    protected override void OpenResultView() {
        HideHud();
        // The manager and the connection stop before the prizes and the result screen.
        realtimeManager.Stop();
        networkConnector.Stop();
        ShowPrizes(delegate {
            ShowResultScreen(41, false, true);
        });
    }

    protected override void OpponentStartLogic() {
        // A remote opponent starts from its packets, so only a bot runs the base start logic.
        if (realtimeManager.BotRace) {
            base.OpponentStartLogic();
        }
    }

    protected override void InitCountdown() {
        // The bot gets a 0.1 s countdown; a real race marks the player active and tries the start
        // handshake.
        if (realtimeManager.BotRace) {
            StartCoroutine(StartCountdown(0.1f));
        } else {
            playerActive = true;
            CheckForCountdown();
        }
    }

    protected override void FixedUpdate() {
        base.FixedUpdate();

        // Runs after base physics; the interrupt check clears wasPaused, so it fires once.
        if (SkipUpdate || CheckRaceInterrupted()) return;

        if (Tick == RaceStartTick) {
            raceState = RealtimeRaceState.Started;
        }

        // From Initialized on, one sequenced packet goes out per tick, then the received packets
        // are applied and the start and move step runs.
        if (raceState >= RealtimeRaceState.Initialized) {
            SetRaceData();
            SendData(false);
        }

        RecieveMessages();
        CheckForStartAndMove();
    }

    private bool CheckRaceInterrupted() {
        // A pause counts only before the player has finished.
        if (raceState == RealtimeRaceState.Finished || !wasPaused) return false;
        wasPaused = false;
        OnStartFailure();
        return true;
    }

    /// <summary>
    /// The opponent's Version counts their sent packets: 1 means their car is ready, 2 or more
    /// means they are active.
    /// </summary>
    private void RecieveMessages() {
        while (networkConnector.ReceivedMessages.Count > 0) {
            dataReader.SetSource(networkConnector.ReceivedMessages.Dequeue());
            inRaceData.FromBytes(dataReader);
            enemySmile.SetSmile(inRaceData.SmileType);
            // opponentCrashed follows the newest packet's smile, but the HUD flag, once set, stays
            // set.
            opponentCrashed = inRaceData.SmileType == SmileType.EngineCrashed;
            if (!DragHud.OpponentCrashed) {
                DragHud.OpponentCrashed = opponentCrashed;
            }
            RaceCarRealTimeOpponent.ApplyRaceData(inRaceData);
            if (inRaceData.Version == 1) {
                opponentCarReady = true;
            } else if (inRaceData.Version >= 2 && !opponentActive) {
                opponentActive = true;
                StopCoroutine(CheckConnectWithOpponent());
            }
        }
    }

    private void CheckForStartAndMove() {
        CheckForCountdown();

        // The opponent car is not moved once it is disconnected or crashed, or before Initialized.
        if (raceState < RealtimeRaceState.Initialized || opponentDisconnected || opponentCrashed || RaceCarRealTimeOpponent == null) {
            return;
        }
        // While the last received velocity is zero, the opponent car is given the player's own
        // outgoing state before moving.
        if (Math.Abs(inRaceData.Velocity) < Mathf.Epsilon) {
            RaceCarRealTimeOpponent.ApplyRaceData(outRaceData);
        }
        // MoveCar is given the player's packet counter, which grows by one per tick once sending
        // starts.
        RaceCarRealTimeOpponent.MoveCar(outRaceData.Version);
    }

    /// <summary>
    /// Start handshake. In Initialized it waits for the player's Version 1 and 2. If the opponent
    /// is already active, this side picks a start 3 s ahead and starts counting; otherwise it waits
    /// in ReadyForRace. Either way a reliable packet carries the StartTime.
    /// </summary>
    private void CheckForCountdown() {
        if (raceState == RealtimeRaceState.Initialized) {
            if (!playerCarReady || !playerActive) return;
            SetRaceData();
            if (opponentActive) {
                DateTime startTime = timeManager.Time.AddSeconds(START_DELAY);
                outRaceData.StartTime = startTime.Ticks;
                StartCoroutine(StartCountdown(START_DELAY));
            } else {
                raceState = RealtimeRaceState.ReadyForRace;
            }
            SendData(true);
        } else if (raceState == RealtimeRaceState.ReadyForRace) {
            if (!opponentCarReady || !opponentActive) return;
            // The delay uses the opponent's StartTime: 25,000,000 ticks ahead gives 2.5 s. An
            // unset, past or too-distant time falls back to 3 s minus one fixed step, e.g. 2.98 s
            // at 0.02.
            float delay = (float)((inRaceData.StartTime - timeManager.Time.Ticks) * TICKS_TO_SECONDS);
            if (delay <= 0 || delay >= START_DELAY) {
                delay = START_DELAY - Time.fixedDeltaTime;
            }
            // StartCountdown sets Precountdown at once, so neither branch runs again on the next
            // tick.
            StartCoroutine(StartCountdown(delay));
        }
    }

    private IEnumerator StartCountdown(float delay) {
        raceState = RealtimeRaceState.Precountdown;
        yield return new WaitForSeconds(delay);
        // After the delay it also waits for the end of the frame, then switches the connector to
        // its in-game timeout and starts the base countdown.
        yield return new WaitForEndOfFrame();
        raceState = RealtimeRaceState.Countdown;
        networkConnector.SetIngameTimeout();
        DragHud.WaitingForOpponent = false;
        Countdown();
    }

    private void SetRaceData() {
        CARXCar carCarX = RaceCar.CarX;
        IWheel frontWheel = carCarX.GetWheel(WheelIndex.Front);
        IWheel rearWheel = carCarX.GetWheel(WheelIndex.Rear);

        // Version counts the packets: InitRace sends 1, which sets playerCarReady, and the next
        // sets playerActive.
        outRaceData.Version += 1;

        outRaceData.Velocity = RaceCar.Rigidbody.velocity.x;
        outRaceData.PositionX = RaceCar.CarX.Position.x;
        outRaceData.PositionY = RaceCar.Rigidbody.position.y;
        outRaceData.RotationX = RaceCar.transform.rotation.eulerAngles.x;

        outRaceData.FrontW = (ushort)frontWheel.w;
        outRaceData.RearW = (ushort)rearWheel.w;
        // Fractions are scaled by 1000 into ushorts: a skid volume of 0.42 is sent as 420, and the
        // load is scaled the same way.
        outRaceData.FrontSkidVolume = (ushort)(frontWheel.GetSkidVolume() * 1000);
        outRaceData.RearSkidVolume = (ushort)(rearWheel.GetSkidVolume() * 1000);

        outRaceData.RPM = (ushort)RaceCar.Rpm;
        outRaceData.Gear = (byte)RaceCar.Gear;
        outRaceData.Speed = RaceCar.SpeedKMH;
        outRaceData.Load = (ushort)(RaceCar.Load * 1000.0f);
        outRaceData.SmileType = playerSmile.LastSelectedSmile;
        // Smoke comes from the front wheel for a forward gear type, otherwise from the rear wheel.
        outRaceData.Smoke = RaceCar.IsForwardGearType ? frontWheel.GetSmoke() : rearWheel.GetSmoke();
        outRaceData.Acceleration = carCarX.LongAccel;
        if (outRaceData.Version == 1) {
            playerCarReady = true;
        } else if (outRaceData.Version == 2) {
            playerActive = true;
        }
    }

    private void SendData(bool reliable) {
        // The writer is reset so each packet holds exactly one RaceData; reliable ordered is used
        // for handshake and crash packets, sequenced for per-tick state.
        dataWriter.Reset();
        outRaceData.ToBytes(dataWriter);
        networkConnector.Send(dataWriter, reliable ? SendOptions.ReliableOrdered : SendOptions.Sequenced);
    }

    private void OnNetworkChanged(bool connected) {
        // Only a loss of connection is handled.
        if (connected) return;
        opponentDisconnected = true;
        // Before all cars have finished, the opponent car gets the last received data, with a
        // Disconnect smile unless it had crashed.
        if (!FinishChecker.AllCarsFinished()) {
            if (!opponentCrashed) {
                inRaceData.SmileType = SmileType.Disconnect;
                enemySmile.SetSmile(SmileType.Disconnect);
                DragHud.OpponentDisconnected();
            }
            RaceCarRealTimeOpponent.ApplyRaceData(inRaceData);
        }
        // Before the player has finished, the opponent is marked ready and active so that the
        // handshake can proceed and the player races alone; after a finish, the end is reported at
        // once.
        if (raceState >= RealtimeRaceState.Loaded
            && raceState < RealtimeRaceState.Finished) {
            opponentCarReady = true;
            opponentActive = true;
            StopCoroutine(CheckConnectWithOpponent());
        } else if (raceState == RealtimeRaceState.Finished) {
            StartCoroutine(WaitAndReportRaceEnd(0.0f));
        }
    }
}
