/*
 * Adjusts SystemTools for Windows UWP. It reports a fixed version name and code, and it turns off
 * Facebook login and sharing that the base class enables. It links the store button to the app's
 * store page and reports no touchscreen, so input checks fall back to the mouse.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Networking;

public class UWPSystemTools : SystemTools
{
    private readonly string version;
    private const int versionCode = 0;
    private bool? hasTouchscreen;
    private static bool? isWindowsMobile;

    public UWPSystemTools()
    {
        version = "0.0.0";
    }

    public override string GetVersionName()
    {
        return version;
    }

    public override int GetVersionCode()
    {
        return versionCode;
    }

    public override bool IsFBEnabled
    {
        get { return false; }
    }

    public override bool IsFacebookSharingEnabled()
    {
        return false;
    }

    public override void OpenAppInStore()
    {
        Application.OpenURL("https://www.microsoft.com/store/apps/9nblggh2vc27");
    }

    public override bool IsTouchscreenPresent()
    {
        return false;
    }

    public static bool IsWindowsMobile()
    {
        return false;
    }
}
