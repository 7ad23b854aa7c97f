/*
 * Runs a tuning test race: the player's current car, with the tuning manager's gearbox, races the
 * best stored run for the selected distance and surface, or a generated offline opponent when
 * there is none. A correct player finish fills RaceDetails. The result view then saves the
 * player's run as an OpponentGame in the profile and in tuningManager.LastRace. The result screen
 * offers a restart and tuning. An engine failure clears LastRace and returns to the garage's
 * tuning screen.
 */
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

using UnityEngine;

public class RaceTuning : TwoCarRace {

    [Inject] private TuningManager tuningManager;

    protected override Distance GetDistance() {
        return tuningManager.SelectedDistance;
    }

    protected override void InitRace() {
        base.InitRace();
        Surface = tuningManager.SelectedSurface;
        // The player car is built from a clone of the profile's current car data.
        PlayerCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, settings.Profile.PlayerCars.CurrentCar.ThriftPlayerCar.Clone());
        PlayerCarGearboxTuning = tuningManager.CurrentGearbox;
        TuningTestRaceData tuningRace = tuningManager.GetBestRace(tuningManager.SelectedDistance, Surface);

        // A stored best race supplies the opponent; otherwise an offline opponent is generated.
        if (tuningRace != null) {
            OpponentGame = tuningRace.OpponentGame;
        }
        if (OpponentGame == null) {
            OpponentGame = offlineModeManager.CreateOpponentGame();
        }
        OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, OpponentGame.OpponentCar);
        CreateFinishPoint(GetDistance());
        CreateCars();
        InitGraphics(RaceCar, Surface);
        PlayerStatistics.InitPlayer(RaceCar, PlayerCar, settings.Profile);
        OpponentStatistics.InitPlayer(RaceCarOpponent, PlayerCar, settings.Profile);
        StartCutScene();
    }

    protected override void InstantiateRaceResultScreens() {
        CreateResultScreen();
        // Restart reloads the tuning race through the tuning manager.
        RaceResultScreen.EnableRestartBtn(delegate() {
            tuningManager.LoadTuningRace();
        });
        RaceResultScreen.EnableTuningBtn();
    }

    protected override void ReportFinish(CarBase finishCar, float time) {
        base.ReportFinish(finishCar, time);

        // RaceDetails exist only after a correct player finish; CreateOpponentGame copies them
        // into the saved race.
        if (IsPlayerFinishedCorrectly(finishCar)) {
            RaceDetails = FillRaceDetails(time, GetDistance());
        }

        if (FinishChecker.AllCarsFinished()) {
            ShowResultScreenWithDelay();
        }
    }

    protected override void ShowWinAnimation() {
        OpenResultView();
    }

    protected override void OpenResultView() {
        // A strictly lower time wins. The saved race is stored under the current car id, distance
        // and surface.
        PlayerStatistics.Winner = PlayerStatistics.Time < OpponentStatistics.Time;
        Env.mainCamera.nearClipPlane = 0.01f;
        TuningTestRaceData tuningRace = new TuningTestRaceData().Fill(CreateOpponentGame(), PlayerStatistics);
        tuningManager.LastRace = tuningRace;
        settings.Profile.AddTuningRace(settings.Profile.PlayerCars.CurrentCar.Id, GetDistance(), Surface, tuningRace);
        ShowResultScreen(-1, false, false);
    }

    private OpponentGame CreateOpponentGame() {
        OpponentGame opponentGame = new OpponentGame() {
            Opponent = new Opponent() {
                Id = settings.Profile.Id,
                Name = settings.Profile.Username,
                Clan = settings.Profile.Clan
            },
            OpponentCar = new OpponentCar() {
                CarId = PlayerCar.StockCar.Id,
                Name = PlayerCar.Name,
                Details = PlayerCar.Details.Clone(),
                Customization = PlayerCar.Customization != null ? PlayerCar.Customization.Clone() : new Customization()
            }
        };
        if (PlayerCar.ThriftPlayerCar.__isset.potentialRank) {
            opponentGame.OpponentCar.PotentialRank = PlayerCar.ThriftPlayerCar.PotentialRank;
        }
        opponentGame.RaceDetails = RaceDetails;
        return opponentGame;
    }

    protected override void ReportEngineBlown() {
        BlowEngine();
        PrematurelyStopCar(PrematurelyQuitRace);
    }

    protected override void ReportEngineStalled() {
        PrematurelyStopCar(PrematurelyQuitRace);
    }

    protected override void PrematurelyQuitRace() {
        // Engine failures clear LastRace; the loading screen and return to the garage follow only
        // when no finish was recorded.
        tuningManager.LastRace = null;
        if (RaceDetails == null) {
            uiManager.Loading.ShowDefault(ProcessAfterRace);
        }
    }

    public override void ProcessAfterRace() {
        // Loads the garage and opens its tuning screen in after-race mode.
        uiManager.LoadScene<TuningScreen>(SceneName.Garage, scr => {
            scr.OpenAfterRace();
        });
    }
}
