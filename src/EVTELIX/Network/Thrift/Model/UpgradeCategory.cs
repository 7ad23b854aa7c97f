/*
 * Seven upgrade categories valued 0 to 6, from ENGINE to NITRO.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeCategory
    {
       ENGINE,
       FORCED_INDUCTION,
       DRIVETRAIN,
       INTAKE,
       TIRES,
       WEIGHT,
       NITRO,
    }
}
