using EVTELIX.Network.Thrift.Model;

public static class OpponentGameExtensions
{
    // The opponent's name, or the given fallback when the game carries none.
    public static string GetOpponentName(this OpponentGame opponentGame, string fallback = null)
    {
        return opponentGame.Opponent != null && !string.IsNullOrEmpty(opponentGame.Opponent.Name) ? opponentGame.Opponent.Name : fallback;
    }

    public static string GetOpponentTeamName(this OpponentGame opponentGame)
    {
        return opponentGame.Opponent != null ? opponentGame.Opponent.TeamName : null;
    }
}
