/*
 * Lists car parts by implicit value, MAIN at 0 through ALL at 11.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CarPart
    {
        MAIN,
        DOORS,
        FRONT_BUMPER,
        HOOD,
        MIRRORS,
        REAR_BUMPER,
        SPOILER,
        TOP,
        TRUNK,
        FRONT_WHEELS,
        REAR_WHEELS,
        ALL,
    }
}
