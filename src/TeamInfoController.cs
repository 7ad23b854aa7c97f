using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// A team's page: its logo, rules, rank and members. A guest may ask to join it; a member may
/// leave it or open its chat; the leader also reaches its settings, boosters and join requests.
/// The team is loaded at Init, and again when one of the leader's screens hides.
/// </summary>
public class TeamInfoController : NguiScreenController
{
	#region SERIALIZE FIELDS

	[SerializeField]
	private TeamLogoApplier teamLogoApplier;
	[SerializeField]
	private UILabel teamNameLabel;
	[SerializeField]
	private UILabel teamDescriptionLabel;
	[SerializeField]
	private UILabel teamTypeLabel;
	[SerializeField]
	private UILabel teamStyleLabel;

	[SerializeField]
	private CarClassLevelApplier teamCarClassLevelApplier;
	[SerializeField]
	private UISprite teamUserRankSprite;
	[SerializeField]
	private UILabel teamCarPointsLabel;

	[SerializeField]
	private UISprite teamRankSprite;
	[SerializeField]
	private UILabel teamRatingLabel;
	[SerializeField]
	private UILabel teamMembersCountLabel;
	[SerializeField]
	private UILabel teamBonusPointsLabel;

	[SerializeField]
	private GameObject guestRoot;
	[SerializeField]
	private GameObject memberRoot;
	[SerializeField]
	private GameObject leaderRoot;
	[SerializeField]
	private UILabel joinRequestsCountLabel;

	#endregion

	#region INJECT

	[Inject]
	private TeamsManager teamsManager;
	[Inject]
	private TickersManager tickersManager;

	#endregion

	#region FIELDS

	[NonSerialized]
	private Team team;

	private long teamId;

	#endregion

	#region PUBLIC FUNCTIONS

	public void Init(long teamId)
	{
		this.teamId = teamId;
		this.team = null;

		RefreshView();
		LoadTeam();
	}

	#endregion

	#region PUBLIC UI FUNCTIONS

	/// <summary>
	/// A player already in a team, or still waiting out the cooldown after leaving one, can't join.
	/// </summary>
	public void OnJoinPressed()
	{
		if (settings.Profile.IsInTeam)
		{
			tickersManager.ShowTeamsMessage("labelTeamAlreadyInTeam");
			return;
		}

		if (settings.Profile.CheckTeamCooldown() > 0)
		{
			tickersManager.ShowTeamsMessage("labelTeamJoinCooldown");
			return;
		}

		teamsManager.TeamJoin(settings.Profile, team.Id, null, OnJoinSuccess, OnJoinFailure);
	}

	public void OnLeavePressed()
	{
		uiManager.Alert.Confirm("labelTeamLeaveConfirm", "buttonLabelYes", () =>
		{
			teamsManager.TeamLeave(settings.Profile, team.Id, OnLeaveSuccess);
		}, "cancel");
	}

	public void OnChatPressed()
	{
		uiManager.Open<TeamChatScreen>();
	}

	public void OnSettingsPressed()
	{
		var teamSettingsController = uiManager.Open<TeamSettingsController>();
		teamSettingsController.Init(team);
		teamSettingsController.OnHidden += LoadTeam;
	}

	public void OnBoostersPressed()
	{
		var teamBoostersController = uiManager.Open<TeamBoostersController>();
		teamBoostersController.Init(team);
		teamBoostersController.OnHidden += LoadTeam;
	}

	public void OnRequestsPressed()
	{
		var teamRequestsController = uiManager.Open<TeamRequestsController>();
		teamRequestsController.Init(team);
		teamRequestsController.OnHidden += LoadTeam;
	}

	#endregion

	#region PRIVATE FUNCTIONS

	private void LoadTeam()
	{
		teamsManager.GetTeam(teamId, OnTeamLoaded);
	}

	#endregion

	#region CALLBACK FUNCTIONS

	/// <summary>
	/// A team that no longer exists closes the screen.
	/// </summary>
	private void OnTeamLoaded(Team team)
	{
		if (team == null)
		{
			CloseScreen();
			return;
		}

		this.team = team;
		RefreshView();
	}

	/// <summary>
	/// An open team takes the player at once; any other keeps the player as a candidate until the
	/// leader answers the request.
	/// </summary>
	private void OnJoinSuccess(Team team)
	{
		tickersManager.ShowTeamsMessage(settings.Profile.IsInTeam ? "labelTeamJoined" : "labelTeamJoinRequestSent");
		OnTeamLoaded(team);
	}

	private bool OnJoinFailure(Exception exception)
	{
		Log.Exception(exception);
		return false;
	}

	private void OnLeaveSuccess()
	{
		tickersManager.ShowTeamsMessage("labelTeamLeft");
		CloseScreen();
	}

	#endregion

	#region UTILITY FUNCTIONS

	private bool IsMember()
	{
		return team != null && settings.Profile.IsInTeam && settings.Profile.TeamId == team.Id;
	}

	/// <summary>
	/// Members are listed under each of the team's events, so one member may appear more than once.
	/// </summary>
	private int GetMembersCount()
	{
		var memberIds = new HashSet<long>();
		if (team.EventMembers != null)
		{
			foreach (TeamEventFullInfo eventFullInfo in team.EventMembers)
			{
				if (!eventFullInfo.__isset.members)
				{
					continue;
				}
				foreach (TeamEventMemberFullInfo memberFullInfo in eventFullInfo.Members)
				{
					if (memberFullInfo.Member.TeamPosition != TeamPosition.CANDIDATE)
					{
						memberIds.Add(memberFullInfo.Member.UserId);
					}
				}
			}
		}
		return memberIds.Count;
	}

	#endregion

	#region VIEW FUNCTIONS

	private void RefreshView()
	{
		// While the team loads no buttons are shown.
		guestRoot.SetActive(team != null && !IsMember());
		memberRoot.SetActive(IsMember());
		leaderRoot.SetActive(IsMember() && team.CheckUserIsTeamLeader(settings.Profile));

		if (team == null)
		{
			return;
		}

		teamLogoApplier.Apply(team.Logo);
		teamNameLabel.text = team.Name;
		teamDescriptionLabel.text = team.Description;
		teamTypeLabel.text = team.Type.Localize();
		teamStyleLabel.text = team.Style.Localize();

		teamCarClassLevelApplier.Apply(team.MemberRestriction.MinLevel);
		teamUserRankSprite.spriteName = Team.GetUserRankIconName(team);
		teamCarPointsLabel.text = team.MemberRestriction.MinCarPotentialRank.ToString();

		var teamRank = TeamRankData.GetTeamRank(team.Rating, settings);
		teamRankSprite.spriteName = teamRank.Icon;
		teamRatingLabel.text = team.Rating.ToString();
		teamMembersCountLabel.text = string.Format("{0}/{1}", GetMembersCount(), teamRank.MaxMembers);
		teamBonusPointsLabel.text = team.BonusPoints.ToString();
		joinRequestsCountLabel.text = team.JoinPetitionsCount.ToString();
	}

	#endregion
}
