/*
 * Runs the team creation screen. OnAwake builds a default team, takes its member restrictions from
 * the player's current car when there is one, and loads the logo choices; RefreshView then shows
 * these values. The player can step through logos, open the restriction editor, which redraws this
 * screen when it hides, and press create. Create validates the trimmed name and description and
 * sends everything, with the chosen logo, to TeamsManager. On success a ticker is shown and the
 * screen closes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class TeamCreateController : NguiScreenController
{
	#region SERIALIZE FIELDS

	[SerializeField]
	private UIInput teamNameInput;
	[SerializeField]
	private UIInput teamDescriptionInput;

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
	private UILabel teamMembersCountLabel;

	[SerializeField]
	private UITexture teamLogoTexture;
	[SerializeField]
	private NoBindingButton prevTeamLogoButton;
	[SerializeField]
	private NoBindingButton nextTeamLogoButton;

	#endregion

	#region INJECT

	[Inject]
	private TeamsManager teamsManager;

	[Inject]
	private TeamLogoLibrary teamLogoLib;

	[Inject]
	private TickersManager tickersManager;

	#endregion

	#region FIELDS

	[NonSerialized]
	private EVTELIX.Network.Thrift.Model.Team team;

	/// <summary>
	/// Index into teamLogoTextures, kept between 0 and Count - 1 by the logo buttons. The list must
	/// hold at least one logo, because the view reads the entry at this index.
	/// </summary>
	private int teamLogoIndex;
	private List<TeamLogoTextureInfo> teamLogoTextures;

	#endregion

	#region PROTECTED UI FUNCTIONS

	protected override void OnAwake()
	{
		this.team = new EVTELIX.Network.Thrift.Model.Team()
		{
			Name = String.Empty,
			Description = String.Empty,
			Type = TeamType.OPEN,
			Style = TeamStyle.FUN,
			MemberRestriction = new TeamMemberRestriction()
			{
				MinLevel = CarClassLevel.D,
				MinCarPotentialRank = 0
			}
		};

		LeagueLevelRating leagueLevelRating = LeagueLevelRating.Initial();
		this.team.MemberRestriction.MinPlayerLeague = leagueLevelRating.PlayerLeague;
		this.team.MemberRestriction.MinPlayerLeagueLevel = leagueLevelRating.PlayerLeagueLevel;

		var profile = this.settings.Profile;

		// apply profile current car values to the default restrictions
		if (profile.PlayerCars != null && profile.PlayerCars.CurrentCar != null)
		{
			var currentCar = profile.PlayerCars.CurrentCar;
			// Potential rank is copied only when the car data has that field set; otherwise it
			// stays 0.
			if (currentCar.ThriftPlayerCar.__isset.potentialRank)
			{
				this.team.MemberRestriction.MinCarPotentialRank = currentCar.CarRank;
			}

			// The league rating for the current car replaces the initial rating set above.
			leagueLevelRating = profile.GetRating(currentCar);
			this.team.MemberRestriction.MinPlayerLeague = leagueLevelRating.PlayerLeague;
			this.team.MemberRestriction.MinPlayerLeagueLevel = leagueLevelRating.PlayerLeagueLevel;
		}

		this.teamLogoIndex = 0;
		this.teamLogoTextures = teamLogoLib.LoadAll(this.settings);
	}

	protected override void OnStart()
	{
		RefreshView();
	}
	
	public override void OnBackPressed()
	{
		// Back goes through CloseScreen and opens SearchTeamController from its callback.
		CloseScreen(delegate ()
		{
			uiManager.Open<SearchTeamController>(null);
		});
	}
	
	#endregion

	#region PUBLIC UI FUNCTIOMS

	public void OnPrevTeamLogoPressed()
	{
		if (this.teamLogoIndex > 0)
		{
			--this.teamLogoIndex;
		}

		RefreshViewTeamLogo();
	}

	public void OnNextTeamLogoPressed()
	{
		// Example: with 3 logos and index 2, index 3 is out of range, so the index stays 2 and the
		// redraw leaves the next button disabled.
		int index = this.teamLogoIndex + 1;
		if (index < this.teamLogoTextures.Count)
		{
			this.teamLogoIndex = index;
		}

		RefreshViewTeamLogo();
	}
	
	public void OnEditTeamRestrictionsPressed()
	{
		var teamRequirementsController = uiManager.Open<TeamRequirementsController>();
		teamRequirementsController.Init(this.team);
		// RefreshView runs when the restrictions screen hides, so edited restrictions appear here.
		teamRequirementsController.OnHidden += RefreshView;
	}
	
	public void OnCreateTeamPressed()
	{
		string teamName = GetTeamName();
		// The name must be 3 to 30 characters after trimming. For example, "  ab " becomes "ab",
		// length 2, and is rejected.
		if (string.IsNullOrEmpty(teamName) || teamName.Length < 3 || teamName.Length > 30)
		{
			tickersManager.ShowMessage("labelTeamCreateLimit");
			return;
		}

		// The pattern check comes after the length check and shows an alert rather than a ticker.
		if (!Regex.IsMatch(teamName, network_commonConstants.PATTERN_PLAYER_NAME, RegexOptions.Singleline))
		{
			this.uiManager.Alert.Message("labelLoginInvalidCharacters", "buttonLabelOk", true);
			return;
		}

		string teamDescription = GetTeamDescription();
		// The description must be 3 to 200 characters after trimming.
		if (string.IsNullOrEmpty(teamDescription) || teamDescription.Length < 3 || teamDescription.Length > 200)
		{
			tickersManager.ShowMessage("labelTeamDescrLimit");
			return;
		}

		CreateTeam(teamName, teamDescription);
	}
	
	#endregion

	#region PRIVATE FUNCTIONS

	private void CreateTeam(string teamName, string teamDescription)
	{
		this.team.Name = teamName;
		this.team.Description = teamDescription;

		// Name and description are written into the draft first. Type, style and restrictions come
		// from the draft as edited, and the logo comes from the current index.
		this.teamsManager.CreateTeam(this.settings.Profile, this.team.Name, this.team.Description, this.team.Type, this.team.Style, this.team.MemberRestriction, this.teamLogoTextures[this.teamLogoIndex].ToTeamLogo(), OnCreateTeamSuccess);
	}

	#endregion

	#region CALLBACK FUNCTIONS

	private void OnCreateTeamSuccess(EVTELIX.Network.Thrift.Model.Team team)
	{
		this.team = team;

		tickersManager.ShowTeamsMessage("labelTeamCreated");

		CloseScreen();
	}

	#endregion

	#region UTILITY FUNCTIONS

	private string GetTeamName()
	{
		return this.teamNameInput.value.Trim();
	}

	private string GetTeamDescription()
	{
		return this.teamDescriptionInput.value.Trim();
	}

	#endregion

	#region VIEW FUNCTIONS

	private void RefreshView()
	{
		this.teamTypeLabel.text = this.team.Type.Localize();
		this.teamStyleLabel.text = this.team.Style.Localize();

		this.teamCarClassLevelApplier.Apply(this.team.MemberRestriction.MinLevel);

		this.teamUserRankSprite.spriteName = EVTELIX.Network.Thrift.Model.Team.GetUserRankIconName(this.team);

		this.teamCarPointsLabel.text = this.team.MemberRestriction.MinCarPotentialRank.ToString();
		
		// The member limit shown is for level ONE of the first league, or of the second once the
		// player has unlocked a car class of tier 1 (RACE) or higher.
		var teamLeague = this.settings.Profile.HighestUnlockedCarClass == null ||
			this.settings.Profile.HighestUnlockedCarClass.Tier < Tier.RACE
			? TeamLeague.BRONZE
			: TeamLeague.SILVER;
		
		this.teamMembersCountLabel.text = this.settings.Config.GetTeamMaxMembers(teamLeague, TeamLeagueLevel.ONE).ToString();

		RefreshViewTeamLogo();
	}

	private void RefreshViewTeamLogo()
	{
		this.teamLogoTexture.mainTexture = this.teamLogoTextures[this.teamLogoIndex].image;
		this.prevTeamLogoButton.SetEnabled(this.teamLogoIndex > 0);
		this.nextTeamLogoButton.SetEnabled(this.teamLogoIndex + 1 < this.teamLogoTextures.Count);
	}

	#endregion
}
