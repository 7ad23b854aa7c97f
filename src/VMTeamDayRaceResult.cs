using UnityEngine;

/// <summary>
/// Result of the race that completed the team tournament's day: won or lost, and the points the
/// team collected over the day.
/// </summary>
public class VMTeamDayRaceResult : VMAbstractTeamResultScreen
{
    [SerializeField]
    private UILabel resultLabel;
    [SerializeField]
    private UILabel teamPointsLabel;

    protected override void OnStart()
    {
        resultLabel.text = (Won ? "labelTeamDayCompletedWin" : "labelTeamDayCompletedLose").Localize();
        teamPointsLabel.text = gameEvent.CollectedTeamPoints.ToString();
    }

    public void OnContinue()
    {
        CloseScreen();
    }
}
