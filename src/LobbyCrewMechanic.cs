/*
 * Lobby icon for the mechanic. It polls MechanicManager every frame rather than subscribing to
 * events. UpdateIndicators sets the tint, the lock mark, the progress bar and the ready mark.
 * Update calls it when the lock state changes or a cooldown has just ended. While a cooldown runs,
 * Update refreshes only the progress fill.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class LobbyCrewMechanic : MonoBehaviour {

    [Inject] private Settings settings;
    [Inject] private MechanicManager mechanicManager;

    [SerializeField] private Image icon;

    [SerializeField] private RectTransform progressRoot;
    [SerializeField] private Image progressBar;
    [SerializeField] private RectTransform readyIndicator;
    [SerializeField] private RectTransform lockIndicator;

    [SerializeField] private Color lockedImageColor = new Color(1, 1, 1, 0.3f);
    [SerializeField] private Color normalImageColor = Color.white;

    /// <summary>
    /// Cooldown state from the previous frame, used to catch the frame on which a cooldown ends.
    /// </summary>
    private bool inCooldownPrevFrame;
    private bool locked;

    public Color LockedColor { get { return lockedImageColor; } }
    public Color NormalColor { get { return normalImageColor; } }

    private void Awake () {
        DependencyInjector.Inject(this);
        UpdateIndicators();
    }

    private void OnEnable()
    {
        UpdateIndicators();
    }

    private void Update()
    {
        if (locked != mechanicManager.IsLocked)
        {
            UpdateIndicators();
        }

        if (locked)
            return;

        // Fires once, on the first frame after the cooldown ends, to swap the progress bar for the
        // ready mark.
        if (!mechanicManager.InCooldown && inCooldownPrevFrame)
        {
            UpdateIndicators();
        }

        if (mechanicManager.InCooldown)
        {
            UpdateCooldownIndicators();
        }
        inCooldownPrevFrame = mechanicManager.InCooldown;
    }

    private void UpdateIndicators()
    {
        // Locked ?
        locked = mechanicManager.IsLocked;
        // A locked mechanic makes Update skip polling the cooldown until it is unlocked.

        icon.color = locked ? lockedImageColor : normalImageColor;
        lockIndicator.gameObject.SetActive(locked);

        // Locked ?
        if (locked)
            return;

        progressRoot.gameObject.SetActive(mechanicManager.InCooldown);
        // The ready mark also needs a cross-session notification flag, so it can stay hidden after
        // a cooldown ends.
        readyIndicator.gameObject.SetActive(!mechanicManager.InCooldown && settings.Profile.CrossSessionData.MechanicScheduleIconNotification);
    }

    private void UpdateCooldownIndicators()
    {
        // Same rule as crew sleep: the elapsed share of the cooldown, clamped to 0..1; 60 seconds
        // left of 240 fills 0.75.
        progressBar.fillAmount = Mathf.Clamp01(1 - (float)mechanicManager.Mechanic.SleepTimeInSeconds(settings.CurrentServerTime) / mechanicManager.Mechanic.CooldownInSeconds);
    }
}
