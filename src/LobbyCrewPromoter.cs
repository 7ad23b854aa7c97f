/*
 * Promoter crew icon, built like the manager one: the sleep display plus a progress bar of
 * promoter races over the largest count stored in cross-session data.
 */
using EVTELIX;
using UnityEngine;

public class LobbyCrewPromoter : LobbyCrew
{
    protected override bool RefreshIcon()
    {
        return RefreshIconWithSleep();
    }

    protected override void RefreshMember()
    {
        base.RefreshMember();

        ProgressGO.SetActive(Settings.Profile.PromoterRacesCount > 0);
        ReadyMarkGO.SetActive(Settings.Profile.CrossSessionData.CrewMemberPromoterReadyMark);

        if (Settings.Profile.PromoterRacesCount <= 0)
            return;

        // Raising the stored maximum first keeps the ratio at most 1; 5 races against a stored
        // maximum of 2 becomes 5/5 = 1.
        if (Settings.Profile.PromoterRacesCount > Settings.Profile.CrossSessionData.PromoterRacesMaximum)
            Settings.Profile.CrossSessionData.PromoterRacesMaximum = Settings.Profile.PromoterRacesCount;

        ProgressImage.fillAmount = Mathf.Clamp01((float)Settings.Profile.PromoterRacesCount / Settings.Profile.CrossSessionData.PromoterRacesMaximum);
    }
}
