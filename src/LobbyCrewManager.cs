/*
 * Manager crew icon: uses the shared sleep display and adds a progress bar that compares manager
 * races with the highest count seen, which is kept in cross-session data.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LobbyCrewManager : LobbyCrew
{
    protected override bool RefreshIcon()
    {
        return RefreshIconWithSleep();
    }

    protected override void RefreshMember()
    {
        base.RefreshMember();

        ProgressGO.SetActive(Settings.Profile.ManagerRacesCount > 0);
        ReadyMarkGO.SetActive(Settings.Profile.CrossSessionData.CrewMemberManagerReadyMark);

        if (Settings.Profile.ManagerRacesCount <= 0)
            return;

        // The stored maximum only grows, so the fill stays within 0..1; 3 races against a maximum
        // of 4 gives 0.75.
        if (Settings.Profile.ManagerRacesCount > Settings.Profile.CrossSessionData.ManagerRacesMaximum)
            Settings.Profile.CrossSessionData.ManagerRacesMaximum = Settings.Profile.ManagerRacesCount;

        ProgressImage.fillAmount = Mathf.Clamp01((float)Settings.Profile.ManagerRacesCount / Settings.Profile.CrossSessionData.ManagerRacesMaximum);
    }
}
