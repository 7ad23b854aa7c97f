/*
 * Platforms numbered from IOS at 1 to ANDROID_IRAN at 10, with nothing at 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Platform
    {
        IOS = 1,
        ANDROID,
        STANDALONE,
        AMAZON,
        WINDOWS_PHONE,
        ANDROID_SAMSUNG,
        ANDROID_TV,
        ANDROID_MIMEMEX,
        IOS_MIMEMEX,
        ANDROID_IRAN,
    }
}
