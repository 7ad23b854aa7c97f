/*
 * Special appearance themes counted from XMAS at 1 to the last member at 9; 0 is unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum SpecialAppearance
    {
        XMAS = 1,
        RTM_HOLIDAY_BOT,
        HELOWEEN_2017,
        VALENTINE_2018,
        ST_PATRICK_2018,
        EASTER_2018,
        HALLOWEEN_2018,
        BLACK_FRIDAY_2018,
        XMAS_2019,
    }
}
