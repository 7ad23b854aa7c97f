// Stand-in for the Tapdaq SDK's TDCallbacks, the ad events a game listens to.
using System;

namespace Tapdaq
{
    public static class TDCallbacks
    {
        public static event Action<TDVideoReward> RewardVideoValidated;
        public static event Action<TDAdEvent> AdAvailable;
        public static event Action<TDAdEvent> AdNotAvailable;
        public static event Action<TDAdEvent> AdError;
        public static event Action<TDAdEvent> AdDidDisplay;
        public static event Action<TDAdEvent> AdClosed;

        internal static void NotAvailable(TDAdEvent e)
        {
            if (AdNotAvailable != null)
                AdNotAvailable(e);
        }
    }
}
