/*
 * Three bet raise states valued 1 to 3; 0 names no state.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum RealtimeBetRaiseState
    {
        RAISE_POSSIBLE = 1,
        PLAYER_HAS_NO_MONEY,
        OPPONENT_HAS_NO_MONEY,
    }
}
