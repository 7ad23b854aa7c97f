using EVTELIX.Network.Thrift.Model;

public static class ShortOpponentGameExtensions
{
    // Records the played race: it counts as used, won or lost.
    public static void SetWin(this ShortOpponentGame game, bool win)
    {
        game.Win = win;
        game.Used = true;
    }
}
