/*
 * Shows the player's new rank and keeps both players' statistics as passed to Init; an unassigned
 * rank label is left alone.
 */
using UnityEngine;

public class AwesomeRaceController : NguiScreenController
{
    [SerializeField]
    private UILabel rankLabel;

    private FullPlayerStatistics playerStatistics;
    private FullStatistics opponentStatistics;

    public void Init(long newRank, FullPlayerStatistics playerStatistics, FullStatistics opponentStatistics)
    {
        this.playerStatistics = playerStatistics;
        this.opponentStatistics = opponentStatistics;
        if (rankLabel != null)
        {
            rankLabel.text = newRank.ToString();
        }
    }
}
