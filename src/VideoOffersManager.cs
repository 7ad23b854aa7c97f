/*
 * Runs one rewarded video offer at a time. Activate checks support and the config, stores the
 * offer's type, car, event and callback, locks UI input and then hands over to ActivateInternal. A
 * non-null confirmRequest marks an offer in progress, and an Activate that passes the checks is
 * dropped while it is set. Every failure goes through OnFailure, which logs, hides the loading
 * logo, may show the failure ticker and then calls Reset. In this base class IsSupported is false,
 * so Activate fails at its first check, and ActivateInternal and ActivateTapJoy always report a
 * failure.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Settings = EVTELIX.Settings;

/// <summary>
/// Rewarded video offers. The config says which offer types are active and for which events; an
/// ad provider subclass shows the video and claims the reward. With no provider no ad is available.
/// </summary>
public class VideoOffersManager
{
    [Inject]
    protected Settings settings;
    [Inject]
    protected Client client;
    [Inject]
    protected UIManager uiManager;
    [Inject]
    protected ApplicationEventDispatcher eventDispatcher;
    [Inject]
    protected TickersManager tickersManager;

    /// <summary>
    /// Set by Activate and cleared by Reset(true); while it is non-null, a new offer cannot start.
    /// </summary>
    protected VideoOfferOrderConfirmRequest confirmRequest;
    protected Action<VideoOfferOrderConfirmResponse> onSuccess;
    /// <summary>
    /// Held from LockInput until Reset. LockInput never takes a second lock while this one is held.
    /// </summary>
    protected UIManager.InputLock inputLock;
    protected VideoOfferType offerType;
    protected long playerCarId;
    /// <summary>
    /// Null when the offer is not tied to an event type.
    /// </summary>
    protected EventType? offerEventType;

    private void PostConstruct()
    {
        Init();
    }

    protected virtual void Init()
    {
    }

    public virtual bool IsSupported()
    {
        return false;
    }

    // Active when the config turns the type on and the event type is not excluded.
    public bool IsActive(VideoOfferType type, EventType? eventType = null)
    {
        var config = settings.Config.VideoOfferConfig;
        VideoOfferTypeConfig typeConfig;
        // A missing config, a type with no entry and a type whose Active flag is off all count as
        // inactive; for example, TypeConfigs without the type gives false.
        if (config == null || config.TypeConfigs == null || !config.TypeConfigs.TryGetValue(type, out typeConfig) || !typeConfig.Active)
        {
            return false;
        }
        // With no event type given, only the type's Active flag decides. A null exclusion list
        // excludes nothing.
        return !eventType.HasValue || typeConfig.ExcludedEventTypes == null || !typeConfig.ExcludedEventTypes.Contains(eventType.Value);
    }

    public void Activate(VideoOfferType type, Action<VideoOfferOrderConfirmResponse> onSuccess, long playerCarId = 0, EventType? eventType = null)
    {
        if (!IsSupported() || !IsActive(type, eventType))
        {
            // This path reaches Reset through OnFailure, so it also clears any offer already in
            // progress.
            OnFailure("Video offer " + type + " is not available", type);
            return;
        }
        // Checked only after availability, so a second Activate for an available type leaves the
        // running offer untouched.
        if (confirmRequest != null)
        {
            return;
        }
        confirmRequest = new VideoOfferOrderConfirmRequest { Type = type };
        offerType = type;
        this.playerCarId = playerCarId;
        offerEventType = eventType;
        this.onSuccess = onSuccess;
        // Input stays locked until OnFailure or another Reset call releases it.
        LockInput();
        ActivateInternal();
    }

    protected virtual void ActivateInternal()
    {
        OnFailure("No video ad available", offerType);
    }

    public virtual void ActivateTapJoy()
    {
        OnFailure("No offer wall available", VideoOfferType.FREE_GOLD_TAPJOY);
    }

    public virtual void TryGetTapjoyReward()
    {
    }

    protected void LockInput()
    {
        if (inputLock == null)
        {
            inputLock = uiManager.LockInput();
        }
    }

    // Unlocks input; with clear the offer in progress is forgotten.
    protected void Reset(bool clear = true)
    {
        if (inputLock != null)
        {
            inputLock.Unlock();
            inputLock = null;
        }
        // Reset(false) releases only the input lock and keeps the request and callback.
        if (clear)
        {
            confirmRequest = null;
            onSuccess = null;
        }
    }

    protected void ShowTicker(bool success, VideoOfferType type)
    {
        tickersManager.ShowMessage(success ? "labelAdvCommonTicker" : "labelUnityAdNoVideoTicker");
    }

    protected void OnFailure(string message, VideoOfferType type, bool showTicker = true)
    {
        Debug.LogWarning("VideoOffersManager: " + message);
        uiManager.HideNNLoadingLogo();
        if (showTicker)
        {
            ShowTicker(false, type);
        }
        // Clears the request, so the next Activate can start a new offer.
        Reset();
    }
}
