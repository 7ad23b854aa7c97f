/*
 * Crew specialities numbered from 1: RACER, MECHANIC, MANAGER, PROMOTER.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CrewSpeciality
    {
        RACER = 1,
        MECHANIC,
        MANAGER,
        PROMOTER,
    }
}
