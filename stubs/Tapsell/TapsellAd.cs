// Stand-in for the Tapsell SDK's TapsellAd, a loaded ad (never made here).
namespace TapsellSDK
{
    public class TapsellAd
    {
    }
}
