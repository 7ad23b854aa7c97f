// Stand-in for the Tapdaq SDK's AdManager: it initialises, but no ad is ever available.
namespace Tapdaq
{
    public static class AdManager
    {
        private static bool initialised;

        public static void InitWithConsent(TDStatus isConsentGiven, TDStatus isAgeRestrictedUser, TDStatus isUserSubjectToGdpr)
        {
            initialised = true;
        }

        public static bool IsInitialised()
        {
            return initialised;
        }

        public static bool IsRewardedVideoReady(string tag)
        {
            return false;
        }

        public static void LoadRewardedVideo(string tag)
        {
            // The not-available callback fires synchronously, before LoadRewardedVideo returns;
            // the Tapdaq SDK reports load results later.
            TDCallbacks.NotAvailable(new TDAdEvent("REWARD_AD", "No ad available", tag));
        }

        public static void ShowRewardVideo(string tag, string hashedUserId)
        {
        }
    }
}
