/*
 * Names the kinds of bonus point; SCORE is the only one and equals zero.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum DriftRaceBonusPointType
    {
        SCORE,
    }
}
