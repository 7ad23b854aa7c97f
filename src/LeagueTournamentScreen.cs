/*
 * Screen listing the season's stages for either drift or regular mode, with a switch to a stage
 * leaderboard. Init builds tiles under one root in order: the previous stage as a finished tile,
 * then the active stage, then every later stage of the same mode. It then picks a tip, wires the
 * leaderboard and snaps the list to its start. The back button leaves the screen, or returns to
 * the stage list when the leaderboard is open.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class LeagueTournamentScreen : PlanimatedScreen
{
	[Inject]
	private SeasonManager seasonManager;

	[SerializeField]
	private GameObject stagesRoot;

	[SerializeField]
	private GameObject leaderboardRoot;

	[SerializeField]
	private GameObject leaderboardButtonRoot;

	[SerializeField]
	private Button leaderboardButton;

	[SerializeField]
	private SeasonStageHeaderController headerController;

	[SerializeField]
	private SeasonStageLeaderboardPage leaderboardPage;

	[SerializeField]
	private ActiveLTStageTile activeStageTilePrefab;

	[SerializeField]
	private FinishedLTStageTile finishedStageTilePrefab;

	[SerializeField]
	private NonFinishedLTStageTile upcomingStageTilePrefab;

	[SerializeField]
	private Transform tilesRoot;

	[SerializeField]
	private Text activeStageNameLabel;

	[SerializeField]
	private Text tipLabel;

	[SerializeField]
	private string[] tips;

	[SerializeField]
	private SnapList snapList;

	[NonSerialized]
	private Season season;

	private GameObject tileForSnap;

	private bool isDriftMode;

	public void Init(bool isDrift)
	{
		isDriftMode = isDrift;
		season = seasonManager.Season;
		CreateFinishedStagesTiles(seasonManager.GetPrevStage(isDriftMode));
		CreateActiveStageTile(seasonManager.GetActiveStage(isDriftMode));
		CreateUpcomingStagesTiles(season.Stages);
		SetTip();
		// Hides the active tile template's parent so the template never shows beside its clones.
		activeStageTilePrefab.transform.parent.gameObject.SetActive(false);
		InitLeaderboard();
		headerController.Init(seasonManager.GetLeague(isDriftMode), null, null);
		AlignSnapList();
	}

	private void AlignSnapList()
	{
		snapList.Align(false);
		snapList.SnapToMinBound(0, SnapList.SelectType.SnapImmediate, null);
	}

	/// <summary>
	/// From the stage list, back closes the screen in the lobby or loads the lobby from elsewhere.
	/// From the leaderboard, it restores the stage list, the button's visibility, and the header
	/// with the player's leaderboard entry and group.
	/// </summary>
	public override void OnBackPressed()
	{
		if (stagesRoot.activeSelf)
		{
			if (SceneExtensions.IsLobbyScene())
			{
				base.OnBackPressed();
			}
			else
			{
				uiManager.LoadScene(SceneName.Lobby);
			}
			return;
		}
		leaderboardRoot.SetActive(false);
		stagesRoot.SetActive(true);
		leaderboardButtonRoot.SetActive(seasonManager.HasActiveStageLeaderboard(isDriftMode));
		headerController.Init(seasonManager.GetLeague(isDriftMode), leaderboardPage.PlayerEntry, leaderboardPage.PlayerGroup);
	}

	private void InitLeaderboard()
	{
		leaderboardRoot.SetActive(false);
		leaderboardButtonRoot.SetActive(seasonManager.HasActiveStageLeaderboard(isDriftMode));
		// Without an active-stage leaderboard, the button stays hidden and no handlers are added.
		if (!leaderboardButtonRoot.activeSelf)
		{
			return;
		}
		// A leaderboard failure returns to the stage list only while the leaderboard is showing.
		leaderboardPage.Failure += delegate
		{
			if (leaderboardRoot.activeSelf)
			{
				OnBackPressed();
			}
		};
		leaderboardButton.onClick.AddListener(delegate
		{
			stagesRoot.SetActive(false);
			leaderboardRoot.SetActive(true);
			leaderboardPage.Init(isDriftMode);
		});
	}

	private void CreateActiveStageTile(SeasonStageInfo activeStage)
	{
		if (activeStage != null)
		{
			ActiveLTStageTile activeLTStageTile = UnityEngine.Object.Instantiate(activeStageTilePrefab, tilesRoot);
			activeLTStageTile.Init(activeStage, isDriftMode);
			activeStageNameLabel.text = activeLTStageTile.Title;
		}
		else
		{
			activeStageNameLabel.text = string.Empty;
		}
	}

	private void CreateFinishedStagesTiles(SeasonStageInfo prevStage)
	{
		if (prevStage != null)
		{
			UnityEngine.Object.Instantiate(finishedStageTilePrefab, tilesRoot).Init(prevStage);
		}
	}

	private void CreateUpcomingStagesTiles(IList<SeasonStageInfo> stages)
	{
		int currentServerTimestamp = settings.CurrentServerTimestamp;
		for (int i = 0; i < stages.Count; i++)
		{
			// A stage counts as drift when its drift field is set, whatever its value. Only stages
			// starting after the current server time become upcoming tiles; for example, a stage
			// starting at 1000 is listed at server time 999 but not at 1000.
			if (stages[i].__isset.drift == isDriftMode && stages[i].ActiveInterval.Starts > currentServerTimestamp)
			{
				UnityEngine.Object.Instantiate(upcomingStageTilePrefab, tilesRoot).Init(stages[i]);
			}
		}
	}

	private void SetTip()
	{
		// An empty tips array clears the label. Otherwise one tip is picked at random, with
		// Range's upper bound excluded, and localized.
		tipLabel.text = ((tips.Length != 0) ? tips[UnityEngine.Random.Range(0, tips.Length)].Localize() : string.Empty);
	}
}
