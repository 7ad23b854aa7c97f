using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class GameRealtimeBetEventModel : GameEventModel
{
    public List<Distance> Distances;

    public long NextDistanceTime;

    public int RacersOnline;

    public RaceAwardsModel AwardsData;

    // The distance, players online and awards come from the realtime status; until it arrives
    // Distances stays null so the tile asks for it.
    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        SimpleRealtimeStatusResponse status = gameEvent.RealtimeStatusResponse;
        AwardsData = new RaceAwardsModel
        {
            RewardConsumables = gameEvent.GetConsumablesPrize(gameEvent.Race)
        };
        if (status == null)
        {
            Distances = null;
            NextDistanceTime = 0;
            RacersOnline = 0;
            return;
        }
        Distances = new List<Distance> { status.Distance };
        NextDistanceTime = status.NextDistanceTime;
        RacersOnline = status.PlayersOnline;
        AwardsData.RacePrize = status.FundsAward;
    }
}
