/*
 * Runs a two-car race for a server game event. It picks the event on the current car from the last
 * played event type, asks the game event manager to start it, and on success reads costs, the
 * opponent and car details from the start response before starting the race. At the finish it
 * sends the race end, fills player statistics from the end response and opens the result flow: an
 * optional rank-up screen for leaderboard events, then prizes and the result screen.
 * ProcessAfterRace then routes by event type to team results, the underground ready room or
 * results, the car introduction roadmap, or the lobby. GameEvent is set first and read by every
 * later step.
 */
using System.Collections;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EVTELIX.Util;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class GameEventRace : TwoCarRace
{
    [Inject]
    protected GameEventManager GameEventManager;

    protected GameEvent GameEvent;

    private bool awesomeRaceIsShown;
    private RaceAwards awards;

    protected override void SceneInitialized()
    {
        // A negative stored type means none was saved, so TOURNAMENT is used; for example, -1
        // selects TOURNAMENT.
        EventType eventType = settings.Profile.CrossSessionData.LastPlayedEventType >= 0
            ? (EventType)settings.Profile.CrossSessionData.LastPlayedEventType
            : EventType.TOURNAMENT;

        // Assigned before the base initialization, since the InitRace and GetDistance overrides
        // read GameEvent.
        GameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(eventType);
        GameEvent.UpdateRaceprepareResponseTime();

        base.SceneInitialized();
    }

    protected override Distance GetDistance()
    {
        return GameEvent.Distance;
    }

    protected override void InitRace()
    {
        // The event's surface is set before base.InitRace builds the race.
        SurfaceNullable = GameEvent.Surface;
        base.InitRace();

        // Success continues in OnStartSucces; failure returns to the lobby.
        GameEventManager.StartRace(GameEvent, OnStartSucces, LoadLobby);
    }

    protected override void InstantiateRaceResultScreens() {
        CreateResultScreen();
        CreateRewardsScreen();

        // Leaderboard events get no win screen.
        if (GameEvent.Type != EventType.LEAGUE_LEADERBOARD && GameEvent.Type != EventType.SHORT_TERM_LEADERBOARD)
        {
            CreateWinScreen();
        }
    }

    protected virtual void OnStartSucces()
    {
        // The start callback may arrive after this component is gone or inactive; then the race is
        // not started.
        if (this.IsNullOrInactive()) {
            return;
        }

        RaceStartResponse raceStartResponse = GameEvent.RaceStartResponse;

        // Unset repair and maintenance costs count as 0.
        CrashCost = raceStartResponse.__isset.repairCost
            ? raceStartResponse.RepairCost
            : 0;

        MaintenanceCost = raceStartResponse.__isset.maintenanceCost
            ? raceStartResponse.MaintenanceCost
            : 0;

        OpponentGame = GameEvent.RaceStartResponse != null
            ? GameEvent.RaceStartResponse.OpponentGame
            : null;

        OpponentCar = new PlayerCar(settings.Cars,
            OpponentGame != null 
                ? OpponentGame.OpponentCar 
                : null);

        // With UseOpponentCar the player drives a car built from the opponent's car but keeps
        // their own car id. Otherwise, server-cached car details, when present, replace the local
        // ones.
        if (GameEvent.UseOpponentCar)
        {
            PlayerCar = new PlayerCar(settings.Cars,
                OpponentGame != null 
                    ? OpponentGame.OpponentCar 
                    : null,
                PlayerCar.Id);
        }
        else if (raceStartResponse.RaceCacheSigned.RaceCacheObject.PlayerCarDetails != null)
        {
            PlayerCar.Details = raceStartResponse.RaceCacheSigned.RaceCacheObject.PlayerCarDetails;
        }

        StartRace();
    }

    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);

        ReportFinishWithEvent(finishCar, time);
    }

    protected override IEnumerator WaitAndReportRaceEnd(float time)
    {
        // The base end-of-race wait finishes before FinishRace runs.
        yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
        FinishRace(time);
    }

    protected override void SendEndRace()
    {
        // Saved for the car introduction roadmap, which gets it as PreviousRaceNum.
        PreviousRaceNum = GameEvent.Race;

        GameEventManager.EndRace(GameEvent, RaceDetails, () => {
            // The response is ignored once the lobby screen exists or the race was interrupted.
            if (uiManager.DoesScreenExist<LobbyScreen>() || RaceInterrupted)
            {
                return;
            }

            RaceEndResponse endResponse = GameEvent.RaceEndResponse;
            awards = endResponse.Awards;
            PlayerStatistics.Awards = awards;
            // The verified time is divided by 1000, so 61500 becomes 61.5; unset gives 0.
            PlayerStatistics.Time = endResponse.__isset.verifiedRaceTime ? endResponse.VerifiedRaceTime / 1000f : 0;

            // Underground challenge prize funds are kept on the profile.
            if (GameEvent.Type == EventType.UNDERGROUND_CHALLENGE && awards != null && awards.UndergroundChallengePrize != null)
                settings.Profile.UCPrize = awards.UndergroundChallengePrize.Funds;

            PlayerStatistics.Winner = endResponse.Win;
            OnRaceEndSuccess(GameEvent.Type, PlayerStatistics.Winner, endResponse.PlayerCarModifications);
        }, LoadLobby,
        Debug.isDebugBuild && Env.PlayerController.CheatWin != null);
    }

    protected override void OpenResultView()
    {
        // When the rank-up screen opens, its close handler calls this method again, and
        // awesomeRaceIsShown makes that second call go on to the prizes.
        if (CheckForAwesomeRace())
            return;

        ShowPrizes(ShowResultScreen);
    }

    private void ShowResultScreen()
    {
        if (GameEvent.Type == EventType.TEAM_TOURNAMENT)
        {
            // Marks the opponent game for the completed race count as won only if the player won
            // without stalling the engine, then refreshes the cached team tournament model.
            ShortOpponentGame opponentGame = GameEvent.GetShortOpponentGame(GameEvent.CompleteRacesCount);

            if (opponentGame != null) {
                opponentGame.SetWin(PlayerStatistics.Winner && !PlayerStatistics.EngineStalled);

                GameEventModel gameEventModel = GameEventManager.GameEventsList.GetGameEventData(EventType.TEAM_TOURNAMENT, false);
                gameEventModel.UpdateData(GameEvent);
            }
        }

        ShowResultScreen((int) GameEvent.Type, HasUsedIlligalBoosters());
    }

    private bool HasUsedIlligalBoosters()
    {
        // True if any grip, nitro or power booster is in use.
        return GameEvent.UseCarBoosters.Contains(CarBooster.GRIP_BOOST)
               || GameEvent.UseCarBoosters.Contains(CarBooster.NITRO_BOOST)
               || GameEvent.UseCarBoosters.Contains(CarBooster.POWER_BOOST);
    }

    private void ShowTeamEventResult()
    {
        VMAbstractTeamResultScreen resultScreen;

        // A completed event gets the day result screen; any other state gets the single race
        // result.
        if (GameEvent.State != EventState.COMPLETED)
        {
            resultScreen = uiManager.Open<VMTeamRaceResult>();
        }
        else
        {
            resultScreen = uiManager.Open<VMTeamDayRaceResult>();
        }

        resultScreen.Init(PlayerStatistics.Winner && !PlayerStatistics.EngineStalled, LoadLobby);
        resultScreen.gameEvent = GameEvent;
        resultScreen.playerStatistics = PlayerStatistics;
        resultScreen.opponentStatistics = OpponentStatistics;
    }

    private bool CheckForAwesomeRace()
    {
        // The rank-up screen is only for winning leaderboard races, and only once per race.
        if (awesomeRaceIsShown || !PlayerStatistics.Winner || (GameEvent.Type != EventType.SHORT_TERM_LEADERBOARD && GameEvent.Type != EventType.LEAGUE_LEADERBOARD)) {
            return false;
        }

        awesomeRaceIsShown = true;

        // The new rank comes from the end response when there is one, else the current weekly
        // rank.
        long playerNewRank = GameEvent.RaceEndResponse != null 
            ? GameEvent.RaceEndResponse.NewRankAfterRace 
            : GameEvent.WeeklyLeaderboardRank;

        // No screen when the player was already first or the rank did not change; for example,
        // weekly rank 5 and new rank 3 shows it, while 5 and 5 does not.
        if (GameEvent.WeeklyLeaderboardRank == 1 || GameEvent.WeeklyLeaderboardRank == playerNewRank) {
            return false;
        }

        AwesomeRaceController awesomeRace = uiManager.Open<AwesomeRaceController>();

        awesomeRace.Init(playerNewRank, PlayerStatistics, OpponentStatistics);
        awesomeRace.OnClosed += OpenResultView;

        return true;
    }

    public override void ProcessAfterRace()
    {
        if (this.IsNullOrInactive() || GameEvent == null) {
            return;
        }

        ShowFadeScreen();
        HideHud();

        // Physics stops before the post-race routing.
        PhysicsEnabled = false;

        switch (GameEvent.Type)
        {
            case EventType.TEAM_TOURNAMENT:
            {
                // An interrupted team race drops its cached responses and goes to the lobby
                // without results.
                if (RaceInterrupted) {
                    CloseFadeScreen();
                    GameEvent.ClearRaceResponces();
                    LoadLobby();
                } else {
                    ShowTeamEventResult();
                }

                break;
            }

            case EventType.UNDERGROUND_CHALLENGE:
            {
                ProcessUCEvent();
                break;
            }

            case EventType.CAR_INTRODUCTION:
            {
                ProcessCarIntroEvent();
                break;
            }

            default:
            {
                CloseFadeScreen();
                LoadLobby();
                break;
            }
        }
    }

    private void ProcessUCEvent()
    {
        // A started event opens the ready room, preparing the race first if the prepare response
        // is not valid. Otherwise, the results screen opens when the end response carries a prize,
        // and the lobby opens in any other case.
        if (GameEvent.State == EventState.STARTED)
        {
            if (!GameEvent.IsRacePrepareResponseValid()) {
                uiManager.Loading.ShowDefault(() => {
                    GameEventManager.PrepareRace(GameEvent,
                        () => {
                            uiManager.Open<VMUndergroundReadyRoom>().playerStats = PlayerStatistics;
                        },
                        e => LoadLobby());
                });
            } else {
                uiManager.Open<VMUndergroundReadyRoom>().playerStats = PlayerStatistics;
            }
        }
        else if (GameEvent != null && GameEvent.RaceEndResponse != null && 
                GameEvent.RaceEndResponse.Awards != null && GameEvent.RaceEndResponse.Awards.UndergroundChallengePrize != null)
        {
            UndergroundResultsController undergroundResults = uiManager.Open<UndergroundResultsController>();
            undergroundResults.Init(GameEvent.State == EventState.COMPLETED, GameEvent.RaceEndResponse.Awards.UndergroundChallengePrize);
            undergroundResults.OnClosed += LoadLobby;
        }
        else
        {
            LoadLobby();
        }
    }

    private void ProcessCarIntroEvent()
    {
        // The introduction counts as expired once its next activation time is earlier than the
        // current server timestamp.
        bool carIntroIsExpired = GameEvent.NextActivationTime.HasValue && GameEvent.NextActivationTime.Value.ToUnixTimestamp() < settings.CurrentServerTimestamp;

        if (GameEvent.State == EventState.STARTED && !carIntroIsExpired)
        {
            if (!GameEvent.IsRacePrepareResponseValid()) {
                uiManager.Loading.ShowDefault(() => {
                    GameEventManager.PrepareRace(GameEvent, OpenCarIntroroadmap, e => LoadLobby());
                });
            } else {
                OpenCarIntroroadmap();
            }
        } else {
            LoadLobby();
        }
    }

    private void OpenCarIntroroadmap()
    {
        var config = new RaceCarIntroPopupConfig
        {
            EventModel = GameEventManager.CreateGameEventModel(GameEvent) as GameCarIntroEventModel,
            ModelName = settings.Profile.PlayerCars.CurrentCar.ModelName,
            PlayOpponentsAnimation = PlayerStatistics.Winner,
            Winner = PlayerStatistics.Winner,
            PreviousRaceNum = PreviousRaceNum,
            WinTimeDifference = MathfUtils.Delta(OpponentStatistics.Time, PlayerStatistics.Time)
        };

        // The callback hides the loading overlay that may have been shown while preparing the
        // race.
        uiManager.Open<CarIntroRoadmapController>(() => {
            uiManager.Loading.Hide(null);
        }).Init(config);
    }
}
