/*
 * A screen listing a team's pending join requests. Accepting or rejecting one sends the action
 * through TeamsManager. On success the returned team replaces the shown one: the screen closes
 * when no requests remain, and otherwise it redraws and updates the lobby tile mark. On failure,
 * only a lost-synchronization error is handled, by fetching the team again and redrawing it. Init
 * has to set the team before OnStart, because every refresh reads it.
 */
using UnityEngine;
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class TeamRequestsController : NguiScreenController
{
  [SerializeField] private GameObject joinTeamRequestsCountRoot;
  [SerializeField] private UniversalList joinTeamRequestsList;

  [Inject] private TeamsManager teamsManager;
  [Inject] private ShortProfileManager shortProfileManager;

  [NonSerialized] private Team team;

  public void Init(Team team)
  {
    this.team = team;
  }

  protected override void OnStart()
  {
    RefreshView();
    // The click handler is attached after the first fill; each item's CustomData holds its
    // petition for the profile lookup below.
    joinTeamRequestsList.OnItemClick += OnJoinTeamRequestsListItemPressed;
  }

  public void OnAcceptJoinTeamRequestPressed(TeamJoinPetition joinTeamRequest)
  {
    JoinTeamRequest(joinTeamRequest, true);
  }

  public void OnRejectJoinTeamRequestPressed(TeamJoinPetition joinTeamRequest)
  {
    JoinTeamRequest(joinTeamRequest, false);
  }

  private void OnJoinTeamRequestsListItemPressed(UListItem item)
  {
    TeamJoinPetition joinTeamRequest = (TeamJoinPetition)item.CustomData;

    shortProfileManager.ShowProfileScreen(joinTeamRequest.UserId, null);
  }

  private void JoinTeamRequest(TeamJoinPetition joinTeamRequest, bool accepted)
  {
    teamsManager.TeamJoinRequestAction(accepted, settings.Profile, joinTeamRequest.UserId,
      OnJoinTeamRequestSuccess, OnJoinTeamRequestFailure);
  }

  private void OnJoinTeamRequestSuccess(Team team)
  {
    this.team = team;
    // A count of zero or less means nothing is left to review, so the screen closes without
    // redrawing.
    if (team.JoinPetitionsCount <= 0)
    {
      CloseScreen();
      return;
    }
    RefreshView();
    settings.Profile.UpdateLobbyTeamTileMark(team.JoinPetitionsCount);
  }

  private bool OnJoinTeamRequestFailure(Exception exception)
  {
    ClientServerException cse = exception as ClientServerException;
    // Any error other than SYNCHRONIZATION_LOST is reported back as unhandled with false.
    if (cse == null || cse.Error != ResponseError.SYNCHRONIZATION_LOST)
    {
      return false;
    }
    // The team is fetched again by its current Id. A null result closes the screen, and any other
    // result replaces the team and redraws. True is returned at once, before the fetch completes.
    teamsManager.GetTeam(this.team.Id,
      team =>
      {
        if (team == null)
        {
          CloseScreen();
          return;
        }
        this.team = team;
        RefreshView();
      });
    return true;
  }

  private void RefreshView()
  {
    RefreshViewJoinTeamRequestsCount();
    RefreshViewJoinTeamRequestsList();
  }

  private void RefreshViewJoinTeamRequestsCount()
  {
    bool isTeamJoinPetitionsAvailable = team.JoinPetitionsCount > 0;
    // The root is shown only when the team has no requests, and hidden while any are pending.
    joinTeamRequestsCountRoot.SetActive(!isTeamJoinPetitionsAvailable);
  }

  private void RefreshViewJoinTeamRequestsList()
  {
    joinTeamRequestsList.Clear();
    // Reads JoinPetitionsCount entries from JoinPetitions by index, so the list has to hold at
    // least that many items.
    for (int i = 0; i < team.JoinPetitionsCount; i++)
    {
      TeamJoinPetition teamJoinRequest = team.JoinPetitions[i];
      UListItem item = joinTeamRequestsList.AddElement(false, teamJoinRequest);
      TeamJoinRequestsItemSubcontroller teamJoinRequestsItemSubcontroller =
        item.ItemBehaviour.GetComponent<TeamJoinRequestsItemSubcontroller>();
      teamJoinRequestsItemSubcontroller.Init(teamJoinRequest);
    }
    joinTeamRequestsList.ForceAlign();
  }
}
