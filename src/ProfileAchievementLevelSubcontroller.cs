/*
 * Draws one row of the achievement level track for a given AchievementLevel, comparing it with the
 * profile's current achievement level. The row is tinted as passed, current or future, and it
 * shows one reward kind: an award car, an unlock car, decals or premium funds. Only the current
 * level shows the progress line with points earned out of points needed. Init must be called
 * before the row is shown, because it also performs dependency injection.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ProfileAchievementLevelSubcontroller : MonoBehaviour
{
    [Inject]
    private Settings settings;
    
    [SerializeField] private UIWidget selfWidget;
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel descriptionLabel;
    [SerializeField] private GameObject premiumBonusGO;
    [SerializeField] private UILabel premiumBonusLabel;

    [SerializeField] private UIWidget iconBackgroundBorderWidget;
    [SerializeField] private Data3VerticalColors iconBackgroundColorsPassed;
    [SerializeField] private Data3VerticalColors iconBackgroundColorsCurrent;
    [SerializeField] private Data3VerticalColors iconBackgroundColorsFuture;
    [SerializeField] private GameObject iconBackgroundGO;

    [SerializeField] private UIWidget iconCarWidget;
    [SerializeField] private Color iconCarColorPassed;
    [SerializeField] private Color iconCarColorCurrent;
    [SerializeField] private Color iconCarColorFuture;

    [SerializeField] private UIWidget iconPremiumWidget;
    [SerializeField] private Color iconPremiumColorPassed;
    [SerializeField] private Color iconPremiumColorCurrent;
    [SerializeField] private Color iconPremiumColorFuture;

    [SerializeField] private UIWidget iconDecalWidget;
    [SerializeField] private Color iconDecalColorPassed;
    [SerializeField] private Color iconDecalColorCurrent;
    [SerializeField] private Color iconDecalColorFuture;

    [SerializeField] private GameObject progressGO;
    [SerializeField] private UILabel progressLabel;

    /// <summary>
    /// Injection happens here rather than in Awake, so Init is the only entry point that makes
    /// settings usable.
    /// </summary>
    public void Init(AchievementLevel achievementLevel)
    {
        DependencyInjector.Inject(this);

        // A level counts as passed when it is at or below the profile level, and as current when
        // it is exactly one above. With profile level 4, levels 1 to 4 are passed, level 5 is
        // current and 6 onward are future.
        var isLevelPassed = achievementLevel.Level < (settings.Profile.AchievementLevel + 1);
        var isLevelCurrent = achievementLevel.Level == (settings.Profile.AchievementLevel + 1);
        // Future levels are drawn at half opacity; passed and current levels are fully opaque.
        selfWidget.alpha = (isLevelPassed || isLevelCurrent) ? 1.0f : 0.5f;

        nameLabel.text = "labelEventLevel".Localize() + " " + achievementLevel.Level;

        // Reward branches are checked in a fixed priority: award cars, unlock cars, decals, then
        // premium funds. Only the first set field is shown, and if none is set the widgets keep
        // their previous visibility.
        if (achievementLevel.__isset.awardCars)
        {
            // Only the first car in the list is named, and its id is looked up in settings.Cars.
            var awardCar = settings.Cars[achievementLevel.AwardCars.Get(0)];
            descriptionLabel.gameObject.SetActive(true);
            premiumBonusGO.SetActive(false);
            descriptionLabel.text = awardCar.ModelName;
            iconCarWidget.gameObject.SetActive(true);
            iconPremiumWidget.gameObject.SetActive(false);
            iconDecalWidget.gameObject.SetActive(false);
        }
        else if (achievementLevel.__isset.unlockCars)
        {
            var unlockCar = settings.Cars[achievementLevel.UnlockCars.Get(0)];
            descriptionLabel.gameObject.SetActive(true);
            premiumBonusGO.SetActive(false);
            descriptionLabel.text = unlockCar.ModelName;
            iconCarWidget.gameObject.SetActive(true);
            iconPremiumWidget.gameObject.SetActive(false);
            iconDecalWidget.gameObject.SetActive(false);
        }
        else if (achievementLevel.__isset.unlockDecals)
        {
            descriptionLabel.gameObject.SetActive(true);
            premiumBonusGO.SetActive(false);
            descriptionLabel.text = "labelAchievementLevelDecalReward".Localize();
            iconCarWidget.gameObject.SetActive(false);
            iconPremiumWidget.gameObject.SetActive(false);
            iconDecalWidget.gameObject.SetActive(true);
        }
        else if (achievementLevel.__isset.premiumFunds)
        {
            descriptionLabel.gameObject.SetActive(false);
            premiumBonusGO.SetActive(true);
            // The "0" format prints the amount with no decimal places.
            premiumBonusLabel.text = achievementLevel.PremiumFunds.ToString("0");
            iconCarWidget.gameObject.SetActive(false);
            iconPremiumWidget.gameObject.SetActive(true);
            iconDecalWidget.gameObject.SetActive(false);
        }

        // The background highlight and the progress line appear only on the current level.
        iconBackgroundGO.SetActive(isLevelCurrent);
        progressGO.SetActive(isLevelCurrent);
        if (isLevelCurrent)
        {
            // The earned points are wrapped in NGUI color markup. For example, 120 earned of 300
            // renders as "120/300", with the first number colored.
            var profilePoints = string.Format("[fffd2e]{0}[-]/{1}",
                settings.Profile.AchievementPoints,
                achievementLevel.Points);
            progressLabel.text = "labelAchievementPoints".Localize(profilePoints);
        }

        // Each tier sets its own background gradient and one color for each of the three icons,
        // including the hidden ones. A later Init on the same row therefore fully overrides
        // earlier tinting.
        if (isLevelPassed)
        {
            iconBackgroundColorsPassed.ApplyToWidget(iconBackgroundBorderWidget);
            iconCarWidget.color = iconCarColorPassed;
            iconPremiumWidget.color = iconPremiumColorPassed;
            iconDecalWidget.color = iconDecalColorPassed;
        }
        else if (isLevelCurrent)
        {
            iconBackgroundColorsCurrent.ApplyToWidget(iconBackgroundBorderWidget);
            iconCarWidget.color = iconCarColorCurrent;
            iconPremiumWidget.color = iconPremiumColorCurrent;
            iconDecalWidget.color = iconDecalColorCurrent;
        }
        else
        {
            iconBackgroundColorsFuture.ApplyToWidget(iconBackgroundBorderWidget);
            iconCarWidget.color = iconCarColorFuture;
            iconPremiumWidget.color = iconPremiumColorFuture;
            iconDecalWidget.color = iconDecalColorFuture;
        }
    }
}
