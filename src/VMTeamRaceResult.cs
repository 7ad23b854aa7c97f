using UnityEngine;

/// <summary>
/// Result of a team tournament race while the day goes on: won or lost, both times and the points
/// the team has collected so far.
/// </summary>
public class VMTeamRaceResult : VMAbstractTeamResultScreen
{
    [SerializeField]
    private UILabel resultLabel;
    [SerializeField]
    private UILabel playerTimeLabel;
    [SerializeField]
    private UILabel opponentTimeLabel;
    [SerializeField]
    private UILabel teamPointsLabel;

    protected override void OnStart()
    {
        resultLabel.text = (Won ? "labelTeamRaceWin" : "labelTeamRaceLose").Localize();
        playerTimeLabel.text = playerStatistics.DNF ? "-" : playerStatistics.Time.ToString("0.000");
        opponentTimeLabel.text = opponentStatistics.DNF ? "-" : opponentStatistics.Time.ToString("0.000");
        teamPointsLabel.text = gameEvent.CollectedTeamPoints.ToString();
    }

    public void OnContinue()
    {
        CloseScreen();
    }
}
