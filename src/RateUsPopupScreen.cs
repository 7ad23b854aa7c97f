/*
 * Rate-us popup whose buttons store the user's choice in RateUsManager and either open the store,
 * play an animation block or close.
 */
using System;
using UnityEngine;

public class RateUsPopupScreen : PlanimatedScreen
{
    [Inject]
    private RateUsManager rateUsManager;
    [SerializeField] private Planimator planimator;

    /// <summary>
    /// Closes when the app resumes, for example after returning from the store.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            CloseScreen();
        }
    }

    private void OnEnable()
    {
        // Each time the popup is enabled, the show time is recorded and the race counter is reset.
        rateUsManager.LastRateUsShowDT = DateTime.Now;
        rateUsManager.RateUsPopupRacesCount = 0;
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }

    public void GoToStore()
    {
        rateUsManager.IsRatePressed = true;

        // The store is opened only on touchscreen devices. Elsewhere the popup just closes.
        if (systemTools.IsTouchscreenPresent())
        {
            systemTools.OpenAppInStore();
        }
        else
        {
            CloseScreen();
        }
    }

    public void RateNow()
    {
        planimator.Play("Block-RateNow");
    }

    public void RateLater()
    {
        rateUsManager.IsRateLaterPressed = true;
        CloseScreen();
    }

    public void RateCancel()
    {
        rateUsManager.IsRateLaterPressed = true;
        planimator.Play("Block-NoThanks");
    }
}
