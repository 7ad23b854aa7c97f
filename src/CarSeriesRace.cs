/*
 * Runs one race of a car series. Scene setup picks the current series from the profile's set and
 * series indexes, then asks the server to start the race. The start response supplies the token,
 * costs, opponent and player car details before StartRace. At the end the race details go back
 * with that token, and the new race number and any series prize are stored in the profile. After
 * the race it fades out, loads, clears the scene and opens the series screen before returning to
 * the lobby.
 */
using System;
using System.Collections;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

public class CarSeriesRace : TwoCarRace {

	public CarSeriesRace() {
	}

	[Inject] private LobbyRequestsManager requestsManager;
	[NonSerialized] private CarSeries currentSerie;
	[NonSerialized] private CarSeriesData carSeriesData;

	protected override Distance GetDistance() {
		return currentSerie.Races[currentSerie.CurrentRaceNr].Opponent.Distance;
	}

	protected override string GetOpponentName() {
		return currentSerie.Races[currentSerie.CurrentRaceNr].Opponent.Opponent.Name;
	}

	protected override void SceneInitialized() {
		// InitRace runs inside base.SceneInitialized, so currentSerie has to be set first.
		carSeriesData = settings.Profile.CarSeriesData;
		currentSerie = carSeriesData.CarSeriesSets.Sets[carSeriesData.CurrentSet].Series[carSeriesData.CurrentSerie];
		base.SceneInitialized();
	}

	protected override void InitRace() {
		base.InitRace();
		requestsManager.StartRaceCarSeries((response) => OnStartSucces(response), LoadLobby);
	}

	protected virtual void OnStartSucces(CarSeriesRaceStartResponse response) {
		// Ignores the response if this component was destroyed or disabled while the request was
		// pending.
		if(this.IsNullOrInactive()) {
			return;
		}
		Token = response.State.Token;
		// Costs the response leaves unset count as zero.
		CrashCost = response.__isset.repairCost ? response.RepairCost : 0;
		MaintenanceCost = response.__isset.maintenanceCost ? response.MaintenanceCost : 0;
		this.OpponentGame = response.State.OpponentGame;
		OpponentCar = new PlayerCar(settings.Cars, OpponentGame.OpponentCar);
		PlayerCar.Details = response.State.PlayerCarDetails;
		StartRace();
	}

	protected override void ReportFinish(CarBase finishCar, float time) {
		base.ReportFinish(finishCar, time);
		ReportFinishWithEvent(finishCar, time);
	}

	protected override IEnumerator WaitAndReportRaceEnd(float time) {
		yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
		if(RaceInterrupted) {
			yield break;
		}
		FinishRace(time);
	}

	protected override void ShowPrizes(Action onShown) {
		Action onAnimateEnd;
		// The server response has already advanced CurrentRaceNr. If races remain (e.g. 2 of 5), a
		// prize box opens after the reward animation; after the last race (5 of 5) the callback
		// runs directly.
		if(currentSerie.CurrentRaceNr < currentSerie.Races.Count) {
			onAnimateEnd = () => {
				prizeBoxManager.OpenFirstClosedPrizeBox(false, onShown);
			};
		} else {
			onAnimateEnd = onShown;
		}
		SuperBoxController.ShowRaceRewards(PlayerStatistics.GetAllRewards(), onAnimateEnd);
	}

	protected override void SendEndRace() {
		requestsManager.OfflineModTimeForTests = OpponentStatistics.Time;
		// Compared with the server's race number below: when it changes, the session marks the
		// race as completed.
		PreviousRaceNum = currentSerie.CurrentRaceNr;
		// The cheat-win flag is sent only in debug builds. The callback does nothing once the
		// lobby screen exists or the race was interrupted.
		requestsManager.EndRaceCarSeries(Token, RaceDetails, Debug.isDebugBuild && Env.PlayerController.CheatWin.HasValue, response => {
			if(uiManager.DoesScreenExist<LobbyScreen>() || RaceInterrupted) {
				return;
			}
			settings.Profile.Session.CurrentCarSeriesSetIndex = carSeriesData.CurrentSet;
			settings.Profile.Session.CurrentCarSeriesStageIndex = carSeriesData.CurrentSerie;
			settings.Profile.Session.CarSeriesRaceCompleted = (PreviousRaceNum != response.CurrentCarSeriesRaceNr);
			currentSerie.CurrentRaceNr = response.CurrentCarSeriesRaceNr;
			if(response.RaceResult.AwardResult.__isset.lastRaceAdditionalAwardResult) {
				settings.Profile.CarSeriesSeriePrizeData.SeriePrizeAwardResult = response.RaceResult.AwardResult.LastRaceAdditionalAwardResult;
				// The series name is recorded only when the returned race number reaches the race
				// count, meaning the series is finished.
				if(currentSerie.CurrentRaceNr >= currentSerie.Races.Count) {
					settings.Profile.CarSeriesSeriePrizeData.LastFinishedCarSerieName = carSeriesData.CarSeriesSets.Sets[carSeriesData.CurrentSet].Series[carSeriesData.CurrentSerie].LocalizedName.ParseServerLocalization();
				}
			}

			OnRaceEndSuccess(EVTELIX.Network.Thrift.Model.EventType.CAR_SERIES, response.RaceResult.Win, response.PlayerCarModifications, response.RaceResult);
		}, LoadLobby);
	}

	protected override void OpenResultView() {
		ShowPrizes(() => {
			ShowResultScreen(43);
		});
	}

	protected override void RestoreTimeScaleAndQuit() {
		// Restores the time scale that the pause alert sets to zero.
		Time.timeScale = 1;
		ProcessAfterRace();
	}

	public override void ProcessAfterRace() {
		// A race whose physics never started and that was not interrupted has nothing to tear
		// down.
		bool isNotInitialized = !PhysicsEnabled && !RaceInterrupted;
		if(this.IsNullOrInactive() || isNotInitialized) {
			return;
		}
		HideHud();
		PhysicsEnabled = false;
		ShowFadeScreen(Color.black * 0.99f, 0.5f);
		this.WaitDelay(0.5f, () => {
			uiManager.Loading.ShowDefault(() => {
				ClearRaceScene(() => {
					// A pending series prize is shown before the series screen; closing that
					// screen loads the lobby with tips.
					if(settings.Profile.CarSeriesSeriePrizeData.__isset.seriePrizeAwardResult) {
						uiManager.Loading.Hide(() => {
							prizeBoxManager.ShowCarSeriesReward(() => uiManager.Open<CarSeriesScreen>().InitAfterRace(OnCarSeriesClose));
						});
					} else {
						uiManager.Open<CarSeriesScreen>().InitAfterRace(OnCarSeriesClose);
					}
				});
			});
		});
	}

	private void OnCarSeriesClose() {
		uiManager.Loading.ShowLoadingTips(LoadLobby);
	}
}
