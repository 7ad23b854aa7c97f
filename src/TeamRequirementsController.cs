/*
 * Edits a team's restrictions on a clone, so nothing reaches the given team until save. Saving
 * copies the clone back onto it with CopyTo and closes the screen. Closing any other way discards
 * the edits.
 */
using UnityEngine;
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class TeamRequirementsController : NguiScreenController
{
  [NonSerialized] private Team team;
  [NonSerialized] private Team teamRestrictions;

  public void Init(Team team)
  {
    this.team = team;
    teamRestrictions = team.Clone();

    TeamRestrictionsSubcontroller teamRestrictionsSubcontroller =
      gameObject.GetComponentInChildren<TeamRestrictionsSubcontroller>();
    teamRestrictionsSubcontroller.Init(teamRestrictions, false);
  }

  public void OnSaveTeamRestrictionsPressed()
  {
    teamRestrictions.CopyTo(team);
    CloseScreen();
  }
}
