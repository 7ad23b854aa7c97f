/*
 * Shows a leaderboard screen for either the short-term event or the league event, chosen by Init
 * before OnStart runs. OnStart finds the event model, shows a loading state and requests the top
 * entries. The matching OnLeaderboardLoaded overload stores the response; for a short-term board
 * whose player ranks beyond the top page, it first fetches the entries near the player. FillList
 * then builds the list rows and records which row is the player's. Every frame, Update refreshes
 * the time-left label once per server minute and pins a copy of the player's row to an edge while
 * that row is scrolled off screen.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class WeeklyEventsLeaderboardController : NguiScreenController
{
	[Inject]
	private TickersManager tickersManager;

	[Inject]
	private GameEventManager gameEventManager;

	[Inject]
	private LeaderboardManager leaderboardManager;

	[Inject]
	private ShortProfileManager shortProfileManager;

	[SerializeField]
	private global::UnityEngine.Color shortTermIconColor = new Color32(248, 181, 0, byte.MaxValue);

	[SerializeField]
	private global::UnityEngine.Color[] leagueLeaderboardIconColors = new global::UnityEngine.Color[3]
	{
		new Color32(209, 127, 68, byte.MaxValue),
		new Color32(222, 222, 222, byte.MaxValue),
		new Color32(248, 181, 0, byte.MaxValue)
	};

	[SerializeField]
	private global::UnityEngine.GameObject loadingGO;

	[SerializeField]
	private UIWidget prizesIcon;

	[SerializeField]
	private global::UnityEngine.GameObject infoHeaderGO;

	[SerializeField]
	private UILabel playersCountLabel;

	[SerializeField]
	private UILabel timeLeftLabel;

	[SerializeField]
	private UILabel eventNameLabel;

	[SerializeField]
	private UILabel eventNameLeagueLabel;

	[SerializeField]
	private UILabel leagueAndGroupLabel;

	[SerializeField]
	private UniversalList boardList;

	[SerializeField]
	private global::UnityEngine.Transform playerEntryParentTransform;

	private UIRect playerEntrySubcontrollerRect;

	private LeaderboardEntry playerLeaderboardEntry;

	private GameShortTermEventModel shortTermEventModel;

	private LeagueLeaderboardResponse leagueTopResponse;

	private GameLeagueLeaderboardEventModel leagueEventModel;

	private ShortTermLeaderboardResponse shortTermTopResponse;

	private ShortTermLeaderboardResponse shortTermPlayerResponse;

	private const int LEAGUE_LEADERBOARD_SIZE = 500;

	private const int SHORT_TERM_LEADERBOARD_SIZE = 100;

	private WeeklyEventsLeaderboardEntrySubcontroller playerEntrySubcontroller;

	private int lastTimerUpdate;

	private int playerEntryListIndex;

	/// <summary>
	/// Set by Init, this flag selects which model, which responses and which EventType every
	/// property below works with.
	/// </summary>
	private bool isShortTermLeaderboard;

	/// <summary>
	/// The setter casts with `as`, so a model of the other type is stored as null rather than
	/// throwing.
	/// </summary>
	private GameEventModel GameEventModel
	{
		get
		{
			return isShortTermLeaderboard ? (GameEventModel)shortTermEventModel : leagueEventModel;
		}
		set
		{
			if (isShortTermLeaderboard)
			{
				shortTermEventModel = value as GameShortTermEventModel;
			}
			else
			{
				leagueEventModel = value as GameLeagueLeaderboardEventModel;
			}
		}
	}

	/// <summary>
	/// League boards never fetch near-player entries, so only a short-term board with a loaded
	/// near-player response counts.
	/// </summary>
	private bool HavePlayerEntries
	{
		get
		{
			return isShortTermLeaderboard && shortTermPlayerResponse != null;
		}
	}

	/// <summary>
	/// Returns null for league boards, so callers check HavePlayerEntries first.
	/// </summary>
	private List<LeaderboardEntry> PlayerEntries
	{
		get
		{
			return isShortTermLeaderboard ? shortTermPlayerResponse.Entries : null;
		}
	}

	/// <summary>
	/// Reads the response for the current mode, so it is usable only after that response has
	/// loaded.
	/// </summary>
	private List<LeaderboardEntry> TopEntries
	{
		get
		{
			return isShortTermLeaderboard ? shortTermTopResponse.Entries : leagueTopResponse.Entries;
		}
	}

	private EventType EventType
	{
		get
		{
			return isShortTermLeaderboard ? EventType.SHORT_TERM_LEADERBOARD : EventType.LEAGUE_LEADERBOARD;
		}
	}

	public void Init(bool shortTermLeaderboard)
	{
		isShortTermLeaderboard = shortTermLeaderboard;
	}

	protected override void OnStart()
	{
		// Without event data for this type there is nothing to show, so the screen closes at once.
		GameEventModel gameEventData = gameEventManager.GameEventsList.GetGameEventData(EventType, false);
		if (gameEventData == null)
		{
			CloseScreen();
			return;
		}
		GameEventModel = gameEventData;
		if (prizesIcon != null)
		{
			// The league value minus one indexes the three configured colours, so a league value
			// of 1 picks the first colour.
			prizesIcon.color = (isShortTermLeaderboard ? shortTermIconColor : leagueLeaderboardIconColors[(int)(leagueEventModel.League - 1)]);
		}
		loadingGO.SetActive(true);
		infoHeaderGO.SetActive(false);
		boardList.OnItemClick += OnLeaderboardEntryClick;
		boardList.Clear();
		playerEntryParentTransform.gameObject.SetActive(false);
		// A separate copy of the row prefab is built as the pinned player row, shown only while
		// the player's list row is scrolled out of view; it starts hidden, so it is found among
		// inactive objects.
		boardList.Prefab.Instantiate(playerEntryParentTransform);
		playerEntrySubcontroller = playerEntryParentTransform.GetComponentInChildren<WeeklyEventsLeaderboardEntrySubcontroller>(true);
		playerEntrySubcontrollerRect = playerEntrySubcontroller.GetComponent<UIRect>();
		playerEntrySubcontrollerRect.SetAnchor(playerEntryParentTransform);
		// Gives the label its base text until UpdateTimeLeft appends the countdown.
		timeLeftLabel.text = "labelTimeLeft".Localize();
		// Loading is asynchronous; the rest of the screen is filled by OnLeaderboardLoaded and
		// FillList.
		LoadTopLeaderboard();
		GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
		if (gameEvent != null)
		{
			gameEvent.ClearRaceResponces();
		}
	}

	public override void OnBackPressed()
	{
		// When the current car has this event, the screen closes only after the event is prepared
		// again, or after events are reloaded if the model has gone. Input stays locked while
		// preparing.
		GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
		GameEventModel gameEventData = gameEventManager.GameEventsList.GetGameEventData(EventType, false);
		if (gameEvent != null)
		{
			if (gameEventData != null)
			{
				UIManager.InputLock il = uiManager.LockInput();
				gameEventManager.PrepareGameEvent(gameEventData, delegate
				{
					il.Unlock();
					CloseScreen();
				});
			}
			else
			{
				gameEventManager.ForceReloadEventsForCurrentCar(delegate
				{
					CloseScreen();
				});
			}
		}
		else
		{
			CloseScreen();
		}
	}

	public void OnPrizesPressed()
	{
		if (GameEventModel.PlacePrizes == null)
		{
			return;
		}
		// League prizes also depend on the event group, so the league path passes it along with
		// the place prizes.
		WeeklyEventsPrizesController weeklyEventsPrizesController = uiManager.Open<WeeklyEventsPrizesController>();
		if (isShortTermLeaderboard)
		{
			weeklyEventsPrizesController.InitHint(GameEventModel.PlacePrizes);
		}
		else
		{
			weeklyEventsPrizesController.InitHint(leagueEventModel.EventGroup, GameEventModel.PlacePrizes);
		}
	}

	private void LoadTopLeaderboard()
	{
		// Cleared before each load so that an index from earlier data is not reused.
		playerEntryListIndex = 0;
		if (isShortTermLeaderboard)
		{
			// A failed request closes the screen instead of leaving the loading state on.
			leaderboardManager.GetShortTermLeaderboard(GameEventModel.EventId, 100, OnLeaderboardLoaded, delegate
			{
				CloseScreen();
			});
		}
		else
		{
			leaderboardManager.GetLeagueLeaderboard(GameEventModel.EventId, 500, leagueEventModel.EventGroup, OnLeaderboardLoaded, delegate
			{
				CloseScreen();
			});
		}
	}

	private void OnLeaderboardLoaded(ShortTermLeaderboardResponse response)
	{
		shortTermTopResponse = response;
		// The top page is enough when the response has no player or the player's rank falls within
		// it. For example, with 100 entries and a player rank of 250, the entries near rank 250
		// are fetched before the list is filled.
		if (!shortTermTopResponse.__isset.player || shortTermTopResponse.Player.Rank <= shortTermTopResponse.Entries.Count)
		{
			FillList();
		}
		else
		{
			leaderboardManager.GetNearPlayerShortTermLeaderboard(GameEventModel.EventId, shortTermTopResponse.Player.Rank, delegate(ShortTermLeaderboardResponse playerResponse)
			{
				shortTermPlayerResponse = playerResponse;
				FillList();
			}, delegate
			{
				CloseScreen();
			});
		}
	}

	private void OnLeaderboardLoaded(LeagueLeaderboardResponse response)
	{
		leagueTopResponse = response;
		FillList();
	}

	private void FillList()
	{
		// Time gaps on every row are measured from the first top entry's time.
		loadingGO.SetActive(false);
		SetUpInfo();
		boardList.gameObject.SetActive(true);
		boardList.Clear();
		foreach (LeaderboardEntry topEntry in TopEntries)
		{
			if (topEntry.UserId == settings.Profile.Id)
			{
				// The index is taken before AddElement, so it equals the position of the row about
				// to be added.
				playerEntryListIndex = boardList.Count;
				playerLeaderboardEntry = topEntry;
				playerEntrySubcontroller.Init(playerLeaderboardEntry, TopEntries[0].TimeInMillis, GetRankColor(playerLeaderboardEntry.Rank), Disqualify(playerLeaderboardEntry.Rank));
			}
			// The callback sets up a row's view from the entry stored as its CustomData.
			boardList.AddElement(false, topEntry, delegate(UListItem item)
			{
				LeaderboardEntry leaderboardEntry = (LeaderboardEntry)item.CustomData;
				WeeklyEventsLeaderboardEntrySubcontroller component = item.ItemBehaviour.GetComponent<WeeklyEventsLeaderboardEntrySubcontroller>();
				component.Init(leaderboardEntry, TopEntries[0].TimeInMillis, GetRankColor(leaderboardEntry.Rank), Disqualify(leaderboardEntry.Rank));
			});
		}
		if (HavePlayerEntries)
		{
			FillPlayerEntries();
		}
		// Aligns the list once, after every row, including the near-player rows, has been added.
		boardList.ForceAlign();
	}

	private void FillPlayerEntries()
	{
		// A row with no entry, shown as a gap marker, goes in when the first near-player rank
		// exceeds the near-player count plus one. For example, 10 entries starting at rank 245
		// give 245 > 11, so the gap is added.
		if (PlayerEntries[0].Rank > PlayerEntries.Count + 1)
		{
			boardList.AddElement(false, null, delegate(UListItem item)
			{
				WeeklyEventsLeaderboardEntrySubcontroller component = item.ItemBehaviour.GetComponent<WeeklyEventsLeaderboardEntrySubcontroller>();
				component.Init(null, 0, Color.white, false);
			});
		}
		foreach (LeaderboardEntry playerEntry in PlayerEntries)
		{
			// Ranks already shown in the top list are skipped, so no player appears twice. With
			// 100 top entries, a near-player entry at rank 98 is dropped.
			if (playerEntry.Rank <= TopEntries.Count)
			{
				continue;
			}
			if (playerEntry.UserId == settings.Profile.Id)
			{
				playerEntryListIndex = boardList.Count;
				playerLeaderboardEntry = playerEntry;
				playerEntrySubcontroller.Init(playerLeaderboardEntry, TopEntries[0].TimeInMillis, GetRankColor(playerLeaderboardEntry.Rank), Disqualify(playerLeaderboardEntry.Rank));
			}
			boardList.AddElement(false, playerEntry, delegate(UListItem item)
			{
				LeaderboardEntry leaderboardEntry = (LeaderboardEntry)item.CustomData;
				WeeklyEventsLeaderboardEntrySubcontroller component = item.ItemBehaviour.GetComponent<WeeklyEventsLeaderboardEntrySubcontroller>();
				component.Init(leaderboardEntry, TopEntries[0].TimeInMillis, GetRankColor(leaderboardEntry.Rank), Disqualify(leaderboardEntry.Rank));
			});
		}
	}

	private bool Disqualify(int rank)
	{
		// Only league boards above bronze can mark a rank as disqualified, and only when the rank
		// is past the transfer threshold. With a threshold of 50, rank 51 is marked and rank 50 is
		// not.
		return !isShortTermLeaderboard && leagueEventModel.League != LeaderboardEventLeague.BRONZE && rank > leagueTopResponse.TransferThreshold;
	}

	private void SetUpInfo()
	{
		infoHeaderGO.SetActive(true);
		if (isShortTermLeaderboard)
		{
			playersCountLabel.text = shortTermTopResponse.TotalEntries.ToString("0");
			eventNameLabel.gameObject.SetActive(true);
			eventNameLabel.text = GameEventModel.EventName;
			eventNameLeagueLabel.gameObject.SetActive(false);
			leagueAndGroupLabel.gameObject.SetActive(false);
		}
		else
		{
			// League boards show the league's entry count over the whole event's entry count.
			playersCountLabel.text = leagueTopResponse.TotalEntries.ToString("0") + "/" + leagueTopResponse.TotalEventEntries.ToString("0");
			eventNameLabel.gameObject.SetActive(false);
			eventNameLeagueLabel.gameObject.SetActive(true);
			eventNameLeagueLabel.text = GameEventModel.EventName;
			leagueAndGroupLabel.gameObject.SetActive(true);
			// NGUI colour markup tints only the group number.
			leagueAndGroupLabel.text = leagueEventModel.LeagueName + " [FFB717]" + leagueEventModel.LeagueGroupNumber + "[-]";
		}
		UpdateTimeLeft();
	}

	private void Update()
	{
		UpdateTimeLeft();
		UpdatePlayerEntry();
	}

	private void UpdateTimeLeft()
	{
		if (GameEventModel == null || !GameEventModel.NextActivationTime.HasValue)
		{
			timeLeftLabel.gameObject.SetActive(false);
		}
		else
		{
			// Only the minute field is compared, so the label is rebuilt once when the server
			// minute changes.
			if (lastTimerUpdate == settings.CurrentServerTime.Minute)
			{
				return;
			}
			lastTimerUpdate = settings.CurrentServerTime.Minute;
			timeLeftLabel.text = "labelTimeLeft".Localize() + " " + GameEventModel.NextActivationTime.Value.LocalizedTimeLeft(settings.CurrentServerTime, "00FF00", null, delegate
			{
				// When the countdown ends, the label hides from the next frame on, because
				// NextActivationTime is cleared. Events are then reloaded and the screen closes.
				GameEventModel.NextActivationTime = null;
				gameEventManager.ForceReloadEventsForCurrentCar(delegate
				{
					CloseScreen();
				});
			});
		}
	}

	private void UpdatePlayerEntry()
	{
		// Nothing is pinned until loading has finished and the player's entry has been found in
		// the data.
		if (playerLeaderboardEntry == null || loadingGO.activeSelf)
		{
			return;
		}
		bool flag = boardList.IsItemVisible(playerEntryListIndex);
		playerEntryParentTransform.gameObject.SetActive(!flag);
		if (!flag)
		{
			// Each anchor pair gives an 80-unit strip: the strip hugs the top edge when the
			// player's row lies before the list centre, and the bottom edge otherwise.
			if (boardList.IsItemBeforeCenter(playerEntryListIndex))
			{
				playerEntrySubcontrollerRect.topAnchor.Set(1f, 2f);
				playerEntrySubcontrollerRect.bottomAnchor.Set(1f, -78f);
			}
			else
			{
				playerEntrySubcontrollerRect.topAnchor.Set(0f, 78f);
				playerEntrySubcontrollerRect.bottomAnchor.Set(0f, -2f);
			}
			// Resetting and then updating the anchors applies the new offsets in the same frame.
			playerEntrySubcontrollerRect.ResetAnchors();
			playerEntrySubcontrollerRect.UpdateAnchors();
		}
	}

	private global::UnityEngine.Color GetRankColor(int rank)
	{
		if (GameEventModel != null && GameEventModel.PlacePrizes != null)
		{
			// Prizes are scanned in list order and the first whose Place is at or below the rank
			// wins. With places 1, 3 and 10, rank 2 takes the colour of place 3. An unset or zero
			// colour, or no matching prize, gives white.
			for (int i = 0; i < GameEventModel.PlacePrizes.Count; i++)
			{
				PlacePrize placePrize = GameEventModel.PlacePrizes[i];
				if (rank <= placePrize.Place)
				{
					return (placePrize.__isset.color && placePrize.Color != 0) ? placePrize.Color.IntToColor() : Color.white;
				}
			}
		}
		return Color.white;
	}

	private void OnLeaderboardEntryClick(UListItem item)
	{
		// A gap row has no LeaderboardEntry, so clicking it does nothing.
		LeaderboardEntry leaderboardEntry = item.CustomData as LeaderboardEntry;
		if (leaderboardEntry != null)
		{
			// A hidden profile opens only for the player's own row; other hidden rows just show
			// the hidden-profile ticker. The callback passed in shows that same ticker.
			if (!leaderboardEntry.HiddenProfile || leaderboardEntry.UserId == settings.Profile.Id)
			{
				shortProfileManager.ShowProfileScreen(leaderboardEntry.UserId, delegate
				{
					tickersManager.ShowMessage("labelTickerProfileHidden");
				});
			}
			else
			{
				tickersManager.ShowMessage("labelTickerProfileHidden");
			}
		}
	}
}
