// Stand-in for the Tapsell SDK's TapsellAdFinishedResult, how a shown ad ended.
namespace TapsellSDK
{
    public class TapsellAdFinishedResult
    {
        public string adId;
        public bool completed;
        public bool rewarded;
    }
}
