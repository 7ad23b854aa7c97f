/*
 * A screen showing a team's settings, drawn from a clone named teamSettings rather than from the
 * team itself. The restrictions screen edits that same clone, and OnShow redraws when this screen
 * is shown again, so those edits appear. Saving first copies in the typed description. If the
 * clone then equals the original team, the screen just closes. Otherwise the settings are sent to
 * TeamsManager: success stores the returned team and closes, and failure only logs while the
 * screen stays open.
 */
using UnityEngine;
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class TeamSettingsController : NguiScreenController
{
  [SerializeField] private UILabel teamNameLabel;
  [SerializeField] private UIInput teamDescriptionInput;
  [SerializeField] private UILabel teamDescriptionLabel;
  [SerializeField] private UILabel teamTypeLabel;
  [SerializeField] private UILabel teamStyleLabel;
  [SerializeField] private CarClassLevelApplier teamCarClassLevelApplier;
  [SerializeField] private UISprite teamUserRankSprite;
  [SerializeField] private UILabel teamCarPointsLabel;
  [SerializeField] private UILabel teamMaxMembersCountLabel;
  [SerializeField] private TeamLogoApplier teamLogoApplier;

  [Inject] private TeamsManager teamsManager;

  [NonSerialized] private Team team;
  [NonSerialized] private Team teamSettings;
  /// <summary>
  /// Derived once from the rating at Init; its MaxMembers fills the member limit label.
  /// </summary>
  private TeamRankData teamRank;

  public void Init(Team team)
  {
    this.team = team;
    teamSettings = team.Clone();
    teamRank = TeamRankData.GetTeamRank(team.Rating, settings);

    RefreshView();
  }

  protected override void OnShow()
  {
    RefreshView();
  }

  //team settings
  public void OnEditTeamRestrictionsPressed()
  {
    TeamRequirementsController teamRequirementsController =
      uiManager.Open<TeamRequirementsController>();
    // Passes the clone, so the restrictions screen's save writes into teamSettings and not into
    // team.
    teamRequirementsController.Init(teamSettings);
  }

  public void OnSaveTeamSettingsPressed()
  {
    string newTeamDescription = GetTeamDescription();
    if (!teamSettings.Description.Equals(newTeamDescription))
    {
      teamSettings.Description = newTeamDescription;
    }
    // When Equals reports no change, the screen closes without any server request.
    if (teamSettings.Equals(team))
    {
      CloseScreen();
      return;
    }
    SaveTeamSettings();
  }

  private void SaveTeamSettings()
  {
    // Sends description, type, style and member restriction, but not name or logo.
    teamsManager.TeamSaveSettings(settings.Profile, 
      teamSettings.Description, teamSettings.Type, teamSettings.Style, teamSettings.MemberRestriction,
      OnSaveTeamSettingsSuccess, OnSaveTeamSettingsFailure);
  }

  private void OnSaveTeamSettingsSuccess(Team team)
  {
    this.team = team;
    CloseScreen();
  }

  private void OnSaveTeamSettingsFailure(Exception exception)
  {
    Log.Exception(exception);
  }

  private string GetTeamDescription()
  {
    return teamDescriptionInput.value;
  }

  private void RefreshView()
  {
    teamLogoApplier.Apply(teamSettings.Logo);
    teamNameLabel.text = teamSettings.Name;
    teamDescriptionInput.value = teamSettings.Description;
    teamDescriptionLabel.text = teamSettings.Description;
    teamTypeLabel.text = teamSettings.Type.Localize();
    teamStyleLabel.text = teamSettings.Style.Localize();
    teamCarClassLevelApplier.Apply(teamSettings.MemberRestriction.MinLevel);
    teamUserRankSprite.spriteName = Team.GetUserRankIconName(teamSettings);
    teamCarPointsLabel.text = teamSettings.MemberRestriction.MinCarPotentialRank.ToString();
    teamMaxMembersCountLabel.text = teamRank.MaxMembers.ToString();
  }
}
