// Stand-in for the OneSignal push SDK: its setup is accepted and logged, no push ever arrives.
using UnityEngine;

public class OneSignal
{
    public enum OSInFocusDisplayOption
    {
        None
    }

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static UnityBuilder StartInit(string appId, string googleProjectNumber)
    {
        return new UnityBuilder(appId);
    }

    public class UnityBuilder
    {
        private readonly string appId;

        internal UnityBuilder(string appId)
        {
            this.appId = appId;
        }

        public void EndInit()
        {
            Debug.Log("OneSignal.Init " + appId);
        }
    }
}
