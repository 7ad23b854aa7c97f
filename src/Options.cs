/*
 * Reads and writes player preferences through Unity PlayerPrefs, each property using its own name
 * as key and a default when the key is absent. Booleans are stored as the ints 1 or 0, and every
 * setter saves to disk at once through SetInt or SetString. Only the replay-kit setting raises an
 * event, and only when its stored value actually changes.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// Player settings kept in PlayerPrefs, each under the name of its member.
public static class Options
{
    /// <summary>
    /// Raised after IsReplayKitEnable is stored with a different value; writing the same value
    /// again does not raise it.
    /// </summary>
    public static event Action ReplayKitChanged;

    public static string Host
    {
        get { return PlayerPrefs.GetString("Host", string.Empty); }
        set { SetString("Host", value); }
    }

    public static string HostTag
    {
        get { return PlayerPrefs.GetString("HostTag", string.Empty); }
        set { SetString("HostTag", value); }
    }

    public static Language Language
    {
        // Stored as the enum's int, so any stored int casts back without error even if no Language
        // member matches it.
        get { return (Language)PlayerPrefs.GetInt("Language", (int)Language.English); }
        set { SetInt("Language", (int)value); }
    }

    public static bool IsMetric
    {
        get { return GetBool("IsMetric", true); }
        set { SetBool("IsMetric", value); }
    }

    public static bool IsMusicEnabled
    {
        get { return GetBool("IsMusicEnabled", true); }
        set { SetBool("IsMusicEnabled", value); }
    }

    public static bool IsSoundEnabled
    {
        get { return GetBool("IsSoundEnabled", true); }
        set { SetBool("IsSoundEnabled", value); }
    }

    public static bool IsGyroscopeEnabled
    {
        get { return GetBool("IsGyroscopeEnabled", false); }
        set { SetBool("IsGyroscopeEnabled", value); }
    }

    public static bool IsHapticsEnabled
    {
        get { return GetBool("IsHapticsEnabled", true); }
        set { SetBool("IsHapticsEnabled", value); }
    }

    public static bool IsBlueprintsAdvancedView
    {
        get { return GetBool("IsBlueprintsAdvancedView", false); }
        set { SetBool("IsBlueprintsAdvancedView", value); }
    }

    public static bool IsReplayKitEnable
    {
        get { return GetBool("IsReplayKitEnable", false); }
        set
        {
            // The old value is compared before writing, because after SetBool the getter would
            // already return the new value.
            var changed = value != IsReplayKitEnable;
            SetBool("IsReplayKitEnable", value);
            if (changed && ReplayKitChanged != null)
            {
                ReplayKitChanged();
            }
        }
    }

    public static bool IsFullscreen
    {
        // Until the player sets it, this follows the screen's current fullscreen state instead of
        // a fixed default.
        get { return GetBool("IsFullscreen", Screen.fullScreen); }
        set { SetBool("IsFullscreen", value); }
    }

    public static bool FramerateIsLimited
    {
        get { return GetBool("FramerateIsLimited", false); }
        set { SetBool("FramerateIsLimited", value); }
    }

    public static bool IsGooglePlayGameServiceAutoconnect
    {
        get { return GetBool("IsGooglePlayGameServiceAutoconnect", false); }
        set { SetBool("IsGooglePlayGameServiceAutoconnect", value); }
    }

    public static bool GameCenterResponse
    {
        get { return GetBool("GameCenterResponse", false); }
        set { SetBool("GameCenterResponse", value); }
    }

    public static bool IsRatePressed
    {
        get { return GetBool("IsRatePressed", false); }
        set { SetBool("IsRatePressed", value); }
    }

    public static bool IsQualityLevelSettedByPlayer
    {
        get { return GetBool("IsQualityLevelSettedByPlayer", false); }
        set { SetBool("IsQualityLevelSettedByPlayer", value); }
    }

    public static int QualityLevelIndex
    {
        // With nothing saved, the engine's current quality level is returned, so an unsaved value
        // tracks QualitySettings.
        get { return PlayerPrefs.GetInt("QualityLevelIndex", QualitySettings.GetQualityLevel()); }
        set { SetInt("QualityLevelIndex", value); }
    }

    public static QualityLevel QualityLevel
    {
        // Reads and writes the same key as QualityLevelIndex through an int cast.
        get { return (QualityLevel)QualityLevelIndex; }
        set { QualityLevelIndex = (int)value; }
    }

    public static CarSelectScreen.FilterMode CarSelectFilter
    {
        get { return (CarSelectScreen.FilterMode)PlayerPrefs.GetInt("CarSelectFilter", 0); }
        set { SetInt("CarSelectFilter", (int)value); }
    }

    public static MechanicInventoryFilter.FilterMode MechanicFilterMode
    {
        get { return (MechanicInventoryFilter.FilterMode)PlayerPrefs.GetInt("MechanicFilterMode", 0); }
        set { SetInt("MechanicFilterMode", (int)value); }
    }

    private static bool GetBool(string key, bool defaultValue)
    {
        // Any nonzero stored int counts as true; for example, 2 reads as true.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    private static void SetBool(string key, bool value)
    {
        SetInt(key, value ? 1 : 0);
    }

    private static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // Saving on every set means each change is on disk as soon as the setter returns.
        PlayerPrefs.Save();
    }

    private static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
