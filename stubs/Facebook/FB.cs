// Stand-in for the Facebook SDK's FB entry point: it initialises, but nobody is ever signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Fixed at false here, whereas the Facebook SDK reports whether a user is signed in.
        /// </summary>
        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("FB.ActivateApp");
        }

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.LogPurchase " + logPurchase + " " + currency);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            // The Facebook SDK asks the user to sign in; this stub at once reports a cancelled
            // login.
            if (callback != null)
                callback(new LoginResult());
        }

        public static void LogOut()
        {
        }

        private class LoginResult : ILoginResult
        {
            public string Error
            {
                get { return null; }
            }

            public string RawResult
            {
                get { return "{\"cancelled\":true}"; }
            }

            public bool Cancelled
            {
                get { return true; }
            }
        }
    }
}
