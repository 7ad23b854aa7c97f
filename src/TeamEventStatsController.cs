/*
 * Screen controller that keeps the leaderboards passed to Init and closes on the back action.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class TeamEventStatsController : NguiScreenController
{
    private List<TeamEventLeaderboard> leaderboards;

    public void Init(List<TeamEventLeaderboard> entries)
    {
        // The list reference is kept as given, not copied.
        leaderboards = entries;
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
