/*
 * Fills an event's display fields from a server GameEvent: race progress, tries left, entry fee
 * and awards summed over all stages.
 */
using EVTELIX.Network.Thrift.Model;

public class GameUCEventModel : GameEventModel
{
    public RaceAwardsModel AwardsData;

    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        IsStarted = gameEvent.State == EventState.STARTED;
        // Race is shown plus one, so Race 0 of 5 gives "1/5".
        NumRacesLeft = string.Format("{0}/{1}", gameEvent.Race + 1, gameEvent.RaceCount);
        NumTriesLeft = (gameEvent.LossCount - gameEvent.Loss).ToString();
        // The recalculated cost wins over the base cost; with neither, the fee shows as 0.
        Price fee = gameEvent.RecalculatedParticipationCost ?? gameEvent.ParticipationCost;
        EntranceFee = (fee != null ? fee.Amount : 0).ToString("0");
        int funds = 0;
        if (gameEvent.StagePrizes != null)
        {
            foreach (var prize in gameEvent.StagePrizes)
            {
                funds += prize.Funds;
            }
        }
        // Consumables are those of the last race, at index RaceCount - 1.
        AwardsData = new RaceAwardsModel
        {
            RacePrize = funds,
            RewardConsumables = gameEvent.GetConsumablesPrize(gameEvent.RaceCount - 1)
        };
    }
}
