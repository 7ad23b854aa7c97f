/*
 * Team roles: CANDIDATE 0, MEMBER 1 and LEADER 2; NONE is -1 even though it is listed last.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TeamPosition
    {
        CANDIDATE,
        MEMBER,
        LEADER,
        NONE = -1,
    }
}
