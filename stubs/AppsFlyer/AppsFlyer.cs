// Stand-in for the AppsFlyer SDK's AppsFlyer: settings and events are accepted and logged.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("AppsFlyer.setAppsFlyerKey " + key);
    }

    public static void setAppID(string appleAppId)
    {
        Debug.Log("AppsFlyer.setAppID " + appleAppId);
    }

    public static void init(string key, string callbackObject)
    {
        Debug.Log("AppsFlyer.init " + key + " " + callbackObject);
    }

    /// <summary>
    /// Only logs the event here; the real SDK reports it to AppsFlyer.
    /// </summary>
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer.trackRichEvent " + eventName + " " + string.Join(", ", eventValues));
    }
}
