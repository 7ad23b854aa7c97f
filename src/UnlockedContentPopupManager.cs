/*
 * Detects content that a server profile update newly unlocks, then shows the matching popups as a
 * chain. OnProfileUpdate, subscribed in PostConstruct, compares the incoming unlocked set with the
 * current profile's locks. It queues each new item in recentlyUnlocked and records upgrade and
 * tuning unlocks in the profile's UpgradesUnlocks. ProcessUnlocksAndShowPopups takes items from
 * the front of the queue, and most popups call it again from their dismissal callback, so the
 * popups appear one after another. The chain ends with onClose when the queue empties, when the
 * drift popup is shown, or when customization is skipped. Switching profiles empties the queue.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.SocialPlatforms;

public partial class UnlockedContentPopupManager
{
	[Inject]
	private UIManager uiManager;
	[Inject]
	private Settings settings;
	[Inject]
	private TeamsManager teamsManager;
	[Inject]
	private ApplicationEventDispatcher eventDispatcher;
	[Inject]
	private GameEventManager gameEventManager;
	[Inject]
	private LobbyRequestsManager lobbyRequestsManager;
	[Inject]
	private SuspensionManager suspensionManager;
	[Inject]
	private PopupsManager popupsManager;

	/// <summary>
	/// Filled by OnProfileUpdate and consumed from index 0 by ProcessUnlocksAndShowPopups.
	/// </summary>
	public readonly List<UnlockableContent> recentlyUnlocked = new List<UnlockableContent>();

	private void PostConstruct()
	{
		eventDispatcher.BeforeProfileUpdate += OnProfileUpdate;
		// The profile-switch handler drops pending unlocks, so popups are never shown for the
		// previous profile.
		eventDispatcher.OnProfileSwitched += delegate
		{
			recentlyUnlocked.Clear();
		};
	}

	/// <summary>
	/// The profile is treated as the pre-update state, so the set difference below yields only new
	/// unlocks. A null update produces nothing, and so does an update above version 1 arriving for
	/// a profile at version 0, which is the initial load.
	/// </summary>
	private void OnProfileUpdate(EVTELIX.Profile profile, EVTELIX.Network.Thrift.Model.Profile update)
	{
		// skip initialization phase
		if (update == null || (profile.Version == 0 && update.Version > 1))
		{
			return;
		}

		// Builds locks from the update's list, then removes everything already unlocked; for
		// example, current {A,B} and update {A,B,C} leave {C}.
		Locks updatedLocks = new Locks(update.UnlockedContent, settings);
		updatedLocks.UnlockedContent.ExceptWith(profile.Locks.UnlockedContent);

		foreach (UnlockableContent content in updatedLocks.UnlockedContent)
		{
			recentlyUnlocked.Add(content);

			// Upgrade categories and both tuning types are also recorded in UpgradesUnlocks; all
			// other content is only queued for a popup.
			switch (content)
			{
				case UnlockableContent.UPGRADE_ENGINE:
				case UnlockableContent.UPGRADE_FORCED_INDUCTION:
				case UnlockableContent.UPGRADE_DRIVETRAIN:
				case UnlockableContent.UPGRADE_INTAKE:
				case UnlockableContent.UPGRADE_TIRES:
				case UnlockableContent.UPGRADE_WEIGHT:
				case UnlockableContent.UPGRADE_NITRO:
				case UnlockableContent.GEARBOX_TUNING:
				case UnlockableContent.SUSPENSION_TUNING:
					settings.Profile.UpgradesUnlocks.Add(content);
					break;
			}
		}

		// When the all-access purchase is set in the update but not yet on the profile, every
		// queued unlock is discarded, including this update's, so no popups follow.
		if (update.__isset.allAccessIAPPurchased && update.AllAccessIAPPurchased && !profile.UnlockAllIAPPurchased)
		{
			recentlyUnlocked.Clear();
		}
	}

	/// <summary>
	/// Shows the popup for the oldest queued unlock and returns true, or fires onClose and returns
	/// false. Types without a case fall to the default branch, which drops the item and recurses,
	/// so true does not guarantee that a popup appeared.
	/// </summary>
	public bool ProcessUnlocksAndShowPopups(System.Action onClose = null)
	{
		if (recentlyUnlocked.IsEmpty())
		{
			onClose.Fire();
			return false;
		}

		UnlockableContent lockType = recentlyUnlocked[0];
		// Removing the item before showing its popup lets re-entrant calls from popup callbacks
		// move on to the next item; Remove deletes the first equal entry, which is index 0.
		recentlyUnlocked.Remove(lockType);

		switch (lockType)
		{
			case UnlockableContent.UPGRADE_FORCED_INDUCTION:
				// Forced induction is the only upgrade popup shown without a cancel button.
				ShowUpgradePopup(onClose, UpgradeCategory.FORCED_INDUCTION, false);
				break;
			case UnlockableContent.UPGRADE_TIRES:
				ShowUpgradePopup(onClose, UpgradeCategory.TIRES);
				break;
			case UnlockableContent.UPGRADE_NITRO:
				ShowUpgradePopup(onClose, UpgradeCategory.NITRO);
				break;
			case UnlockableContent.GEARBOX_TUNING:
				ShowTuningPopup(onClose);
				break;
			case UnlockableContent.SUSPENSION_TUNING:
				// The suspension popup is handled by SuspensionManager; its callback resumes the
				// chain.
				suspensionManager.ShowSuspensionPopup(delegate
				{
					ProcessUnlocksAndShowPopups(onClose);
				});
				break;
			case UnlockableContent.CREW_MECHANIC:
				// Every crew popup passes a quest-opening action, so ShowCrewPopup also shows the
				// cancel button.
				ShowCrewPopup(onClose, "labelNewCrewMember", "labelMechanicUnlock", "Mechanic-welcome", CharacterType.Mechanic, OpenMechanicQuest);
				break;
			case UnlockableContent.CREW_PROMOTER:
				ShowCrewPopup(onClose, "labelPromUnlock", "labelCrewPromoterPresent", "Promoter-welcome", CharacterType.Promoter, OpenPromoterQuest);
				break;
			case UnlockableContent.CREW_MANAGER:
				ShowCrewPopup(onClose, "labelManagerUnlock", "labelCrewAgentPresent", "Manager-welcome", CharacterType.Agent, OpenManagerQuest);
				break;
			case UnlockableContent.CREW_RACER:
				ShowCrewPopup(onClose, "labelTestDriverUnlock", "labelCrewTestDriverPresent", "practice_logo", CharacterType.Racer, OpenRacerQuest);
				break;
			case UnlockableContent.EVENT_GROUP_UNDERGROUND_REACTION:
				// The bullet list is built from presentationLabel plus 1 to presentationCount, for
				// example labelUTournPoint1, labelUTournPoint2 and labelUTournPoint3.
				ShowEventPopup(onClose, OpenEventBriefingController<EventBriefingUndergroundChallengeController>, "UndergroundChallenge_Big", EventType.UNDERGROUND_CHALLENGE, presentationLabel: "labelUTournPoint", presentationCount: 3);
				break;
			case UnlockableContent.EVENT_GROUP_REALTIME:
				ShowEventPopup(onClose, OpenEventBriefingScreen<RTMSelectScreen>, "RealtimeBet_Big", EventType.REALTIME_BET, presentationLabel: "labelSRTFeature", presentationCount: 4);
				break;
			case UnlockableContent.EVENT_GROUP_DAILY:
				ShowEventPopup(onClose, OpenEventBriefingController<EventBriefingClanTournamentController>, "ClanTournament_Big", EventType.CLAN_TOURNAMENT, presentationLabel: "labelCTPoint", presentationCount: 3);
				break;
			case UnlockableContent.EVENT_GROUP_RATING:
				ShowEventPopup(onClose, OpenEventBriefingController<EventBriefingRatingLadderController>, "RatingLadder_Big", EventType.RATING_LADDER, presentationLabel: "labelRattingladderPoint", presentationCount: 3);
				break;
			case UnlockableContent.EVENT_GROUP_DAILY_NEW:
				ShowEventPopup(onClose, OpenEventBriefingController<EventBriefingDriversBattleController>, "DriversBattle_Big", EventType.DRIVERS_BATTLE, presentationLabel: "labelDriverbattlePoint", presentationCount: 3);
				break;
			case UnlockableContent.TEAM:
				ShowEventPopup(onClose, delegate
					{
						// Team membership is checked only after the active bonuses load: members
						// go to the team tournament briefing, everyone else to team search.
						teamsManager.LoadTeamActiveBonuses(delegate
							{
								if (settings.Profile.IsInTeam)
								{
									OpenEventBriefingController<EventBriefingTeamTournamentController>();
								}
								else
								{
									OpenEventBriefingController<SearchTeamController>();
								}
							});
					}, "TeamTournament_Big", EventType.TEAM_TOURNAMENT, presentationLabel: "labelTeamRacePoint", presentationCount: 3);
				break;
			case UnlockableContent.EVENT_GROUP_RUMBLE:
				ShowEventPopup(onClose, OpenEventBriefingScreen<RandomRumbleScreen>, "Rumble_Big", EventType.RUMBLE, presentationLabel: "labelRRFeature", presentationCount: 4, customTitleLabel: "labelRRUnlockHeader");
				break;
			case UnlockableContent.EVENT_GROUP_DRIFT:
				// onClose goes straight to the drift popup, so the chain ends here and any unlocks
				// still queued wait for the next call.
				popupsManager.ShowDriftEventsUnlockedPopup(onClose);
				break;
			case UnlockableContent.EVENT_GROUP_SPECIAL:
				// Explicit, already localized labels replace the presentationLabel and
				// presentationCount scheme.
				List<string> presentationEntriesLabels = new List<string>
				{
						"labelUSSEventPoint1".Localize(),
						"labelUSSEventPoint2".Localize(),
						"labelTournPoint3a".Localize()
				};
				ShowEventPopup(onClose, OpenEventBriefingController<EventBriefingSpecialRaceSetController>, "SpecialRaceSet_Big", EventType.SPECIAL_RACE_SET,
					presentationEntriesLabels);
				break;
			case UnlockableContent.CUSTOMIZATION:
				// With the tuning-atelier car selected, this unlock is consumed without a popup
				// and the chain ends with false, leaving later unlocks queued.
				if (settings.Profile.PlayerCars.IsTuningAtelierCarSelected())
				{
					onClose.Fire();
					return false;
				}
				List<string> listPopupEntrieslabels = new List<string>
				{
						"labelCustomUnlock1".Localize(),
						"labelCustomUnlock2".Localize(),
						"labelCustomUnlock3".Localize()
				};

				EventsPopupConfig listPopupConfig = new EventsPopupConfig
				{
					ListText = listPopupEntrieslabels,
					Title = "labelCustomUnlockHeader".Localize(),
					Background = "EventTiles/BodySets",
					ActionButtonText = "buttonLabelCustomize".Localize(),
					ShowCancelButton = true
				};

				// The customize action only loads the Customization scene; only the second
				// callback resumes the chain.
				uiManager.Open<GameEventsPopupScreen>().Init(listPopupConfig,
					delegate { uiManager.LoadScene(SceneName.Customization); },
					delegate
					{
						ProcessUnlocksAndShowPopups(onClose);
					});
				break;
			default:
				ProcessUnlocksAndShowPopups(onClose);
				break;
		}

		return true;
	}

	/// <summary>
	/// Both helpers load the Lobby scene with T as the screen to open; they differ only in the
	/// constraint on T.
	/// </summary>
	private void OpenEventBriefingScreen<T>() where T : PlanimatedScreen
	{
		uiManager.LoadScene<T>(SceneName.Lobby);
	}

	private void OpenEventBriefingController<T>() where T : NguiScreenController
	{
		uiManager.LoadScene<T>(SceneName.Lobby);
	}

	private void ShowCrewPopup(System.Action onClose, string title, string message, string image, CharacterType character, System.Action onPressed = null)
	{
		EventsPopupConfig listPopupConfig = new EventsPopupConfig
		{
			Title = title.Localize(),
			Character = character,
			ActionButtonText = "labelCrewGoButton".Localize(),
			PlainText = message.Localize(),
			EnableCrewIcon = true,
			ShowCancelButton = (onPressed != null),
		};

		// The action callback may be null; only the second callback continues the chain.
		uiManager.Open<GameEventsPopupScreen>().Init(listPopupConfig, onPressed,
			() =>
			{
				ProcessUnlocksAndShowPopups(onClose);
			});
	}

	/// <summary>
	/// Cancel text is set only when the cancel button is shown; the action button opens upgrade
	/// categories in the Garage scene.
	/// </summary>
	private void ShowUpgradePopup(System.Action onClose, UpgradeCategory category, bool showCancelButton = true)
	{
		EventsPopupConfig popupConfig = new EventsPopupConfig
		{
			Title = "labelUpgTutor1".Localize(),
			Character = CharacterType.Girl,
			ActionButtonText = "buttonLabelUpgrade".Localize(),
			UpgradeCategory = category,
			ShowCancelButton = showCancelButton,
			CancelButtonText = showCancelButton ? "btnLabelLater".Localize() : string.Empty
		};

		uiManager.Open<GameEventsPopupScreen>().Init(popupConfig, delegate
		{
			uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
		}, delegate
		{
			ProcessUnlocksAndShowPopups(onClose);
		});
	}

	/// <summary>
	/// Same flow as ShowUpgradePopup, but without a category, with a fixed cancel button and with
	/// the tuning flag set.
	/// </summary>
	private void ShowTuningPopup(System.Action onClose)
	{
		EventsPopupConfig popupConfig = new EventsPopupConfig
		{
			Title = "labelUpgTutor1".Localize(),
			Character = CharacterType.Girl,
			ActionButtonText = "buttonLabelTune".Localize(),
			ShowCancelButton = true,
			CancelButtonText = "btnLabelLater".Localize(),
			IsTuningPopup = true
		};

		uiManager.Open<GameEventsPopupScreen>().Init(popupConfig, delegate
		{
			uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
		}, delegate
		{
			ProcessUnlocksAndShowPopups(onClose);
		});
	}

	private void ShowEventPopup(System.Action onClose,
		System.Action openEventBriefing,
		string background,
		EventType eventType,
		List<string> presentationList = null,
		string presentationLabel = null,
		int presentationCount = 0,
		string customTitleLabel = null)
	{
		// An explicit presentationList takes precedence; otherwise a count of 0 yields an empty
		// list.
		if (presentationList == null)
		{
			presentationList = new List<string>();
			for (int i = 1; i <= presentationCount; i++)
			{
				presentationList.Add((presentationLabel + i).Localize());
			}
		}

		// customTitleLabel replaces the default title, which formats labelEventUnlocked with the
		// localized event type name.
		EventsPopupConfig listPopupConfig = new EventsPopupConfig
		{
			Title = customTitleLabel != null ? customTitleLabel.Localize() : "labelEventUnlocked".Localize(eventType.ToString().Localize()),
			Background = "EventTiles/" + background,
			ActionButtonText = "buttonLabelPlay".Localize(),
			CancelButtonText = "btnLabelLater".Localize(),
			ListText = presentationList,
			ShowCancelButton = true
		};

		uiManager.Open<GameEventsPopupScreen>().Init(listPopupConfig,
			() =>
			{
				SyncAndOpenEventBriefing(eventType, openEventBriefing);
			},
			() =>
			{
				ProcessUnlocksAndShowPopups(onClose);
			});
	}

	/// <summary>
	/// Syncs the lobby, reloads events for the current car, resets prepares and records the event
	/// type as opened. The briefing opens only after both requests complete. This path does not
	/// resume the popup chain.
	/// </summary>
	private void SyncAndOpenEventBriefing(EventType eventType, System.Action openEventBreifing)
	{
		lobbyRequestsManager.LobbySync(delegate
		{
			gameEventManager.LoadEventsForCurrentCar(delegate
			{
				gameEventManager.CheckAndResetPrepares();
				settings.Profile.CrossSessionData.AddEventTypeIntToOpenedEventBriefings((int)eventType);
				openEventBreifing.Fire();
			});
		});
	}
}
