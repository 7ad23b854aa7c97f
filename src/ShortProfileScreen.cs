/*
 * Shows a short profile card for any player. Init stores the profile, team and top-panel type and
 * chooses a view mode: the user's own profile, a guest view, or the leader of the viewed player's
 * team. OnStart draws every section through UpdateView. The action buttons change server state and
 * then redraw all or part of the card. UpdateScreen clears the profile cache, fetches the profile
 * again and reruns Init and UpdateView, and it closes the screen if no profile comes back. Init
 * must run before OnStart, because every section reads shortProfile.
 */
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using System.Linq;
using System;

public class ShortProfileScreen : ScreenController
{
    [Inject]
    private UIAssetManager uiAssetManager;
    [Inject]
    private SpriteManager spriteManager;
    [Inject]
    private AvatarLoader avatarLoader;
    [Inject]
    private VipManager vipManager;
    [Inject]
    private CarAssetManager carAssetManager;
    [Inject]
    private TeamsManager teamsManager;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private ShortProfileManager shortProfileManager;
    [Inject]
    private PriceManager priceManager;

    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Image countryIconImage;
    [SerializeField]
    private RawImage avatarRawImage;
    [SerializeField]
    private GameObject vipAvatarFrameRoot;
    [SerializeField]
    private GameObject hiddenProfileIconRoot;

    [SerializeField]
    private GameObject teamOrClanNameRoot;
    [SerializeField]
    private Text teamOrClanNameText;

    [SerializeField]
    private GameObject teamLogoRoot;
    [SerializeField]
    private RawImage teamLogoRawImage;
    [SerializeField]
    private Text teamRankText;
    [SerializeField]
    private Image teamRankImage;
    [SerializeField]
    private TeamLogoController teamLogoController;

    [SerializeField]
    private GameObject clanLogoRoot;
    [SerializeField]
    private Image clanLogoImage;
    [SerializeField]
    private Text clanRankText;

    [SerializeField]
    private GameObject nonTeamOrClanRoot;

    [SerializeField]
    private Text racesWonText;
    [SerializeField]
    private Text carsCountText;
    [SerializeField]
    private Image bestRankIconImage;
    [SerializeField]
    private Image[] bestRankImages;
    [SerializeField]
    private Text bestRankPointsText;
    [SerializeField]
    private Image[] bestLicenseImages;
    [SerializeField]
    private GameObject vipLevelRoot;
    [SerializeField]
    private Text vipLevelText;

    [SerializeField]
    private Text carLikesText;
    [SerializeField]
    private Text registrationDateText;

    [SerializeField]
    private GameObject hideProfileButtonRoot;
    [SerializeField]
    private Text hideProfileButtonPriceText;
    [SerializeField]
    private GameObject unhideProfileButtonRoot;

    [SerializeField]
    private GameObject expelMemberFromTeamButtonRoot;
    [SerializeField]
    private GameObject promoteMemberToTeamLeaderButtonRoot;

    [SerializeField]
    private GameObject closeScreenButtonRoot;

    private long profileId;
    private ShortProfile shortProfile;
    private ShortTeam shortTeam;
    /// <summary>
    /// Set only in Init; it decides which action buttons UpdateViewButtons shows.
    /// </summary>
    private ViewMode viewMode;

    public void OnCloseScreenPressed()
    {
        CloseScreen();
    }

    public void OnHideOrUnhideProfilePressed()
    {
        // The flag is read once when the button is pressed. It picks both the price (unhide price
        // if hidden, hide price otherwise) and the negated value passed to SetProfileVisibility.
        bool isHidden = settings.Profile.IsHidden;
        Action confirmPayAction = new Action(() =>
        {
            var hideOrUnHidePrice = settings.GetPrice(isHidden ? network_commonConstants.UNHIDE_PROFILE_PRICE_ID : network_commonConstants.HIDE_PROFILE_PRICE_ID);
            Action onConfirmed = new Action(() =>
            {
                shortProfileManager.SetProfileVisibility(!isHidden, hideOrUnHidePrice, new Action(() =>
                {
                    UpdateViewHiddenProfileIcon();
                    UpdateViewButtons();
                }));
            });
            // Sequence: confirm dialog, then a funds check, then the server call. On success only
            // the hidden icon and the buttons are redrawn, not the whole view.
            priceManager.CheckFunds(hideOrUnHidePrice, onConfirmed);
        });
        uiManager.Alert.Confirm(isHidden ? "labelUnHideProfileTxt" : "labelHideProfileTxt", "labelIAgree", confirmPayAction, "buttonLabelCancel");
    }

    public void OnExpelMemberFromTeamPressed()
    {
        // After an expel, a ticker message is shown and the whole screen is refreshed through
        // UpdateScreen, which may close the screen.
        Action<Team> onSuccess = new Action<Team>(team =>
        {
            tickersManager.ShowLocalizedMessage("labelTeamMemberKicked".Localize(shortProfile.Username));
            UpdateScreen();
        });
        uiManager.Alert.Confirm("labelTeamExpelPopup".Localize(shortProfile.Username), "buttonLabelYes", new Action(() =>
        {
            // Reachable only in TeamLeader mode, where Init has already checked that shortTeam is
            // not null.
            teamsManager.ExpelMemberFromTeam(shortTeam.Id, profileId, onSuccess);
        }), "cancel");
    }

    public void OnPromoteMemberToTeamLeaderPressed()
    {
        Action<Team> onSuccess = new Action<Team>(team =>
        {
            // Same flow as expel, except the message goes through the teams ticker.
            tickersManager.ShowLocalizedTeamsMessage("labelTeamNewLeaderAssigned".Localize(shortProfile.Username));
            UpdateScreen();
        });
        uiManager.Alert.Confirm("labelTeamAssignNewLeader".Localize(shortProfile.Username), "buttonLabelYes", new Action(() =>
        {
            teamsManager.PromoteMemberToTeamLeader(shortTeam.Id, profileId, onSuccess);
        }), "cancel");
    }

    protected override void OnStart()
    {
        UpdateView();
    }

    public void Init(long profileId, TopPanel.TopPanelType topPanelType, ShortProfile shortProfile, ShortTeam shortTeam)
    {
        this.profileId = profileId;
        this.shortProfile = shortProfile;
        this.shortTeam = shortTeam;
        this.topPanelType = topPanelType;
        // The top panel is updated right after topPanelType is assigned, so it uses the new type.
        uiManager.TopPanel.UpdatePanel(this);
        var mySettings = settings.Profile;
        // The user's own id gives Profile mode, anything else gives Guest. A guest view becomes
        // TeamLeader only if the current user leads the team sent with this profile, so the user's
        // own profile never becomes TeamLeader.
        viewMode = profileId == mySettings.Id ? ViewMode.Profile : ViewMode.Guest;
        if (IsGuestViewMode() && mySettings.IsTeamLeader && shortTeam != null && shortTeam.Id == mySettings.TeamId)
        {
            viewMode = ViewMode.TeamLeader;
        }
    }

    #region Core rules
    private bool IsGuestViewMode()
    {
        return viewMode == ViewMode.Guest;
    }
    private bool IsProfileViewMode()
    {
        return viewMode == ViewMode.Profile;
    }
    private bool IsTeamLeaderViewMode()
    {
        return viewMode == ViewMode.TeamLeader;
    }
    #endregion

    private void UpdateScreen()
    {
        // The cache is cleared first, so the fetch after an expel or promotion does not return the
        // profile as it was before.
        shortProfileManager.ClearCache();
        shortProfileManager.GetShortProfile(profileId, (newShortProfile, newShortTeam) =>
        {
            if (newShortProfile != null)
            {
                // Rerunning Init works out the view mode again from the new team data, so the set
                // of visible buttons can change.
                Init(profileId, topPanelType, newShortProfile, newShortTeam);
                UpdateView();
            }
            else
            {
                CloseScreen();
            }
        });
    }

    private void UpdateView()
    {
        UpdateViewNameAndCountry();
        UpdateViewAvatar();
        UpdateViewHiddenProfileIcon();
        UpdateViewTeamOrClan();
        UpdateViewRacesWon();
        UpdateViewCars();
        UpdateViewBestRank();
        UpdateViewBestLicense();
        UpdateViewVipLevel();
        UpdateViewRegistrationDate();
        UpdateViewButtons();
    }

    private void UpdateViewNameAndCountry()
    {
        #region Name and country
        nameText.text = shortProfile.Username;
        // An unset country is passed as id 0.
        countryIconImage.sprite = spriteManager.GetCountryIcon(shortProfile.__isset.countryId ? shortProfile.CountryId : 0);
        #endregion
    }

    private void UpdateViewAvatar()
    {
        #region Avatar
        avatarLoader.LoadAsync(shortProfile, avatarLoader.Apply(avatarRawImage));
        // The VIP frame needs the VIP config to be active and the flag to be both set and true.
        vipAvatarFrameRoot.SetActive(vipManager.IsVipConfigActive() && shortProfile.__isset.vipAvatarFrameActive && shortProfile.VipAvatarFrameActive);
        #endregion
    }

    private void UpdateViewHiddenProfileIcon()
    {
        #region Hidden profile icon
        // Reads the current user's hidden flag from settings rather than from shortProfile; in
        // Profile mode these are the same player.
        hiddenProfileIconRoot.SetActive(IsProfileViewMode() && settings.Profile.IsHidden);
        #endregion
    }

    private void UpdateViewTeamOrClan()
    {
        // A team counts only with a team object and a position above NONE; a clan shows only when
        // no team counts. For example, a MEMBER who also has a clan gets the team logo, and the
        // clan logo is hidden.
        var teamIsSet = shortTeam != null && shortProfile.__isset.teamPosition && shortProfile.TeamPosition > TeamPosition.NONE;
        var clanIsSet = shortProfile.__isset.clan;
        var teamOrClanIsSet = teamIsSet || clanIsSet;
        teamOrClanNameRoot.SetActive(teamOrClanIsSet);
        #region Team logo
        teamLogoRoot.SetActive(teamIsSet);
        #endregion
        #region Clan logo
        clanLogoRoot.SetActive(!teamIsSet && clanIsSet);
        #endregion
        #region Non team or clan
        nonTeamOrClanRoot.SetActive(!teamOrClanIsSet);
        #endregion
        if (!teamOrClanIsSet)
        {
            return;
        }
        // activeSelf shows the SetActive calls above, so at most one of these branches runs, and
        // it fills the shared name text.
        if (teamLogoRoot.activeSelf)
        {
            #region Team logo
            teamOrClanNameText.text = shortTeam.Name;
            teamLogoController.Init(shortTeam.Logo);
            // A team without a rating is ranked as if its rating were 0.
            var teamRank = TeamRankData.GetTeamRank(shortTeam.__isset.rating ? shortTeam.Rating : 0, settings);
            teamRankImage.sprite = uiAssetManager.LoadSpriteFromAtlas(teamRank.SpriteIcon, "Main");
            teamRankText.text = teamRank.RankString;
            #endregion
        }
        if (clanLogoRoot.activeSelf)
        {
            #region Clan logo
            // The localization keys are built from the clan value, as "clan" + Clan and "Clan_" +
            // Clan + "_Rank_" + ClanRank.
            teamOrClanNameText.text = string.Format("{0}{1} {2}", "labelClub".Localize(), "labelDots".Localize(), ("clan" + shortProfile.Clan).Localize());
            clanLogoImage.sprite = spriteManager.GetClanLogo(shortProfile.Clan);
            clanRankText.text = string.Format("{0}{1} {2}", "labelRank".Localize(), "labelDots".Localize(), ("Clan_" + shortProfile.Clan + "_Rank_" + shortProfile.ClanRank).Localize());
            #endregion
        }
    }

    private void UpdateViewRacesWon()
    {
        #region Races won
        var raceWinRatiosByCars = shortProfile.PlayerCarWinRatios;
        // Totals are summed over every car, and a null map shows "0/0". For example, cars at 3/5
        // and 1/2 show "4/7".
        var totalRaces = raceWinRatiosByCars != null ? raceWinRatiosByCars.Select(x => x.Value.TotalRaces).Sum() : 0;
        var wonRaces = raceWinRatiosByCars != null ? raceWinRatiosByCars.Select(x => x.Value.WonRaces).Sum() : 0;
        racesWonText.text = string.Format("{0}/{1}", wonRaces, totalRaces);
        #endregion
    }

    private void UpdateViewCars()
    {
        #region Cars count
        carsCountText.text = shortProfile.__isset.activePlayerCarsCount ? shortProfile.ActivePlayerCarsCount.ToString() : "0";
        // Likes are summed over all cars; a null map gives 0.
        var carLikes = shortProfile.PlayerCarLikes != null ? shortProfile.PlayerCarLikes.Values.Sum() : 0;
        carLikesText.text = carLikes.ToString();
        #endregion
    }

    private void UpdateViewBestRank()
    {
        #region Best rank
        // An unset best level falls back to class D before it is turned into tier keys.
        var bestFinishedLicense = shortProfile.__isset.bestLevel ? shortProfile.BestLevel : CarClassLevel.D;
        var bestFinishedLicenseTiers = bestFinishedLicense.ToClassTierKeysList(false);
        UpdateViewCarClassTiers(bestFinishedLicenseTiers, bestRankImages);
        if (shortProfile.__isset.bestLeagueLevelRating)
        {
            bestRankIconImage.sprite = uiAssetManager.LoadSpriteFromAtlas(shortProfile.BestLeagueLevelRating.IconName, "Main");
            bestRankPointsText.text = shortProfile.BestLeagueLevelRating.RankString;
        }
        else
        {
            // Without a league rating, the icon of the initial rating and "0" points are shown.
            bestRankIconImage.sprite = uiAssetManager.LoadSpriteFromAtlas(LeagueLevelRating.Initial().IconName, "Main");
            bestRankPointsText.text = "0";
        }
        #endregion
    }

    private void UpdateViewBestLicense()
    {
        #region Best license
        // The License value is cast to CarClassLevel by its underlying number, and LICENSE_1 is
        // used when no license is set.
        var bestClassLevel = (CarClassLevel)(shortProfile.__isset.license ? shortProfile.License : License.LICENSE_1);
        var bestClassTier = bestClassLevel.ToClassTierKeysList(false);
        UpdateViewCarClassTiers(bestClassTier, bestLicenseImages);
        #endregion
    }

    private void UpdateViewVipLevel()
    {
        #region Vip level
        // activeSelf follows the line above, so the level text is written only while the VIP
        // config is active.
        vipLevelRoot.SetActive(vipManager.IsVipConfigActive());
        if (vipLevelRoot.activeSelf)
        {
            vipLevelText.text = shortProfile.__isset.vipLevel ? shortProfile.VipLevel.ToString() : "0";
        }
        #endregion
    }

    private void UpdateViewRegistrationDate()
    {
        #region Registration date
        // TimeCreated is read as a Unix timestamp and shown as day/month/year.
        registrationDateText.text = DateUtils.FromUnixTimestamp(shortProfile.TimeCreated).ToString("dd/MM/yyyy");
        #endregion
    }

    /// <summary>
    /// Shows tier logos in order on the first images and hides the rest; the tier list must not be
    /// longer than the image array. For example, 2 tiers and 4 images show images 0–1 and hide 2–3.
    /// </summary>
    private void UpdateViewCarClassTiers(List<CarClassTier> carClassTiers, Image[] images)
    {
        var index = 0;
        foreach (var tier in carClassTiers)
        {
            var image = images[index];
            index++;
            image.gameObject.SetActive(true);
            image.sprite = carAssetManager.GetClassTierLogo(tier);
        }
        for (; index < images.Length; index++)
        {
            images[index].gameObject.SetActive(false);
        }
    }

    private void UpdateViewButtons()
    {
        // The hide price is looked up only when the hide button is visible.
        hideProfileButtonRoot.SetActive(IsProfileViewMode() && !settings.Profile.IsHidden);
        if (hideProfileButtonRoot.activeSelf)
        {
            hideProfileButtonPriceText.ShowSingleCurrency(settings.GetPrice(network_commonConstants.HIDE_PROFILE_PRICE_ID), null);
        }
        unhideProfileButtonRoot.SetActive(IsProfileViewMode() && settings.Profile.IsHidden);
        expelMemberFromTeamButtonRoot.SetActive(IsTeamLeaderViewMode());
        promoteMemberToTeamLeaderButtonRoot.SetActive(IsTeamLeaderViewMode());
        // The close button is always shown, in every view mode.
        closeScreenButtonRoot.SetActive(true);
    }

    /// <summary>
    /// Guest is any other player's profile, Profile is the user's own, and TeamLeader is a member
    /// of a team the current user leads.
    /// </summary>
    private enum ViewMode
    {
        Guest,
        Profile,
        TeamLeader
    }
}
