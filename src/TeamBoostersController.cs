/*
 * Drives the team booster screen. It fills one list with every booster of the team, and each time
 * the selected booster changes it rebuilds a second list with that booster's default variants, or
 * shows a locked panel instead. The selected item of each list is kept in a field so its selection
 * mark, and for boosters its availability subscription, can be undone when the selection moves.
 * Pressing activate checks leadership, rating and bonus points against the selected variant and
 * then asks TeamsManager to activate it. On success the returned team replaces the stored one and
 * the screen closes.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TeamBoostersController : NguiScreenController
{
    #region SERIALIZE FIELDS

    [SerializeField]
    private UniversalList teamBoostersList;
    [SerializeField]
    private NoBindingButton activateTeamBoosterButton;
    [SerializeField]
    private UILabel activateTeamBoosterButtonPriceLabel;

    [SerializeField]
    private GameObject teamBoosterPointsRoot;
    [SerializeField]
    private UILabel teamBoosterPointsLabel;

    [SerializeField]
    private GameObject selectedTeamBoosterRoot;

    [SerializeField]
    private UISprite selectedTeamBoosterIconSprite;
    [SerializeField]
    private GameObject selectedTeamBoosterLockIconRoot;

    [SerializeField]
    private UILabel selectedTeamBoosterNameLabel;
    [SerializeField]
    private UILabel selectedTeamBoosterAvailabilityLabel;

    [SerializeField]
    private GameObject selectedTeamBoosterVariantsRoot;
    [SerializeField]
    private UILabel selectedTeamBoosterVariantsDescriptionLabel;
    [SerializeField]
    private UniversalList selectedTeamBoosterVariantsList;

    [SerializeField]
    private GameObject selectedTeamBoosterLockedRoot;
    [SerializeField]
    private UILabel selectedTeamBoosterLockedLabel;
    [SerializeField]
    private UISprite selectedTeamBoosterLockedMinRankIconSprite;

    #endregion

    #region INJECT

    [Inject]
    private TeamsManager teamsManager;
    [Inject]
    private TickersManager tickersManager;

    #endregion

    #region FIELDS

    /// <summary>
    /// The team whose boosters are listed; set by Init and replaced by the team returned after a
    /// successful activation.
    /// </summary>
    [NonSerialized]
    private EVTELIX.Network.Thrift.Model.Team team;
	
	/// <summary>
	/// Booster item currently marked as selected; it holds the AvailabilityTextChanged
	/// subscription, which must be removed before this reference moves to another item.
	/// </summary>
	private TeamBoostersItemSubcontroller selectedTeamBoostersItemSubcontroller;
	private TeamBoosterVariantsItemSubcontroller selectedTeamBoosterVariantsItemSubcontroller;

	#endregion

	#region PUBLIC FUNCTIONS

	/// <summary>
	/// Must run before OnStart, because RefreshView reads the team. Clearing both selections stops
	/// a reused screen from unmarking or unsubscribing items of an earlier list.
	/// </summary>
	public void Init(EVTELIX.Network.Thrift.Model.Team team)
    {
        this.team = team;
        
        this.selectedTeamBoostersItemSubcontroller = null;
        this.selectedTeamBoosterVariantsItemSubcontroller = null;
    }

    #endregion

    #region PROTECTED FUNCTIONS

    protected override void OnStart()
    {
        // Handlers are attached before RefreshView so they are in place when RefreshView selects
        // the first booster.
        this.teamBoostersList.OnSelectionChange += OnTeamBoostersListSelectedItemChanged;
        this.selectedTeamBoosterVariantsList.OnSelectionChange += OnSelectedTeamBoosterVariantsListSelectedItemChanged;

        RefreshView();
    }

    #endregion

    #region PUBLIC UI FUNCTIONS

    public void OnActivateTeamBoosterPressed()
    {
        // check that current user is team leader
        if (!team.CheckUserIsTeamLeader(settings.Profile))
        {
            tickersManager.ShowMessage("errorTeamBoostersActivationRestrictedForNonLeaders");
            return;
        }
        
        // The variant, not the booster, carries the required rating and price checked below, so a
        // variant has to be selected when this runs.
        TeamBonus selectedTeamBoosterVariant = GetSelectedTeamBoosterVariant();
        
        // check that team rating >= selected team booster variant required rating
        bool ratingMatch = team.Rating >= selectedTeamBoosterVariant.RequiredRating;
        
        // check that team points >= selected team booster variant bonus points price
        bool pointsMatch = team.BonusPoints >= selectedTeamBoosterVariant.BonusPointsPrice;
		
        // show error if booster requirements are not met and return
        if (!ratingMatch)
        {
            tickersManager.ShowMessage("errorTeamBoosterActivationLowRating");
	        return;
        }
        
        // Rating is reported before points, so a team short of both sees only the low rating
        // message.
        if (!pointsMatch)
        {
            tickersManager.ShowMessage("errorTeamBoosterActivationNotEnoughPoints");
	        return;
        }
        
        // activate selected booster
        ActivateTeamBooster(selectedTeamBoosterVariant);
    }

    #endregion

    #region PRIVATE FUNCTIONS
    
    private void ActivateTeamBooster(TeamBonus teamBooster)
    {
        // Only the variant Id is sent. The success callback closes the screen, and the failure
        // callback is empty, so nothing more happens here on failure.
        this.teamsManager.TeamActivateBooster(teamBooster.Id,
            OnActivateTeamBoosterSuccess,
            ex => { });
    }

    #endregion

    #region CALLBACK FUNCTIONS

    /// <summary>
    /// Unmarks the old booster item and drops its availability subscription before marking and
    /// subscribing the new one, so only the selected booster feeds the detail panel's availability
    /// label.
    /// </summary>
    private void OnTeamBoostersListSelectedItemChanged()
    {
        if (this.selectedTeamBoostersItemSubcontroller != null)
        {
            this.selectedTeamBoostersItemSubcontroller.AvailabilityTextChanged -= OnSelectedTeamBoosterAvailabilityTextChanged;
            this.selectedTeamBoostersItemSubcontroller.Selected = false;
            this.selectedTeamBoostersItemSubcontroller = null;
        }

        if (this.teamBoostersList.SelectedItem != null)
        {
            this.selectedTeamBoostersItemSubcontroller = this.teamBoostersList.SelectedItem.ItemBehaviour.GetComponent<TeamBoostersItemSubcontroller>();
            this.selectedTeamBoostersItemSubcontroller.Selected = true;
            this.selectedTeamBoostersItemSubcontroller.AvailabilityTextChanged += OnSelectedTeamBoosterAvailabilityTextChanged;
        }

        RefreshViewSelectedTeamBooster();
    }

    /// <summary>
    /// Same swap as for boosters, applied to the variant list; variant items raise no events, so
    /// only the selection mark moves.
    /// </summary>
    private void OnSelectedTeamBoosterVariantsListSelectedItemChanged()
    {
        if (this.selectedTeamBoosterVariantsItemSubcontroller != null)
        {
            this.selectedTeamBoosterVariantsItemSubcontroller.Selected = false;
            this.selectedTeamBoosterVariantsItemSubcontroller = null;
        }

        if (this.selectedTeamBoosterVariantsList.SelectedItem != null)
        {
            this.selectedTeamBoosterVariantsItemSubcontroller = this.selectedTeamBoosterVariantsList.SelectedItem.ItemBehaviour.GetComponent<TeamBoosterVariantsItemSubcontroller>();
            this.selectedTeamBoosterVariantsItemSubcontroller.Selected = true;
        }

        RefreshViewSelectedTeamBoosterVariant();
    }

    /// <summary>
    /// Receives the selected row's countdown text and keeps the detail panel's label in step with
    /// the list row.
    /// </summary>
    private void OnSelectedTeamBoosterAvailabilityTextChanged(string availabilityText)
    {
        this.selectedTeamBoosterAvailabilityLabel.text = availabilityText;
    }

    private void OnActivateTeamBoosterSuccess(EVTELIX.Network.Thrift.Model.Team team)
    {
        this.team = team;

        CloseScreen();
    }

    #endregion
    
    #region UTILITY FUNCTIONS

    private bool HasSelectedTeamBooster()
    {
        return this.selectedTeamBoostersItemSubcontroller != null;
    }

    /// <summary>
    /// Assumes HasSelectedTeamBooster returned true; it reads the tracked subcontroller directly.
    /// </summary>
    private TeamBonus GetSelectedTeamBooster()
    {
        return this.selectedTeamBoostersItemSubcontroller.Booster;
    }

    private bool HasSelectedTeamBoosterVariant()
    {
        return this.selectedTeamBoosterVariantsItemSubcontroller != null;
    }

    /// <summary>
    /// Assumes HasSelectedTeamBoosterVariant returned true; it reads the tracked subcontroller
    /// directly.
    /// </summary>
    private TeamBonus GetSelectedTeamBoosterVariant()
    {
        return this.selectedTeamBoosterVariantsItemSubcontroller.BoosterVariant;
    }

    #endregion

    #region VIEW FUNCTIONS

    private void RefreshView()
    {
        RefreshViewTeamBoosters();
    }

    /// <summary>
    /// Rebuilds the booster list from scratch. Each booster becomes an item whose subcontroller
    /// gets the booster and settings, and the first item is selected when the list is not empty.
    /// </summary>
    private void RefreshViewTeamBoosters()
    {
        teamBoostersList.Clear();

        var boosters = team.GetBoostersAllTypes(settings);

        for (int i = 0; i < boosters.Count; ++i)
        {
            TeamBonus booster = boosters[i];
            UListItem listItem = teamBoostersList.AddElement(true, booster);

            TeamBoostersItemSubcontroller ItemSubcontroller = listItem.ItemBehaviour.GetComponent<TeamBoostersItemSubcontroller>();
            ItemSubcontroller.Init(booster, settings);
        }

        teamBoostersList.ForceAlign();

        if (teamBoostersList.Count > 0)
        {
            teamBoostersList.SelectByIndex(0);
        }
    }

    /// <summary>
    /// Shows the detail panel for the selected booster, or hides the panel and stops when nothing
    /// is selected.
    /// </summary>
    private void RefreshViewSelectedTeamBooster()
    {
        selectedTeamBoosterRoot.SetActive(HasSelectedTeamBooster());

        if (!HasSelectedTeamBooster())
        {
            return;
        }
        
        TeamBonus teamBooster = GetSelectedTeamBooster();

        bool isLeader = team.CheckUserIsTeamLeader(settings.Profile);
        // Activation needs an inactive, unlocked booster and a leader. The error text is non-empty
        // only when the leader check alone blocks activation; an active or locked booster disables
        // the button with no text.
        bool canBeActivated = !teamBooster.Active && !teamBooster.Locked && isLeader;
        string errorText = canBeActivated ? string.Empty :
            !teamBooster.Active && !teamBooster.Locked && !isLeader ? LocalizationExtensions.Localize("errorTeamBoostersActivationRestrictedForNonLeaders") :
            string.Empty;

        activateTeamBoosterButton.SetEnabled(canBeActivated, errorText);
        // Booster-level price; RefreshViewSelectedTeamBoosterVariant overwrites it with the chosen
        // variant's price.
        activateTeamBoosterButtonPriceLabel.text = teamBooster.BonusPointsPrice.ToString();

        teamBoosterPointsRoot.SetActive(!teamBooster.Locked);

        if (!teamBooster.Locked)
        {
            teamBoosterPointsLabel.text = team.BonusPoints.ToString();
        }

        selectedTeamBoosterIconSprite.spriteName = teamBooster.Type.GetIconName();
        selectedTeamBoosterLockIconRoot.SetActive(teamBooster.Locked);

        selectedTeamBoosterNameLabel.text = teamBooster.Type.Localize().ToUpper();
        selectedTeamBoosterAvailabilityLabel.text = TeamBoostersItemSubcontroller.GetAvailabilityText(teamBooster, settings.CurrentServerTimestamp);

        // variants
        selectedTeamBoosterVariantsRoot.SetActive(!teamBooster.Locked);
        // The list is cleared even for a locked booster, so no variants from the previously
        // selected booster remain.
        selectedTeamBoosterVariantsList.Clear();

        if (!teamBooster.Locked)
        {
            // Cleared here because the description is filled again only when a variant is
            // selected.
            selectedTeamBoosterVariantsDescriptionLabel.text = string.Empty;

            var boosterVariants = TeamBonus.GetDefaultBoosterVariants(teamBooster.Type, settings);

            for (int i = 0; i < boosterVariants.Count; ++i)
            {
                TeamBonus boosterVariant = boosterVariants[i];
                UListItem listItem = selectedTeamBoosterVariantsList.AddElement(true, boosterVariant);
                
                TeamBoosterVariantsItemSubcontroller itemSubcontroller = listItem.ItemBehaviour.GetComponent<TeamBoosterVariantsItemSubcontroller>();
                itemSubcontroller.Init(boosterVariant);
            }

            selectedTeamBoosterVariantsList.ForceAlign();

            // With no variants there is nothing to buy, so the button is disabled.
            if (selectedTeamBoosterVariantsList.Count > 0)
            {
                selectedTeamBoosterVariantsList.SelectByIndex(0);
            }
            else
            {
                activateTeamBoosterButton.SetEnabled(false);
            }
        }

        // locked
        selectedTeamBoosterLockedRoot.SetActive(teamBooster.Locked);

        if (teamBooster.Locked)
        {
            // The locked text is the type description with its {1} placeholder replaced by a
            // percent sign. The icon shows the team rank that matches the booster's required
            // rating.
            selectedTeamBoosterLockedLabel.text = teamBooster.Type.GetDescription().Replace("{1}", "%");

            var teamRank = TeamRankData.GetTeamRank(teamBooster.RequiredRating, settings);
            selectedTeamBoosterLockedMinRankIconSprite.spriteName = teamRank.Icon;
        }
    }

    private void RefreshViewSelectedTeamBoosterVariant()
    {
        if (!HasSelectedTeamBoosterVariant())
        {
            this.selectedTeamBoosterVariantsDescriptionLabel.text = string.Empty;
            return;
        }
        
        TeamBonus teamBoosterVariant = GetSelectedTeamBoosterVariant();
        
        // Fills the {0} placeholder with a signed percentage. CREW_COOLDOWN gets a minus and every
        // other type a plus, so Percent 15 gives -15% for a cooldown and +15% otherwise.
        this.selectedTeamBoosterVariantsDescriptionLabel.text = teamBoosterVariant.Type.GetDescription().Replace(
            "{0}",
            string.Format("{0}{1}%",
                (teamBoosterVariant.Type == TeamBonusType.CREW_COOLDOWN) ? '-' : '+',
                teamBoosterVariant.Percent));
        
        this.activateTeamBoosterButtonPriceLabel.text = teamBoosterVariant.BonusPointsPrice.ToString();
    }
    
    #endregion
}
