using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Result of a drift race: the result panel with both drivers, then on to the rewards; a debug race
/// also offers restart and lobby buttons.
/// </summary>
public class DriftRaceResultScreenController : NguiScreenController {

	[SerializeField] private DriftRaceResultMain resultMain;
	[SerializeField] private GameObject restartBtn;
	[SerializeField] private GameObject loadLobbyBtn;

	private Race race;
	private FullPlayerStatistics playerStatistics;
	private RaceRewardsScreenController rewardsScreen;
	private EventType eventType;
	private Action onRestart;

	public void Init(Race race, FullPlayerStatistics playerStatistics, FullStatistics opponentStatistics, EventType eventType, RaceRewardsScreenController rewardsScreen) {
		this.race = race;
		this.playerStatistics = playerStatistics;
		this.rewardsScreen = rewardsScreen;
		this.eventType = eventType;
		resultMain.Init(playerStatistics, opponentStatistics, eventType);
	}

	public void SetAvatars(Texture2D playerAvatar, Texture2D opponentAvatar) {
		resultMain.SetAvatars(playerAvatar, opponentAvatar);
	}

	public void EnableRestartBtn(Action onRestart) {
		this.onRestart = onRestart;
		restartBtn.SetActive(true);
	}

	public void EnableLoadLobbyBtn() {
		loadLobbyBtn.SetActive(true);
	}

	public void OnRestartClick() {
		CloseScreen(onRestart);
	}

	public void OnLoadLobbyClick() {
		CloseScreen(race.ProcessAfterRace);
	}

	/// <summary>
	/// Without a rewards screen the race goes on straight after the result.
	/// </summary>
	public void OnNextClick() {
		if(rewardsScreen == null) {
			race.ProcessAfterRace();
			return;
		}
		CloseScreen(() => {
			rewardsScreen.gameObject.SetActive(true);
			uiManager.Open(rewardsScreen, false);
			rewardsScreen.Init(race, playerStatistics, eventType, !playerStatistics.DNF);
		});
	}
}
