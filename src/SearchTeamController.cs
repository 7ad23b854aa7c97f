using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Team search: lists the teams the server suggests, or those found by name or by the filter the
/// requirements screen edits. A row opens that team's info screen; the create button opens the
/// team creation screen.
/// </summary>
public class SearchTeamController : NguiScreenController
{
	#region SERIALIZE FIELDS

	[SerializeField]
	private UniversalList teamsList;
	[SerializeField]
	private UIInput teamNameInput;
	[SerializeField]
	private GameObject noTeamsFoundRoot;

	#endregion

	#region INJECT

	[Inject]
	private TeamsManager teamsManager;

	#endregion

	#region FIELDS

	[NonSerialized]
	private Team filter;

	#endregion

	#region PROTECTED UI FUNCTIONS

	protected override void OnAwake()
	{
		// The filter starts empty: no type, no style and no member restriction set.
		filter = new Team { MemberRestriction = new TeamMemberRestriction() };
	}

	protected override void OnStart()
	{
		teamsList.OnItemClick += OnTeamsListItemPressed;
		teamsManager.SearchTeamsDefault(RefreshViewTeams, OnSearchFailure);
	}

	#endregion

	#region PUBLIC UI FUNCTIONS

	/// <summary>
	/// An empty name asks for the suggested teams again.
	/// </summary>
	public void OnSearchPressed()
	{
		string teamName = teamNameInput.value.Trim();
		if (string.IsNullOrEmpty(teamName))
		{
			teamsManager.SearchTeamsDefault(RefreshViewTeams, OnSearchFailure);
			return;
		}
		teamsManager.SearchTeamsByName(teamName, RefreshViewTeams, OnSearchFailure);
	}

	public void OnFilterPressed()
	{
		var teamRequirementsController = uiManager.Open<TeamRequirementsController>();
		teamRequirementsController.Init(filter);
		// The requirements screen writes into the filter on save; the search runs when it hides.
		teamRequirementsController.OnHidden += SearchFiltered;
	}

	public void OnCreateTeamPressed()
	{
		CloseScreen(() => uiManager.Open<TeamCreateController>());
	}

	#endregion

	#region PRIVATE FUNCTIONS

	private void SearchFiltered()
	{
		TeamType? teamType = filter.__isset.type ? filter.Type : (TeamType?)null;
		TeamStyle? teamStyle = filter.__isset.style ? filter.Style : (TeamStyle?)null;
		teamsManager.SearchTeamsFiltered(teamType, teamStyle, filter.MemberRestriction, RefreshViewTeams, OnSearchFailure);
	}

	#endregion

	#region CALLBACK FUNCTIONS

	private void OnTeamsListItemPressed(UListItem item)
	{
		ShortTeam team = (ShortTeam)item.CustomData;
		uiManager.Open<TeamInfoController>().Init(team.Id);
	}

	private void OnSearchFailure(Exception exception)
	{
		RefreshViewTeams(new List<ShortTeam>());
	}

	#endregion

	#region VIEW FUNCTIONS

	private void RefreshViewTeams(List<ShortTeam> teams)
	{
		teamsList.Clear();
		if (teams == null)
		{
			teams = new List<ShortTeam>();
		}
		noTeamsFoundRoot.SetActive(teams.Count == 0);
		foreach (var team in teams)
		{
			UListItem item = teamsList.AddElement(false, team);
			item.ItemBehaviour.GetComponent<SearchTeamItemSubcontroller>().Init(team, settings);
		}
		teamsList.ForceAlign();
	}

	#endregion
}
