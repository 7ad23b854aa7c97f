// Stand-in for the Tapjoy SDK's Tapjoy: connecting and setting the user succeed at once.
using System;

namespace TapjoyUnity
{
    /// <summary>
    /// Connect and SetUserID ignore arguments and raise only success events, at once.
    /// </summary>
    public static class Tapjoy
    {
        public static event Action OnConnectSuccess;
        public static event Action OnConnectFailure;
        public static event Action OnSetUserIDSuccess;
        public static event Action<string> OnSetUserIDFailure;

        public static bool IsConnected { get; private set; }

        public static void Connect(string sdkKey)
        {
            IsConnected = true;
            if (OnConnectSuccess != null)
                OnConnectSuccess();
        }

        public static void SetUserID(string userId)
        {
            if (OnSetUserIDSuccess != null)
                OnSetUserIDSuccess();
        }
    }
}
