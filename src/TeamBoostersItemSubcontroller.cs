/*
 * Presents one team booster as a list row. Init stores the booster and settings and draws the
 * name, icon, bonus, lock mark and availability. While the booster is active, Update redraws the
 * availability about once per second of unscaled time and raises AvailabilityTextChanged with the
 * new text, which the screen controller listens to for the selected row. The two static helpers
 * build the availability and bonus texts and are also used by the controller and the variant rows.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TeamBoostersItemSubcontroller : MonoBehaviour
{
    #region SERIALIZE FIELDS

    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UISprite iconSprite;

    [SerializeField]
    private GameObject bonusRoot;
    [SerializeField]
    private UILabel bonusLabel;

    [SerializeField]
    private UILabel availabilityLabel;

    [SerializeField]
    private GameObject lockIconRoot;

    [SerializeField]
    private GameObject selectionRoot;

    #endregion

    #region FIELDS

    public TeamBonus Booster { get; private set; }

    private Settings settings;
    
    /// <summary>
    /// Unscaled time after which the next availability refresh may run; Init resets it to 0 so a
    /// refresh is due again straight away.
    /// </summary>
    private float availabilityRefreshTime;

    #endregion

    #region EVENT HANDLER

    public event System.Action<string> AvailabilityTextChanged;

    #endregion

    #region PUBLIC PROPERTIES

    public bool Selected
    {
        get
        {
            return this.selectionRoot.activeSelf;
        }
        set
        {
            this.selectionRoot.SetActive(value);
        }
    }

    #endregion

    #region PUBLIC FUNCTIONS

    public void Init(TeamBonus booster, Settings settings)
    {
        Booster = booster;
        this.settings = settings;
        this.availabilityRefreshTime = 0f;

        RefreshView();
    }

    #endregion

    #region PROTECTED FUNCTIONS

    private void Update()
    {
        // tick time
        if (this.Booster.Active && this.availabilityRefreshTime < Time.unscaledTime)
        {
            // Unscaled time keeps the countdown ticking even when the time scale is 0 or changed.
            this.availabilityRefreshTime = Time.unscaledTime + 1f;
            RefreshViewAvailability();
        }
    }
    
    #endregion

    #region VIEW FUNCTIONS

    private void RefreshView()
    {
        this.nameLabel.text = this.Booster.Type.Localize().ToUpper();
        this.iconSprite.spriteName = this.Booster.Type.GetIconName();

        this.bonusRoot.SetActive(this.Booster.Active);
        
        if (this.Booster.Active)
        {
            this.bonusLabel.text = GetBonusText(this.Booster);
        }
        
        this.lockIconRoot.SetActive(this.Booster.Locked);
        
        this.selectionRoot.SetActive(false);

        RefreshViewAvailability();
    }

    private void RefreshViewAvailability()
    {
        this.availabilityLabel.text = GetAvailabilityText(this.Booster, this.settings.CurrentServerTimestamp);

        // Raised on every refresh, including the first one that comes from Init.
        this.AvailabilityTextChanged.Fire(this.availabilityLabel.text);
    }
    
    #endregion

    #region STATIC UTILITY FUNCTIONS

    /// <summary>
    /// Active takes precedence over Locked. The countdown is measured against the server timestamp
    /// passed in, not against the local clock.
    /// </summary>
    public static string GetAvailabilityText(TeamBonus teamBooster, int currentServerTimestamp)
    {
        if (teamBooster.Active)
        {
            // team booster is active, show the time left before it expires
            return DateUtils.GetTimeLeft(teamBooster.ExpirationTime, currentServerTimestamp, DateUtils.TimeFormat.DHMS);
        }
        
        if (teamBooster.Locked)
        {
            // team booster is locked, show "Locked"
            return LocalizationExtensions.Localize("labelLocked");
        }
        
        // team booster is available, show "Available"
        return LocalizationExtensions.Localize("labelAvailable");
    }

    /// <summary>
    /// Empty for inactive boosters and for CREW_PROMOTER_COOLDOWN_IN_MINUTES. CREW_COOLDOWN is
    /// shown as a reduction, so Percent 20 gives -20%; any other type gives +20%.
    /// </summary>
    public static string GetBonusText(TeamBonus teamBooster)
    {
        if (!teamBooster.Active)
        {
            return string.Empty;
        }

        if (teamBooster.Type == TeamBonusType.CREW_PROMOTER_COOLDOWN_IN_MINUTES)
        {
            return string.Empty;
        }

        if (teamBooster.Type == TeamBonusType.CREW_COOLDOWN)
        {
            return string.Format("-{0}%", teamBooster.Percent);
        }

        return string.Format("+{0}%", teamBooster.Percent);
    }

    #endregion
}
