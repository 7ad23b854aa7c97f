/*
 * Fills the result screen from two statistics records and routes the Next and Restart buttons.
 * Init must run before the click handlers, because OnNextClick uses the race, statistics and event
 * type stored there. EnableRestartBtn supplies the restart callback. With a rewards screen, Next
 * closes this screen and then opens and initialises the rewards; without one, control goes
 * straight back to the race.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Result of a drag race: both drivers with their avatars and times, then on to the rewards.
/// </summary>
public class RaceResultScreenController : NguiScreenController {

	[SerializeField] private UILabel playerName;
	[SerializeField] private UILabel playerTime;
	[SerializeField] private UILabel opponentName;
	[SerializeField] private UILabel opponentTime;
	[SerializeField] private UITexture playerAvatar;
	[SerializeField] private GameObject restartBtn;
	[SerializeField] private GameObject tuningBtn;
	[SerializeField] private GameObject nextRaceBtn;

	private Race race;
	private FullPlayerStatistics playerStatistics;
	private RaceRewardsScreenController rewardsScreen;
	private int eventType;
	/// <summary>
	/// Set only by EnableRestartBtn and null until then.
	/// </summary>
	private Action onRestart;

	public void Init(Race race, FullPlayerStatistics playerStatistics, FullStatistics opponentStatistics, int eventType,
		RaceRewardsScreenController rewardsScreen, bool showNextRaceButtonAlways, bool isTuningModeScreen) {
		this.race = race;
		this.playerStatistics = playerStatistics;
		this.rewardsScreen = rewardsScreen;
		this.eventType = eventType;
		SetStatistics(playerName, playerTime, playerStatistics);
		SetStatistics(opponentName, opponentTime, opponentStatistics);
		// Next goes on to the rewards, or without them to what the race does after it (a test
		// drive back to the shop).
		if(nextRaceBtn != null) {
			nextRaceBtn.SetActive(true);
		}
		// Tuning is hidden unless this is the tuning-mode screen; EnableTuningBtn can still show
		// it later.
		if(tuningBtn != null && !isTuningModeScreen) {
			tuningBtn.SetActive(false);
		}
	}

	private static void SetStatistics(UILabel nameLabel, UILabel timeLabel, FullStatistics statistics) {
		if(nameLabel != null) {
			nameLabel.text = statistics != null ? statistics.Name : string.Empty;
		}
		if(timeLabel != null) {
			// No statistics gives blank text and a DNF shows the word itself. Otherwise the time
			// has three decimals, so 11.4 becomes 11.400.
			timeLabel.text = statistics == null ? string.Empty : statistics.DNF ? "DNF" : statistics.Time.ToString("0.000");
		}
	}

	public void SetAvatars(Texture2D avatar) {
		if(playerAvatar != null) {
			playerAvatar.mainTexture = avatar;
		}
	}

	public void EnableRestartBtn(Action onRestart) {
		this.onRestart = onRestart;
		if(restartBtn != null) {
			restartBtn.SetActive(true);
		}
	}

	public void EnableTuningBtn() {
		if(tuningBtn != null) {
			tuningBtn.SetActive(true);
		}
	}

	public void OnRestartClick() {
		CloseScreen(onRestart);
	}

	public void OnNextClick() {
		if(rewardsScreen == null) {
			// With no rewards screen, this screen stays open and the race decides what follows.
			race.ProcessAfterRace();
			return;
		}
		CloseScreen(() => {
			// The rewards object is activated before Open and Init, so it is live when
			// initialised. The last argument is true when the player finished the race.
			rewardsScreen.gameObject.SetActive(true);
			uiManager.Open(rewardsScreen, false);
			rewardsScreen.Init(race, playerStatistics, (EventType)eventType, !playerStatistics.DNF);
		});
	}
}
