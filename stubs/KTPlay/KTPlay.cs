// Stand-in for the KTPlay community SDK's KTPlay component: the overlay is never enabled.
using System;

public class KTPlay : UnityEngine.MonoBehaviour
{
    public static bool IsEnabled()
    {
        // Always false here, unlike the KTPlay SDK, which reports whether KTPlay is enabled.
        return false;
    }

    public static void SetViewDidDisappearDelegate(Action callback)
    {
    }

    public static void SetSoundStartDelegate(Action callback)
    {
    }

    public static void SetSoundStopDelegate(Action callback)
    {
    }

    public static void SetAvailabilityChangedDelegate(Action<bool> callback)
    {
    }

    public static void SetActivityStatusChangedDelegate(Action<bool> callback)
    {
    }

    public static void SetDeepLinkDelegate(Action<string> callback)
    {
    }

    public static void Show()
    {
    }

    public static bool HasInterstitialNotification(string identifier)
    {
        return false;
    }

    public static void ShowInterstitialNotification(string identifier, Action<string, int> callback)
    {
    }

    public static void RequestInterstitialNotification(string identifier)
    {
    }
}
