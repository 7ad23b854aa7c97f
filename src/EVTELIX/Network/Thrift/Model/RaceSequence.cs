/*
 * Five race sequencing rules, valued 0 to 4 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum RaceSequence
    {
        LOSS_TO_FIRST,
        LOSS_TO_PREVIOUS,
        WIN_TO_NEXT,
        LOSS_TO_NEXT,
        ONE_RACE_LOOP,
    }
}
