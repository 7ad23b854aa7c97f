/*
 * Runs a live two-player drift race over a LiteNetLib connection. InitRace sends the start
 * request, builds an opponent car driven by a tick model, and starts a start-time handshake: the
 * guest sends first, and the host replies with a start time three seconds ahead of the shared
 * clock, so both count down to the same moment. FixedUpdate runs the simulation from the countdown
 * onward and records the player's tick data each step. A disconnect stops the opponent updates
 * and, before the start, begins a local countdown. EndRace hands both tick lists to the realtime
 * manager and sends the end request, and the result screen opens only once the response has filled
 * the statistics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Drift.Hud;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using LiteNetLib;
using LiteNetLib.Utils;
using EVTELIX.Client;

public class RealtimeDriftRace : TwoCarDriftRace
{
    [Inject] private NetworkConnector networkConnector;
    [Inject] private DriftRealtimeGameManager realtimeManager;
    [Inject] private TimeManager timeManager;

    private const float START_DELAY = 3f;
    /// <summary>
    /// DateTime ticks are 100 ns each, so multiplying a tick difference by 1e-7 gives seconds; for
    /// example, 30,000,000 ticks is 3 s.
    /// </summary>
    private const double TICKS_TO_SECONDS = 1E-07;

    private DriftRTMTicksModel rtmTicksModel;
    private List<DriftTickData> playerTicksData;
    private bool isHost;
    private bool opponentDisconnected;
    private bool statisticsFilled;

    private NetDataWriter dataWriter;
    private NetDataReader dataReader;
    private DriftRTMTickDataSender driftRtmTickDataSender;
    private RealtimeRaceState raceState;
    private DriftHudRtm rtmHud;

    /// <summary>
    /// Setting the state also pushes it to the RTM HUD when one exists; assigning the field
    /// directly skips that update.
    /// </summary>
    private RealtimeRaceState RaceState
    {
        get { return this.raceState; }
        set
        {
            this.raceState = value;

            if (rtmHud != null)
                rtmHud.UpdateRaceStatus(this.raceState);
        }
    }

    protected override void Awake()
    {
        base.Awake();

        dataWriter = new NetDataWriter();
        dataReader = new NetDataReader();

        playerTicksData = new List<DriftTickData>();
        opponentDisconnected = false;
    }

    protected override void InitRace()
    {
        base.InitRace();

        // The scene is started from OnStartSuccess, while the countdown is driven separately by
        // the sync messages below.
        realtimeManager.SendStartRequest(OnStartSuccess, OnStartFailure);

        CreateOpponentCar(realtimeManager.SearchResponse.Race.Opponent);
        CreateOpponentController();

        RaceState = RealtimeRaceState.ReadyForRace;

        isHost = realtimeManager.SearchResponse.Race.Host;

        // The guest opens the handshake with a message whose start time is left unset, and the
        // host answers it from RecieveSyncStartMessages.
        if (!isHost)
        {
            SendRaceStartSyncData();
        }

        StartCoroutine(RecieveSyncStartMessages());

        driftRtmTickDataSender = new DriftRTMTickDataSender();
        driftRtmTickDataSender.Init(car, DriftHud.DriftInputCollector, raceTracker);

        // The connection check runs after all setup, so a connection that is already down is
        // handled straight away.
        CheckConnection();
    }

    private void OnStartSuccess(DriftRealtimeRaceStartResponse response)
    {
        DriftRealtimeRace race = realtimeManager.SearchResponse.Race;
        StartRace(driftManager.GetScene(race.RaceTrack), driftManager.RaceConfig,
            race.RaceTime, race.StartPointId, race.BonusPoints ?? new List<DriftRaceBonusPoint>(),
            race.Token);
    }

    private void OnStartFailure()
    {
        networkConnector.Stop();
    }

    protected override void CreateOpponentController()
    {
        rtmTicksModel = new DriftRTMTicksModel();
        // The opponent's tick model is sized by the race time, and the RTM HUD reads from the same
        // model.
        rtmTicksModel.Init(realtimeManager.SearchResponse.Race.RaceTime);

        DriftCarTickController driftCarController = new DriftCarTickController();
        driftCarController.Init(this.opponentCar, rtmTicksModel);
        this.opponentController = driftCarController;

        Drift.Hud.RaceHudModel raceHudModel = new Drift.Hud.RaceHudModel(this.car, this.raceTracker);
        Drift.Hud.RtmHudModel rtmHudModel = new Drift.Hud.RtmHudModel(realtimeManager.SearchResponse.Race.Opponent.OpponentCar, rtmTicksModel);
        this.DriftHud.InitRtm(raceHudModel, rtmHudModel);
    }

    protected override void EndRace()
    {
        networkConnector.Stop();
        realtimeManager.playerTicksData = playerTicksData;
        // ReplayDriftRace later reads these two lists from the realtime manager to replay the
        // race.
        realtimeManager.opponentTicksData = rtmTicksModel.TicksData;

        realtimeManager.SendRaceEndRequest(FillRaceDetails(), opponentDisconnected, 
            OnEndRaceSuccess, OnRaceEndFailure);
        raceState = RealtimeRaceState.Finished;

        base.EndRace();
    }

    protected override EVTELIX.Network.Thrift.Model.RaceTrack GetRaceTrack()
    {
        return realtimeManager.SearchResponse.Race.RaceTrack;
    }

    private void OnEndRaceSuccess(DriftRealtimeRaceEndResponse response)
    {
        UpdateStatistics(response.Result);
        OpenResultScreen(EVTELIX.Network.Thrift.Model.EventType.DRIFT_REALTIME);
    }

    protected override void OpenResultScreen(EVTELIX.Network.Thrift.Model.EventType type)
    {
        // The result screen opens only after UpdateStatistics has filled the statistics from the
        // end response.
        if (statisticsFilled)
            base.OpenResultScreen(type);
    }

    private void OnRaceEndFailure(System.Exception exception)
    {
        LoadLobby();
    }

    protected override void FixedUpdate()
    {
        if (!networkConnector.IsRunning || car == null)
            return;

        // Simulation starts at the countdown, not at the race start. This comparison, like the one
        // in OnNetworkChanged, depends on the declared order of the RealtimeRaceState values.
        if (raceState >= RealtimeRaceState.Countdown)
        {
            CarX.Simulator.Instance.FixedTick();
            raceTracker.FixedTick();
            needLateFixedUpdate = raceTracker.IsTracking;
            playerController.FixedTick();

            // After a disconnect the opponent is no longer advanced, and no more player tick data
            // is recorded.
            if (!opponentDisconnected)
            {
                opponentController.FixedTick();
                playerTicksData.Add(driftRtmTickDataSender.FixedTick());
            }
        }
    }

    /// <summary>
    /// When first player sends start race message, he calculates start time and 
    /// sends it back to second player and simultaniously starts countdown,
    /// second player start countdown as soon as he recieves the startTime message.
    /// Countdown lasts for a fixed amount of time, after countdown ends both players begin a race.
    /// </summary>
    private void SendRaceStartSyncData()
    {
        RtmStartRaceSyncData data = new RtmStartRaceSyncData();

        // Only the host picks the start time, three seconds ahead of the synced clock, and it
        // starts its own countdown before sending that time.
        if (isHost)
        {
            DateTime startDate = timeManager.Time.AddSeconds(START_DELAY);
            data.startTime = startDate.Ticks;
            StartCoroutine(WaitAndStartRace(data.startTime));
        }

        dataWriter.Reset();
        data.ToBytes(dataWriter);
        networkConnector.Send(dataWriter, SendOptions.ReliableOrdered);
    }

    private IEnumerator WaitAndStartRace(long startTime)
    {
        RaceState = RealtimeRaceState.Countdown;
        yield return new WaitForEndOfFrame();

        // The wait is the received start time minus the local synced time; for example, a start
        // set for T+3 s that is read at T+0.2 s waits 2.8 s.
        float delay = (float)((startTime - timeManager.Time.Ticks) * TICKS_TO_SECONDS);
        yield return new WaitForSeconds(delay);
        yield return new WaitForEndOfFrame();

        RaceState = RealtimeRaceState.Started;
        networkConnector.SetIngameTimeout();
    }

    private IEnumerator RecieveSyncStartMessages()
    {
        while (true)
        {
            // The loop polls once per frame, handles only the first message and then ends. The
            // host replies with the start time, and the guest counts down to the start time it
            // received.
            if (networkConnector.ReceivedMessages.Count > 0)
            {
                dataReader.SetSource(networkConnector.ReceivedMessages.Dequeue());
                RtmStartRaceSyncData result = new RtmStartRaceSyncData();
                result.FromBytes(dataReader);

                if (isHost)
                {
                    SendRaceStartSyncData();
                }
                else
                {
                    RaceState = RealtimeRaceState.Countdown;
                    StartCoroutine(WaitAndStartRace(result.startTime));
                }
                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    private void CheckConnection()
    {
        // When connected, later drops arrive through OnConnectedChange; when not connected, the
        // drop is handled as a disconnect at once.
        if (networkConnector.Connected)
            networkConnector.OnConnectedChange += OnNetworkChanged;
        else
            OnNetworkChanged(networkConnector.Connected);
    }

    private void OnNetworkChanged(bool connected)
    {
        if (connected)
            return;

        opponentDisconnected = true;
        
        // If the link drops between ReadyForRace and Started, a local countdown of START_DELAY
        // begins, so the player still starts racing alone.
        if (raceState >= RealtimeRaceState.ReadyForRace && raceState < RealtimeRaceState.Started)
        {
            StopCoroutine(RecieveSyncStartMessages());

            DateTime startDate = timeManager.Time.AddSeconds(START_DELAY);
            long startTime = startDate.Ticks;
            StartCoroutine(WaitAndStartRace(startTime));
        }
    }

    private void UpdateStatistics(DriftRealtimeResult result)
    {
        statisticsFilled = true;

        playerStatistics.Draw = result.Draw;
        playerStatistics.Winner = result.Win;
        playerStatistics.Awards = result.Awards;
        playerStatistics.Time = result.RaceDetails.TotalScore;
        playerStatistics.Rating = result.PlayerRatingNow;
        playerStatistics.RtmBetEntryFee = result.BetNewEntryFee;
        playerStatistics.PreviousRating = result.PlayerRatingBefore;
        playerStatistics.RTMLeagueRatingBefore = result.LeagueScoreBefore;
        playerStatistics.RTMLeagueRatingAfter = result.LeagueScoreNow;
        // A league is active only when both league scores are set, and completed only when the
        // flag is set and true.
        playerStatistics.HasActiveRTMLeague = result.__isset.leagueScoreBefore && result.__isset.leagueScoreNow;
        playerStatistics.HasCompletedRTMLeague = result.__isset.leagueCompleted && result.LeagueCompleted;

        opponentStatistics.Rating = result.OpponentRatingNow;
        opponentStatistics.PreviousRating = result.OpponentRatingBefore;

        // The opponent's total score is divided by 1000, so 52000 becomes 52. Without opponent
        // race details the opponent is marked DNF with a time of 0.
        if (result.__isset.opponentRaceDetails)
        {
            opponentStatistics.Time = result.OpponentRaceDetails.TotalScore / 1000f;
        }
        else
        {
            opponentStatistics.Time = 0;
            opponentStatistics.DNF = true;
        }
    }
}
