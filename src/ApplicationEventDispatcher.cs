/*
 * Turns Unity's per-frame, pause and quit messages into C# events, and gives game code Fire
 * methods that raise car, profile, sync and language events for other listeners. Each frame,
 * Update compares the screen size with the last size seen and raises OnScreenSizeChanged before
 * OnUpdate when it changed. Every raise checks for subscribers first, so firing with none does
 * nothing.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

// Application-wide events: engine messages (frame, pause, quit, screen size) and game data changes.
public class ApplicationEventDispatcher : MonoBehaviour
{
    public event Action<float> OnUpdate;
    public event Action OnSuspend;
    public event Action OnResume;
    public event Action OnQuit;
    public event Action OnScreenSizeChanged;
    public event Action OnLanguageChange;
    public event Action OnSynchronizationLost;
    public event Action<PlayerCar> OnCarSwitched;
    public event Action<EVTELIX.Profile> OnProfileSwitched;
    public event Action<EVTELIX.Profile> OnProfileUpdate;
    public event Action<EVTELIX.Profile, Profile> BeforeProfileUpdate;
    public event Action<PlayerCar, ChallengeEventSyncDetails> OnGameEventsSync;

    // Set while the app leaves for an outside flow (social login, broadcast); OnResume listeners
    // check it to tell such a return from a real one.
    public bool OnPauseDisabled;

    /// <summary>
    /// The last screen size seen; Awake seeds it so the first frame does not report a change.
    /// </summary>
    private int screenWidth;
    private int screenHeight;

    private void Awake()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }

    private void Update()
    {
        // Both dimensions are compared, so a swap such as 1920x1080 to 1080x1920 differs in both
        // and fires once.
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            if (OnScreenSizeChanged != null)
            {
                OnScreenSizeChanged();
            }
        }
        if (OnUpdate != null)
        {
            OnUpdate(Time.deltaTime);
        }
    }

    /// <summary>
    /// Unity passes true when the app goes to the background and false when it comes back, so this
    /// one handler maps to either OnSuspend or OnResume.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        var handler = paused ? OnSuspend : OnResume;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnApplicationQuit()
    {
        if (OnQuit != null)
        {
            OnQuit();
        }
    }

    public void FireOnCarSwitched(PlayerCar playerCar)
    {
        if (OnCarSwitched != null)
        {
            OnCarSwitched(playerCar);
        }
    }

    public void FireOnProfileSwitched(EVTELIX.Profile profile)
    {
        if (OnProfileSwitched != null)
        {
            OnProfileSwitched(profile);
        }
    }

    /// <summary>
    /// Passes both the game's profile object and the network model Profile; the two types share a
    /// name.
    /// </summary>
    public void FireBeforeProfileUpdate(EVTELIX.Profile profile, Profile update)
    {
        if (BeforeProfileUpdate != null)
        {
            BeforeProfileUpdate(profile, update);
        }
    }

    public void FireOnProfileUpdate(EVTELIX.Profile profile)
    {
        if (OnProfileUpdate != null)
        {
            OnProfileUpdate(profile);
        }
    }

    public void FireOnGameEventsSync(PlayerCar playerCar, ChallengeEventSyncDetails syncDetails = null)
    {
        if (OnGameEventsSync != null)
        {
            OnGameEventsSync(playerCar, syncDetails);
        }
    }

    public void FireOnLanguageChange()
    {
        if (OnLanguageChange != null)
        {
            OnLanguageChange();
        }
    }
}
