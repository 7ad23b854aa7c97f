/*
 * Racer crew icon: instead of sleep it shows a pending-reward mark and the progress of the racer's
 * active work.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LobbyCrewRacer : LobbyCrew
{
    protected override bool RefreshIcon()
    {
        var hasRacerReward = CrewManager.HasRacerReward();
        var needReadyMark = hasRacerReward || Settings.Profile.CrossSessionData.CrewMemberRacerReadyMark;

        if(ReadyMarkGO.activeSelf != needReadyMark)
            ReadyMarkGO.SetActive(needReadyMark);

        var work = CrewManager.GetCrewRacerActiveWork();
        // A waiting reward hides the progress bar even while work exists.
        var workNow = !hasRacerReward && work != null;

        if (ProgressGO.activeSelf != workNow)
            ProgressGO.SetActive(workNow);

        if (workNow)
        {
            // Fill is elapsed time over work time: 60 seconds into 240 seconds of work gives 0.25.
            ProgressImage.fillAmount = Mathf.Clamp01((float)Member.GetTimeSinceLastUsage(Settings.CurrentServerTime).TotalSeconds / work.WorkTimeInSeconds);
        }

        // Polling continues while any work exists, whether or not a reward is waiting.
        return work != null;
    }

    protected override void RefreshMember()
    {
        base.RefreshMember();

        IconImage.color = Locked ? new Color(1f, 1f, 1f, 0.3f) : Color.white;
    }
}
