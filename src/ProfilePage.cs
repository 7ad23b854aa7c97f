/*
 * Fills the player's profile page from settings.Profile and the injected managers each time the
 * component is enabled, and sends its buttons on to other screens. OnEnable calls UpdateView,
 * which runs one updater per section of the page. Each updater shows or hides its own roots before
 * it fills in text and images. The avatar texture and the fetched team are cached in fields, so
 * once those asynchronous loads succeed, later refreshes skip them. Google Play achievements can
 * be activated automatically on enable, and when the app resumes from a pause the achievements row
 * is checked again after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

public class ProfilePage : MonoBehaviour {
    /// <summary>
    /// One inspector-configured group of widgets for a single car class level.
    /// UpdateViewBestRatings looks that level up in the profile's best ratings, then fills the
    /// widgets and sets their opacity.
    /// </summary>
    [Serializable]
    private class BestRatingView {
        /// <summary>
        /// Key used to look this view's rating up in profile.BestRatings.
        /// </summary>
        [SerializeField] public CarClassLevel carClassLevel;
        /// <summary>
        /// These images share one opacity: full when a best rating exists for the level, half when
        /// it does not.
        /// </summary>
        [SerializeField] public Image[] carClassLevelImages;
        [SerializeField] public Image rankImage;
        [SerializeField] public Text rankText;
    }

    [Inject] private Settings settings;
    [Inject] private UIManager uiManager;
    [Inject] private VipManager vipManager;
    [Inject] private AvatarLoader avatarLoader;
    [Inject] private TeamsManager teamsManager;
    [Inject] private SpriteManager spriteManager;
    [Inject] private UIAssetManager uiAssetManager;
    [Inject] private GameCenterManager gameCenterManager;
    [Inject] private GooglePlusLoginHelper googlePlusLogin;
    [Inject] private AchievementsManager achievementsManager;
    [Inject] private ShortProfileManager shortProfileManager;

    [SerializeField] private Text nameText;
    [SerializeField] private Image hiddenProfileIcon;
    [SerializeField] private RawImage avatarRawImage;

    [SerializeField] private GameObject vipRoot;
    [SerializeField] private Text vipLevelText;
    [SerializeField] private Text vipPointsText;
    [SerializeField] private Image vipPointsImage;
    [SerializeField] private Planimator vipStatusPlanimator;

    [SerializeField] private GameObject teamOrClanRoot;
    [SerializeField] private Text teamOrClanNameText;
    [SerializeField] private Button teamOrClanButton;
    [SerializeField] private GameObject teamOrClanTapIconRoot;
    [SerializeField] private GameObject teamLogoRoot;
    [SerializeField] private TeamLogoController teamLogoController;
    [SerializeField] private Image teamRankImage;
    [SerializeField] private GameObject clanLogoRoot;
    [SerializeField] private Image clanLogoImage;

    [SerializeField] private GameObject nonTeamOrClanRoot;

    [SerializeField] private Text carLikesText;
    [SerializeField] private Text racesWonText;
    [SerializeField] private Text carsCountText;
    [SerializeField] private Text registrationDateText;

    [SerializeField] private GameObject googleAchievementsRoot;
    [SerializeField] private GameObject googleAchievementsSyncIconRoot;
    [SerializeField] private GameObject googleAchievementsActivateIconRoot;
    [SerializeField] private GameObject gameCenterAchievementsRoot;

    [SerializeField] private BestRatingView[] bestRatingViews;

    /// <summary>
    /// Set once the avatar loader's callback fires. While it is still null, every UpdateView starts
    /// another load.
    /// </summary>
    private Texture2D avatarTexture;
    /// <summary>
    /// Team fetched through teamsManager.GetTeam. It stays null until a team with a logo arrives.
    /// While it is null, the team logo is hidden and each refresh requests the team again.
    /// </summary>
    [NonSerialized] private Team team;

    /// <summary>
    /// Opens the short profile screen for the player's own profile id.
    /// </summary>
    public void OnShortProfilePressed() {
        shortProfileManager.ShowProfileScreen(settings.Profile.Id);
    }

    public void OnVipPressed() {
        vipManager.ShowVipScreen();
    }

    /// <summary>
    /// Team members open the info screen for their own team. Everyone else opens clan race
    /// standings.
    /// </summary>
    public void OnTeamOrClanPressed() {
        if (settings.Profile.IsInTeam) {
            uiManager.Open<TeamInfoController>().Init(settings.Profile.TeamId);
        } else {
            uiManager.Open<ClanRaceStandingsController>();
        }
    }

    /// <summary>
    /// If the player is already signed in, the Google achievements UI opens. Otherwise activation
    /// starts, and the achievements row refreshes once activation calls back.
    /// </summary>
    public void OnGoogleAchievementsPressed() {
        if (achievementsManager.Authenticated) {
            ShowGoogleAchievements();
        } else {
            ActivateGoogleAchievements();
        }
    }

    /// <summary>
    /// Without Game Center sign-in, this authenticates first and loads platform achievements into
    /// the cache before showing the UI. If sign-in fails, nothing is shown.
    /// </summary>
    public void OnGameCenterAchievementsPressed() {
        if (gameCenterManager.IsAuthenticated) {
            achievementsManager.ShowAchievementsUi();
        } else {
            gameCenterManager.AuthenticateAndConnect(success => {
                if (success) {
                    achievementsManager.LoadPlatformAndCache(() => {
                        achievementsManager.ShowAchievementsUi();
                    });
                }
            });
        }
    }

    /// <summary>
    /// Injection runs here so the managers are in place before OnEnable calls UpdateView. Unity
    /// calls Awake before the first OnEnable.
    /// </summary>
    void Awake() {
        DependencyInjector.Inject(this);

        avatarTexture = null;
        team = null;
    }

    /// <summary>
    /// The whole page is rebuilt every time it becomes enabled. With autoconnect on, Google
    /// activation is also attempted each time.
    /// </summary>
    void OnEnable() {
        UpdateView();
        if (Options.IsGooglePlayGameServiceAutoconnect) {
            ActivateGoogleAchievements();
        }
    }

    /// <summary>
    /// Runs only when the app resumes (pause is false) and this component is enabled.
    /// </summary>
    void OnApplicationPause(bool pause) {
        if (!pause && enabled) {
            CheckGoogleAchievementsLogOut();
        }
    }

    /// <summary>
    /// Locks UI input until activation reports back, then unlocks it and refreshes the achievements
    /// row. achievementsManager is treated as GoogleAchievements to reach Activate.
    /// </summary>
    private void ActivateGoogleAchievements() {
        var inputLock = uiManager.LockInput();

        var gpAchievements = achievementsManager as GoogleAchievements;
        gpAchievements.Activate(() => {
            inputLock.Unlock();
            UpdateViewAchievements();
        });
    }

    private void ShowGoogleAchievements() {
        var gpAchievements = achievementsManager as GoogleAchievements;
        gpAchievements.ShowAchievementsUi();
    }

    private void CheckGoogleAchievementsLogOut() {
        StartCoroutine(OnAchievementsLogout());
    }

    /// <summary>
    /// Waits one second, then refreshes the achievements row. If autoconnect was on but the player
    /// is no longer signed in, autoconnect is switched off, because the value assigned in that
    /// branch is false. After that, OnEnable stops activating automatically.
    /// </summary>
    private IEnumerator OnAchievementsLogout() {
        yield return new WaitForSeconds(1f);
        UpdateViewAchievements();
        if (Options.IsGooglePlayGameServiceAutoconnect && !achievementsManager.Authenticated) {
            Options.IsGooglePlayGameServiceAutoconnect = achievementsManager.Authenticated;
        }
    }

    /// <summary>
    /// Every section reads the same profile snapshot. The sections do not depend on one another.
    /// </summary>
    private void UpdateView() {
        var profile = settings.Profile;
        UpdateViewNameAndAvatar(profile);
        UpdateViewVip();
        UpdateViewTeamOrClan(profile);
        UpdateViewStats(profile);
        UpdateViewAchievements();
        UpdateViewBestRatings(profile);
    }

    private void UpdateViewNameAndAvatar(Profile profile) {
        nameText.text = profile.Username;
        hiddenProfileIcon.gameObject.SetActive(profile.IsHidden);

        // A load starts only when no texture is cached yet.
        if (avatarTexture == null) {
            avatarLoader.LoadAsync(profile, texture => {
                avatarTexture = texture;
                avatarLoader.Apply(avatarRawImage, avatarTexture);
            });
        }
    }

    /// <summary>
    /// When the VIP config is inactive, the whole VIP block is hidden and nothing else is updated.
    /// </summary>
    private void UpdateViewVip() {
        vipRoot.SetActive(vipManager.IsVipConfigActive());
        if (!vipRoot.activeSelf) {
            return;
        }

        var vipLevel = vipManager.CurrentVipLevel;
        vipLevelText.text = vipLevel.ToString();

        var vipPoints = vipManager.CurrentVipPoints;
        var nextVipLevelPoints = 0;
        // Below the top configured level, the next level's threshold is the target. Example: 150
        // points with the next level at 200 shows "150 / 200" and fills the bar to 0.75. At the
        // top level, or when the next config is missing, the target stays 0, so only the point
        // count shows and the bar is full.
        if (vipLevel < vipManager.VipConfigLevelsCount) {
            var nextVipLevelConfig = vipManager.GetVipLevelConfig(vipLevel + 1);
            if (nextVipLevelConfig != null) {
                nextVipLevelPoints = nextVipLevelConfig.VipPoints;
            }
        }
        vipPointsText.text = nextVipLevelPoints > 0 ? string.Format("{0} / {1}", vipPoints, nextVipLevelPoints) : vipPoints.ToString();
        vipPointsImage.fillAmount = nextVipLevelPoints > 0 ? Mathf.Clamp01(vipPoints * 1f / nextVipLevelPoints) : 1f;

        // "VipActive" plays only when the VIP level is above zero and VIP status is active.
        vipStatusPlanimator.Play(vipLevel > 0 && vipManager.IsVipStatusActive() ? "VipActive" : "VipNotActive");
    }

    /// <summary>
    /// Exactly one of teamOrClanRoot and nonTeamOrClanRoot is active. Team membership is checked
    /// before clan membership, so a player in both is shown as a team member.
    /// </summary>
    private void UpdateViewTeamOrClan(Profile profile) {
        teamOrClanRoot.SetActive(profile.IsInTeam || profile.IsClanMember);
        nonTeamOrClanRoot.SetActive(!teamOrClanRoot.activeSelf);

        if (nonTeamOrClanRoot.activeSelf) {
            return;
        }

        if (profile.IsInTeam) {
            clanLogoRoot.SetActive(false);
            teamOrClanNameText.text = profile.Session.TeamName;
            teamOrClanButton.interactable = true;
            teamOrClanTapIconRoot.SetActive(teamOrClanButton.interactable);

            // A cached team shows its logo straight away. Otherwise the name shows the session's
            // team name until the fetched team replaces it with team.Name.
            teamLogoRoot.SetActive(team != null);
            if (!teamLogoRoot.activeSelf) {
                teamsManager.GetTeam(profile.TeamId, team => {
                    // A missing team or logo leaves the logo hidden and caches nothing, so the
                    // next refresh asks again.
                    if (team == null || team.Logo == null) {
                        return;
                    }

                    // The callback parameter shadows the field, so this.team is needed to cache
                    // it.
                    this.team = team;

                    teamLogoRoot.SetActive(true);
                    teamLogoController.Init(team.Logo);

                    // The rating counts as 0 when the Thrift isset flag says it was not set.
                    var teamRank = TeamRankData.GetTeamRank(team.__isset.rating ? team.Rating : 0, settings);
                    teamRankImage.sprite = uiAssetManager.LoadSpriteFromAtlas(teamRank.SpriteIcon);
                    teamOrClanNameText.text = team.Name;
                });
            }
        } else {
            teamLogoRoot.SetActive(false);

            // The placeholders are club label, dots label and localized clan name. Right-to-left
            // languages reverse them, so the clan name comes first.
            string clanFormatter = "{0}{1} {2}";
            if (Options.Language.IsRightToLeft()) {
                clanFormatter = "{2} {1}{0}";
            }
            
            teamOrClanNameText.text = String.Format(clanFormatter, "labelClub".Localize(), "labelDots".Localize(), ("clan" + profile.Clan).Localize());
            
            // Tapping is allowed only when clans are unlocked, a current car exists and that car
            // has a clan tournament event. CurrentCar is checked for null before FindEventByType
            // is called on it.
            teamOrClanButton.interactable = profile.Locks.IsUnlocked(UnlockableContent.CLANS)
                && profile.PlayerCars.CurrentCar != null
                && profile.PlayerCars.CurrentCar.FindEventByType(EventType.CLAN_TOURNAMENT) != null;
            teamOrClanTapIconRoot.SetActive(teamOrClanButton.interactable);

            clanLogoRoot.SetActive(true);
            clanLogoImage.sprite = spriteManager.GetClanLogo(profile.Clan);
        }
    }

    private void UpdateViewStats(Profile profile) {
        carLikesText.text = profile.PlayerCarLikesTotal.ToString();
        // Won races are summed over every entry in CarWinRatio. A null map shows "0".
        racesWonText.text = profile.CarWinRatio == null ? "0" : profile.CarWinRatio.Select(cwr => cwr.Value.WonRaces).Sum().ToString();
        carsCountText.text = profile.PlayerCars.Count.ToString();
        // TimeCreated is read as a Unix timestamp and shown as day/month/year.
        registrationDateText.text = profile.TimeCreated.FromUnixTimestamp().ToString("dd/MM/yyyy");
    }

    /// <summary>
    /// The Google row appears only where Google Play is available. Inside it, the sync icon shows
    /// when signed in and the activate icon otherwise, never both. The Game Center row is hidden
    /// here every time.
    /// </summary>
    private void UpdateViewAchievements() {
        googleAchievementsRoot.SetActive(googlePlusLogin.IsGooglePlayAvailable());
        if (googleAchievementsRoot.activeSelf) {
            googleAchievementsSyncIconRoot.SetActive(achievementsManager.Authenticated);
            googleAchievementsActivateIconRoot.SetActive(!googleAchievementsSyncIconRoot.activeSelf);
        }

        gameCenterAchievementsRoot.SetActive(false);
    }

    /// <summary>
    /// A view whose car class level has a rating shows that rating at full opacity. A missing
    /// level, or a null map, shows the initial rating at half opacity.
    /// </summary>
    private void UpdateViewBestRatings(Profile profile) {
        var bestRatings = profile.BestRatings;
        var initialLeagueLevelRating = LeagueLevelRating.Initial();

        foreach (var bestRatingView in bestRatingViews) {
            LeagueLevelRating leagueLevelRating;
            if (bestRatings != null && bestRatings.TryGetValue(bestRatingView.carClassLevel, out leagueLevelRating)) {
                foreach (var carClassLevelImage in bestRatingView.carClassLevelImages) {
                    SetImageAlpha(carClassLevelImage, 1f);
                }
                bestRatingView.rankImage.sprite = uiAssetManager.LoadSpriteFromAtlas(leagueLevelRating.IconName);
                SetImageAlpha(bestRatingView.rankImage, 1f);
                bestRatingView.rankText.text = leagueLevelRating.RankString;
                SetTextAlpha(bestRatingView.rankText, 1f);
            } else {
                foreach (var carClassLevelImage in bestRatingView.carClassLevelImages) {
                    SetImageAlpha(carClassLevelImage, 0.5f);
                }
                bestRatingView.rankImage.sprite = uiAssetManager.LoadSpriteFromAtlas(initialLeagueLevelRating.IconName);
                SetImageAlpha(bestRatingView.rankImage, 0.5f);
                bestRatingView.rankText.text = initialLeagueLevelRating.RankString;
                SetTextAlpha(bestRatingView.rankText, 0.5f);
            }
        }
    }

    /// <summary>
    /// Color is a struct, so it is copied, its alpha changed, and the copy assigned back.
    /// SetTextAlpha works the same way.
    /// </summary>
    private static void SetImageAlpha(Image image, float alpha) {
        var imageColor = image.color;
        imageColor.a = alpha;
        image.color = imageColor;
    }

    private static void SetTextAlpha(Text text, float alpha) {
        var textColor = text.color;
        textColor.a = alpha;
        text.color = textColor;
    }
}
