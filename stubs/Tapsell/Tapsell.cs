// Stand-in for the Tapsell ads SDK's Tapsell: it initialises, but no ad is ever available.
using System;

namespace TapsellSDK
{
    public static class Tapsell
    {
        public static void initialize(string key)
        {
        }

        public static void setRewardListener(Action<TapsellAdFinishedResult> listener)
        {
        }

        public static void setDebugMode(bool debug)
        {
        }

        public static void requestAd(string zoneId, bool cached, Action<TapsellAd> onAdAvailable, Action<string> onNoAdAvailable,
            Action<TapsellError> onError, Action<string> onNoNetwork, Action<TapsellAd> onExpiring)
        {
            onNoAdAvailable(zoneId);
        }

        public static void showAd(TapsellAd ad, TapsellShowOptions showOptions)
        {
        }
    }
}
