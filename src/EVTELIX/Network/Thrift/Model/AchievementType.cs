/*
 * Numbers the achievement kinds; CAR_FIRST_IN_GARAGE implicitly equals 2.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum AchievementType
    {
        CAR_FIRST_OF_BRAND = 1,
        CAR_FIRST_IN_GARAGE,
    }
}
