/*
 * Supplies short profile cards and opens the profile screen for them. The current player's card is
 * built locally from settings, with team details fetched through TeamsManager. Other players'
 * cards come from a five-minute cache or from a server request, and fetched responses are put into
 * that cache. The cache is cleared on profile switch, so cards seen under one profile are not
 * reused after a switch. ShowProfileScreen opens the screen only when a card arrives.
 */
using System;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;

using UnityEngine;

public class ShortProfileManager
{
	[Inject]
	protected Settings Settings;
	[Inject] Client client;
	[Inject] TeamsManager teamManager;
	[Inject] ApplicationEventDispatcher eventDispatcher;
	[Inject] VipManager vipManager;
	[Inject] UIManager uiManager;

	/// <summary>
	/// 300 seconds. The same value sets both the entry lifetime and the interval for purging
	/// expired entries.
	/// </summary>
	private static readonly int SHORT_PROFILE_CACHE_ENTRY_TTL_IN_SECONDS = 5 * 60;

	private readonly Cache<long, GetShortProfileResponse> profileCache = new Cache<long, GetShortProfileResponse>(SHORT_PROFILE_CACHE_ENTRY_TTL_IN_SECONDS);

	private void PostConstruct()
	{
		eventDispatcher.OnProfileSwitched += profile => profileCache.Clear();
		this.profileCache.ScheduleRemovalOfExpiredEntries(eventDispatcher, SHORT_PROFILE_CACHE_ENTRY_TTL_IN_SECONDS);
	}

	public void ClearCache()
	{
		profileCache.Clear();
	}

	/// <summary>
	/// The player's own id skips the cache and the server. If the team fetch fails, it falls back
	/// to a card without team details. For other ids a failed request is ignored, so onSuccess is
	/// never called in that case.
	/// </summary>
	public void GetShortProfile(long profileId, Action<ShortProfile, ShortTeam> onSuccess)
	{
		var myProfile = Settings.Profile;
		// personal card
		if(myProfile.Id == profileId)
		{
			if(myProfile.IsInTeam)
			{
				teamManager.GetTeam(myProfile.TeamId, team => GetShortProfile(team, onSuccess), ex =>
				{
					GetShortProfile(null, onSuccess);
					return true;
				});
			}
			else
			{
				GetShortProfile(null, onSuccess);
			}
			return;
		}
		
		var cachedProfile = profileCache.Get(profileId);

		// cache
		if(cachedProfile != null)
		{
			onSuccess.Fire(cachedProfile.Profile, cachedProfile.Team);
			return;
		}

		// request
		GetShortProfile(profileId,
        response =>
        {
	        // The response is cached before callbacks run, so a repeat lookup within the TTL is
	        // served from memory.
	        profileCache.Put(profileId, response);
	        onSuccess.Fire(response.Profile, response.Team);
        },
        ex => { }
        );
	}

	/// <summary>
	/// Failures are ignored: onSuccess simply does not fire.
	/// </summary>
	public void SetProfileVisibility(bool hideProfile, Price price, Action onSuccess)
	{
		SetProfileVisibility(hideProfile, price, onSuccess, ex => { });
	}

	public void LikeOppponentCar(long opponentPlayerCarId, long opponentId, Action<int> onSuccess, Action<Exception> onFailure)
	{
		var request = new LikePlayerCarRequest();
		request.OpponentId = opponentId;
		request.OpponentPlayerCarId = opponentPlayerCarId;

		client.Send<LikePlayerCarRequest, LikePlayerCarResponse>(Operation.LIKE_PLAYER_CAR, request, (response) =>
		{
			onSuccess.Fire(response.LikeCount);
		}, onFailure);
	}

	public void ShowProfileScreen(long profileId, Action onUnshown = null)
	{
		this.ShowProfileScreen(profileId, TopPanel.TopPanelType.Normal, onUnshown);
	}
	
	public void ShowProfileScreen(long profileId, TopPanel.TopPanelType topPanelType, Action onUnshown = null)
	{
		// onUnshown fires only when a null profile arrives. A failed request fires neither
		// callback.
		GetShortProfile(profileId, (shortProfile, shortTeam) =>
		{
			if (shortProfile == null)
			{
				onUnshown.Fire();
			}
			else
			{
				uiManager.Open<ShortProfileScreen>(null).Init(profileId, topPanelType, shortProfile, shortTeam);
			}
		});
	}

	/// <summary>
	/// Always goes to the server; caching happens in the public overload.
	/// </summary>
	protected virtual void GetShortProfile(long profileId, Action<GetShortProfileResponse> onSuccess, Action<Exception> onFailure)
	{
		var request = new GetShortProfileRequest();
		request.UserId = profileId;
		client.Send<GetShortProfileRequest, GetShortProfileResponse>(Operation.GET_SHORT_PROFILE, request, onSuccess, onFailure);
	}

	protected virtual void SetProfileVisibility(bool hideProfile, Price price, Action onSuccess, Action<Exception> onFailure)
	{
		var request = new HideProfileRequest();
		request.Price = price;
		request.Hide = hideProfile;
		client.Send<HideProfileRequest, HideProfileResponse>(Operation.HIDE_PROFILE, request, (response) =>
		{
			onSuccess.Fire();
		}, onFailure);
	}

	/// <summary>
	/// Built entirely from local settings and the VIP manager. When the player is in a team but the
	/// team fetch failed, the ShortTeam carries only its Id.
	/// </summary>
	private void GetShortProfile(Team team, Action<ShortProfile, ShortTeam> onSuccess)
	{
		var p = Settings.Profile;
		var shortProfile = new ShortProfile
		{
			Username = p.Username,
			CountryId = p.CountryId,
			PlayerCarLikes = p.Thrift.PlayerCarLikes,
			TimeCreated = p.TimeCreated,

			VipAvatarFrameActive = vipManager.IsAvatarFrameActive(),
			VipLevel = vipManager.CurrentVipLevel,

			ActivePlayerCarsCount = p.PlayerCars.Count
		};

		ShortTeam shortTeam = null;

		if(p.IsInTeam)
		{
			shortTeam = new ShortTeam();
			if (team != null)
			{
				shortTeam.MemberRestriction = team.MemberRestriction;
				// Sums the member lists of all event member entries. Entries without a members
				// list add 0.
				shortTeam.MembersQty = team.__isset.eventMembers ? team.EventMembers.Select(em => em.__isset.members ? em.Members.Count : 0).Sum() : 0;
				shortTeam.Name = team.Name;
				shortTeam.Rating = team.Rating;
				shortTeam.Logo = team.Logo;
				shortTeam.Bonuses = team.Bonuses;
			}

			shortProfile.TeamId = shortTeam.Id = p.TeamId;
			shortProfile.TeamPosition = p.TeamPosition;
		}

		if(p.IsClanMember)
		{
			shortProfile.Clan = p.Clan;
			shortProfile.ClanPoints = p.ClanPoints;
			shortProfile.ClanRank = p.ClanRank;
		}

		shortProfile.PlayerCarWinRatios = p.CarWinRatio;
		// Falls back to the initial rating when the profile has none.
		shortProfile.BestLeagueLevelRating = p.BestLeagueLevelRating ?? LeagueLevelRating.Initial();
		shortProfile.BestLevel = p.BestLevel;

		if (p.HighestUnlockedCarClass != null)
		{
			shortProfile.HighestUnlockedCarClass = p.HighestUnlockedCarClass;
		}

		shortProfile.License = p.License;

		shortProfile.GoogleId = p.GoogleId;
		shortProfile.FacebookId = p.FacebookId;
		shortProfile.GravatarId = p.GravatarId;

		onSuccess.Fire(shortProfile, shortTeam);
	}
}
