// Stand-in for Google Analytics' GoogleAnalyticsV4 component: a session start is accepted and logged.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public string bundleIdentifier;
    public string bundleVersion;

    public void StartSession()
    {
        Debug.Log("GoogleAnalyticsV4.StartSession " + bundleIdentifier + " " + bundleVersion);
    }
}
