/*
 * Runs a career two-car race against the server for the current career stage and race. The start
 * response fills the token, costs and opponent before StartRace, and the career manager processes
 * the start before the player gets control. On the first stage, a tutorial helper is added and
 * updated every physics tick. The end request first snapshots the career position, so if the
 * server moves to a new stage the session still knows the previous stage and the stage award can
 * be taken out of the race funds. Afterwards a chain of popups runs in order before the career
 * screen opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class RaceCareer : TwoCarRace
{
    [Inject]
    protected LobbyRequestsManager RequestsManager;

    [Inject]
    private CareerManager careerManager;

    [Inject]
    private RaceHintsHelper raceHintsHelper;

    [Inject]
    private UnlockedContentPopupManager unlockedContentPopupManager;

    /// <summary>
    /// Created only on the first stage (index 0) and null otherwise, which PrePhysicsUpdate checks.
    /// </summary>
    private RaceTutorialHelper tutorialHelper;

    /// <summary>
    /// Starts at CareerProcess, the enum's default value, and moves forward one state per finished
    /// popup step.
    /// </summary>
    private PopupCheckerState popupState;

    protected override Distance GetDistance()
    {
        return settings.Profile.Career.CurrentStage.Races[settings.Profile.Career.CurrentRaceNr].Opponent.Distance;
    }

    protected override string GetOpponentName()
    {
        // Builds a localization key from one-based numbers: stage index 0 and race index 2 give
        // "1-3-opponent".
        return ("" + (settings.Profile.Career.CurrentStageNr + 1) + "-" + (settings.Profile.Career.CurrentRaceNr + 1) + "-opponent").Localize();
    }

    protected override void InitRace()
    {
        base.InitRace();
        RequestsManager.StartRaceCareer(OnStartSucces, LoadLobby);
    }

    protected virtual void OnStartSucces(CareerRaceStartResponse response)
    {
        if (!this.IsNullOrInactive())
        {
            Token = response.State.Token;
            CrashCost = (response.__isset.repairCost ? response.RepairCost : 0);
            MaintenanceCost = (response.__isset.maintenanceCost ? response.MaintenanceCost : 0);
            OpponentGame = response.State.OpponentGame;
            OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, OpponentGame.OpponentCar);
            PlayerCar.Details = response.State.PlayerCarDetails;
            StartRace();
        }
    }

    protected override void StartUserInteraction()
    {
        if (!RaceInterrupted)
        {
            // base.StartUserInteraction is passed as the callback, so user control starts when the
            // career manager invokes it, while the tutorial hand is set up right away.
            careerManager.ProcessRaceStart(base.StartUserInteraction);
            InitTutorialHand();
        }
    }

    private void InitTutorialHand()
    {
        if (settings.Profile.Career.CurrentStageNr == 0)
        {
            tutorialHelper = new RaceTutorialHelper(Env, this, delegate
            {
                // When the tutorial helper calls back, the drag HUD's gear pointer is switched on.
                DragHud.GearTutorPointerEnabled = true;
            });
        }
    }

    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);
        ReportFinishWithEvent(finishCar, time);
    }

    protected override IEnumerator WaitAndReportRaceEnd(float time)
    {
        yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
        if (!RaceInterrupted)
        {
            FinishRace(time);
        }
    }

    protected override void SendEndRace()
    {
        RequestsManager.OfflineModTimeForTests = OpponentStatistics.Time;
        PreviousRaceNum = settings.Profile.Career.CurrentRaceNr;
        // The career position and a clone of the stage are captured before the request, because
        // the response handler compares them with the profile, whose stage number may differ by
        // then.
        int careerStageBefore = settings.Profile.Career.CurrentStageNr;
        int careerRaceBefore = settings.Profile.Career.CurrentRaceNr;
        CareerStageInfo careerStageInfoBefore = settings.Profile.Career.CurrentStage.Clone();
        int stageFundsAward = careerStageInfoBefore.StageAward.Funds;
        RequestsManager.EndRaceCareer(Token, RaceDetails, Debug.isDebugBuild && Env.PlayerController.CheatWin.HasValue, disqualified: false, delegate(CareerRaceEndResponse r)
        {
            if (!uiManager.DoesScreenExist<LobbyScreen>() && !RaceInterrupted)
            {
                settings.Profile.Session.CareerRaceCompleted = r.RaceResult.Win;
                settings.Profile.Session.CareerPrevStageIndex = careerStageBefore;
                settings.Profile.Session.CareerPrevRaceIndex = careerRaceBefore;
                settings.Profile.Session.CareerPrevStage = careerStageInfoBefore;
                // When the stage changed, the stage award is taken out of the race funds, since
                // ShowCareerScreen shows it in its own popup. Each value is reduced only if larger
                // than the award: with a 1000 award, TotalFunds 1500 becomes 500, while 800 stays
                // 800.
                if (careerStageBefore != settings.Profile.Career.CurrentStageNr)
                {
                    if (r.RaceResult.Awards.TotalFunds > stageFundsAward)
                    {
                        r.RaceResult.Awards.TotalFunds -= stageFundsAward;
                    }

                    if (r.RaceResult.Awards.OriginalFunds > stageFundsAward)
                    {
                        r.RaceResult.Awards.OriginalFunds -= stageFundsAward;
                    }
                }
                OnRaceEndSuccess(EventType.CAREER, r.RaceResult.Win, r.PlayerCarModifications, r.RaceResult);
            }
        }, LoadLobby);
    }

    protected override void OpenResultView()
    {
        ShowPrizes(delegate
        {
            ShowResultScreen(0);
        });
    }

    public override void ProcessAfterRace()
    {
        if (!this.IsNullOrInactive())
        {
            ShowFadeScreen();
            HideHud();
            PhysicsEnabled = false;
            // Without race details the popups are skipped and the player goes straight to the
            // lobby.
            if (RaceDetails != null)
            {
                CheckAndShowPopups();
            }
            else
            {
                LoadLobby();
            }
        }
    }

    private void CheckAndShowPopups()
    {
        // Each case starts a step and returns; its callback sets the next state and re-enters. The
        // order is career processing, join-clan popup, unlocked content, then the final choice
        // below once the state is Debrief.
        switch (popupState)
        {
            case PopupCheckerState.CareerProcess:
                careerManager.ProcessRaceEnd(PlayerStatistics.Winner, delegate
                {
                    SwithState(PopupCheckerState.CareerForce);
                });
                return;
            case PopupCheckerState.CareerForce:
                popupsManager.ShowJoinClanPopup(delegate
                {
                    SwithState(PopupCheckerState.UlockedContent);
                });
                return;
            case PopupCheckerState.UlockedContent:
                unlockedContentPopupManager.ProcessUnlocksAndShowPopups(delegate
                {
                    SwithState(PopupCheckerState.Debrief);
                });
                return;
        }

        // Only a loss on the first stage gets the debrief tips screen; every other result goes to
        // the career screen.
        if (settings.Profile.Career.CurrentStageNr == 0 && !PlayerStatistics.Winner)
        {
            OpenDebriefPopup();
        }
        else
        {
            ShowCareerScreen();
        }
    }

    private void SwithState(PopupCheckerState state)
    {
        popupState = state;
        CheckAndShowPopups();
    }

    private void OpenDebriefPopup()
    {
        OpponentComplexity complexity = settings.Profile.Career.CurrentStage.Races[settings.Profile.Career.CurrentRaceNr].Opponent.OpponentComplexity;
        List<RaceDebriefPopupConfig> list = raceHintsHelper.CreateDebriefConfig(complexity, RaceDetails, PlayerStatistics, OpponentStatistics);
        // With no tips, the debrief is skipped.
        if (list.Count <= 0)
        {
            ShowCareerScreen();
            return;
        }

        // OrderBy sorts ascending, so the config with the lowest Priority value is shown.
        RaceDebriefPopupConfig raceDebriefPopupConfig = list.OrderBy((RaceDebriefPopupConfig s) => s.Priority).FirstOrDefault();
        if (raceDebriefPopupConfig.OnPrimaryButtonPressed == null)
        {
            // A config's own primary action is kept and only a missing one defaults to the career
            // screen, while the additional button always leads there.
            raceDebriefPopupConfig.OnPrimaryButtonPressed = ShowCareerScreen;
        }

        raceDebriefPopupConfig.OnAdditionalButtonPressed = ShowCareerScreen;
        uiManager.Open<AfterRaceTipsScreen>().Init(raceDebriefPopupConfig);
    }

    private void ShowCareerScreen()
    {
        ShowFadeScreen(Color.black * 0.99f, 0.5f);
        // Input stays locked from the fade through scene cleanup, and is released just before the
        // next screen is chosen.
        UIManager.InputLock inputLock = uiManager.LockInput();
        this.WaitDelay(0.5f, delegate
        {
            uiManager.Loading.ShowDefault(delegate
            {
                ClearRaceScene(delegate
                {
                    inputLock.Unlock();
                    // A stage reward popup comes first only when the stage changed and the stored
                    // previous stage has an award; closing it opens the career screen.
                    if (settings.Profile.Session.CareerPrevStageIndex != settings.Profile.Career.CurrentStageNr && settings.Profile.Session.CareerPrevStage != null && settings.Profile.Session.CareerPrevStage.StageAward != null)
                    {
                        uiManager.Loading.Hide(delegate
                        {
                            List<RewardPrize> rewardPrizes = settings.Profile.Session.CareerPrevStage.StageAward.ToRewardPrizes();
                            RewardPopupScreen rewardPopupScreen = uiManager.Open<RewardPopupScreen>();
                            rewardPopupScreen.Init("labelStageReward".Localize(), "labelStageReward".Localize(), rewardPrizes);
                            rewardPopupScreen.OnClosed += delegate
                            {
                                uiManager.Open<CareerScreen>().InitAfterRace(LoadLobby);
                            };
                        });
                    }
                    else
                    {
                        uiManager.Open<CareerScreen>().InitAfterRace(LoadLobby);
                    }
                });
            });
        });
    }

    protected override void PrePhysicsUpdate()
    {
        base.PrePhysicsUpdate();
        if (tutorialHelper != null)
        {
            tutorialHelper.Update();
        }
    }

    private enum PopupCheckerState
    {
        CareerProcess,
        CareerForce,
        UlockedContent,
        Debrief
    }
}
