/*
 * Decides when to show the rate-us popup from a win counter and a show cooldown, with thresholds
 * read from the promotion config. ProcessRaceResults must be called after each race to keep the
 * counter current, and ShowRateUsPopup reads that counter. The "rate pressed" flag lives in
 * Options, while the "later" flag, the counter and the last show time live in the profile's
 * cross-session data.
 */
using System;
using EVTELIX;
using UnityEngine;

public class RateUsManager
{
    [Inject] private UIManager uiManager;

    [Inject] private Settings settings;

    [Inject] private SystemTools systemTools;

    public bool IsRatePressed
    {
        get { return Options.IsRatePressed; }
        set { Options.IsRatePressed = value; }
    }

    public bool IsRateLaterPressed
    {
        get { return settings.Profile.CrossSessionData.IsRateLaterPressed; }
        set { settings.Profile.CrossSessionData.IsRateLaterPressed = value; }
    }

    public int RateUsPopupRacesCount
    {
        get { return settings.Profile.CrossSessionData.RateUsPopupRacesCount; }
        set { settings.Profile.CrossSessionData.RateUsPopupRacesCount = value; }
    }

    public DateTime LastRateUsShowDT
    {
        get { return settings.Profile.CrossSessionData.LastRateUsShowDT; }
        set { settings.Profile.CrossSessionData.LastRateUsShowDT = value; }
    }

    private bool RatePopupPermanentRefusal => settings.Config.PromotionConfig.RatePopupPermanentRefusal;

    private int RatePopupFirstShowAfterWins => settings.Config.PromotionConfig.RatePopupFirstShowAfterWins;

    private int RatePopupShowAfterSequentialWins => settings.Config.PromotionConfig.RatePopupShowAfterSequentialWins;

    private int RatePopupShowCooldownInHours => settings.Config.PromotionConfig.RatePopupShowCooldownInHours;

    public bool IsRateUsPopupOnCooldown()
    {
        // Uses local DateTime.Now; with a 24 hour cooldown and a last show 10 hours ago this
        // returns true.
        return (DateTime.Now - LastRateUsShowDT).TotalHours < RatePopupShowCooldownInHours;
    }

    public void ProcessRaceResults(FullPlayerStatistics playerStatistics)
    {
        if (IsRatePressed)
        {
            return;
        }

        // Once "later" was pressed, only consecutive wins outside the cooldown count, and any loss
        // or a win during the cooldown resets the counter to 0. Before that, each win adds one and
        // losses are ignored.
        if (IsRateLaterPressed)
        {
            if (playerStatistics.Winner && !IsRateUsPopupOnCooldown())
            {
                RateUsPopupRacesCount++;
            }
            else
            {
                RateUsPopupRacesCount = 0;
            }
        }
        else
        {
            if (playerStatistics.Winner)
            {
                RateUsPopupRacesCount++;
            }
        }
    }

    public bool ShowRateUsPopup(Action onClosed)
    {
        if (!systemTools.IsTouchscreenPresent() || IsRatePressed || (IsRateLaterPressed && RatePopupPermanentRefusal))
        {
            return false;
        }

        // With RatePopupFirstShowAfterWins 3 and no "later" press, the popup becomes due on the
        // third counted win.
        bool shouldShowRateUsForced = !IsRateLaterPressed && RateUsPopupRacesCount >= RatePopupFirstShowAfterWins;
        bool shouldShowRateUsSecondTime = IsRateLaterPressed && RateUsPopupRacesCount >= RatePopupShowAfterSequentialWins;
        if (!shouldShowRateUsSecondTime && !shouldShowRateUsForced)
        {
            return false;
        }

        if (IsRateUsPopupOnCooldown())
        {
            return false;
        }

        // A threshold of 0 or less would make a counter of 0 pass the comparisons above, so the
        // popup is refused instead. This method itself does not update LastRateUsShowDT or the
        // counter.
        bool invalidSettings = RatePopupShowAfterSequentialWins <= 0 || RatePopupFirstShowAfterWins <= 0;
        if (invalidSettings)
        {
            return false;
        }

        var screen = uiManager.Open<RateUsPopupScreen>();
        screen.OnClosed += onClosed;

        return true;
    }
}
