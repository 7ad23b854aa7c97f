/*
 * Six bet states valued 0 to 5; PLAYER_TURN is the default and START_RACE is last at 5.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum RealtimeBetState
    {
        PLAYER_TURN,
        PLAYER_TURN_OPPONENT_RAISED,
        OPPONENT_TURN,
        PLAYER_FOLDED,
        OPPONENT_FOLDED,
        START_RACE,
    }
}
