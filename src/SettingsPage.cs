/*
 * Settings tab that mirrors Options into its toggles and dropdowns and writes each control change
 * back into Options. OnEnable refreshes every section and subscribes to screen-size changes. When
 * broadcasting is enabled, it also subscribes to broadcast start, failure and stop. OnDisable
 * removes the same handlers under the same condition. Most change handlers write the option and
 * then rerun the matching Update method, which resets the controls from Options.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;

public class SettingsPage : MonoBehaviour {
    [Inject] private SystemTools systemTools;
    [Inject] private ApplicationEventDispatcher applicationEventDispatcher;
    [Inject] private GameEventManager gameEventManager;
    [Inject] private BroadcastManager broadCastManager;
    [Inject] private UIManager uiManager;
    [Inject] private Settings settings;

    [SerializeField] private Dropdown unitsDropDown;
    [SerializeField] private Toggle musicCheckbox;
    [SerializeField] private Toggle soundCheckbox;
    [SerializeField] private Toggle gyroscopeCheckbox;
    [SerializeField] private Toggle vibrationCheckbox;
    [SerializeField] private Toggle bpAdvancedCheckbox;
    [SerializeField] private Toggle replayKitCheckbox;
    [SerializeField] private Text replayKitText;
    [SerializeField] private Toggle fpsCheckbox;
    [SerializeField] private GameObject fullScreenOptionGO;
    [SerializeField] private Toggle fullscreenCheckbox;
    [SerializeField] private Dropdown qualityDropdown;
    [SerializeField] private Text gameVersionText;
    [SerializeField] private Toggle postEffectsCheckbox;
    [SerializeField] private Toggle hdTiresCheckbox;

    /// <summary>
    /// Counts fullscreen-toggle callbacks. Only the first one is swallowed, and nothing in this
    /// class resets the count.
    /// </summary>
    private int openCounter;

    void Awake() {
        DependencyInjector.Inject(this);    
    }

    void OnEnable() {
        UpdateSettingsUnits();
        UpdateSettingsAudio();
        UpdateSettingsExperimental();
        SetQualityOptions();
        UpdateVideoSettings();
        gameVersionText.text = systemTools.GetVersionName() + " " + systemTools.GetVersionCode();
        // Subscribed on every enable and removed in OnDisable, so handlers do not pile up.
        applicationEventDispatcher.OnScreenSizeChanged += OnScreenSizeChanged;

        // Broadcast handlers are attached only when broadcasting is enabled. OnDisable checks the
        // same flag, so attach and detach pair up as long as IsEnabled gives the same answer both
        // times.
        if (!broadCastManager.IsEnabled()) {
            return;
        }

        broadCastManager.OnBroadcastStarted += UpdateSettingsExperimental;
        broadCastManager.OnBroadcastFailed += UpdateSettingsExperimental;
        broadCastManager.OnBroadcastStopped += UpdateSettingsExperimental;
    }
    
    /// <summary>
    /// Options are listed Low, Medium, High, Ultra, at positions 0 to 3. QualityLevelIndex selects
    /// by position, and OnQualityChange passes that same position to QualitySettings.
    /// </summary>
    private void SetQualityOptions() {
        qualityDropdown.ClearOptions();
        qualityDropdown.options.Add(new Dropdown.OptionData("labelQualityLow".Localize()));
        qualityDropdown.options.Add(new Dropdown.OptionData("labelQualityMedium".Localize()));
        qualityDropdown.options.Add(new Dropdown.OptionData("labelQualityHigh".Localize()));
        qualityDropdown.options.Add(new Dropdown.OptionData("labelQualityUltra".Localize()));
        qualityDropdown.value = Options.QualityLevelIndex;
        qualityDropdown.RefreshShownValue();
    }

    void OnDisable() {
        applicationEventDispatcher.OnScreenSizeChanged -= OnScreenSizeChanged;

        if (!broadCastManager.IsEnabled()) {
            return;
        }
        broadCastManager.OnBroadcastStarted -= UpdateSettingsExperimental;
        broadCastManager.OnBroadcastFailed -= UpdateSettingsExperimental;
        broadCastManager.OnBroadcastStopped -= UpdateSettingsExperimental;
    }

    void UpdateSettingsUnits() {
        // Metric is option 0 and imperial is option 1, which matches OnUnitsChange.
        unitsDropDown.options.Clear();
        unitsDropDown.options.Add(new Dropdown.OptionData("labelMetric".Localize()));
        unitsDropDown.options.Add(new Dropdown.OptionData("labelImperial".Localize()));
        unitsDropDown.value = Options.IsMetric ? 0 : 1;
        unitsDropDown.RefreshShownValue();
    }

    public void OnSettingsAudioMusicChange() {
        Options.IsMusicEnabled = musicCheckbox.isOn;
        UpdateSettingsAudio();
    }

    public void OnSettingsAudioSoundChange() {
        Options.IsSoundEnabled = soundCheckbox.isOn;
        UpdateSettingsAudio();
    }

    void UpdateSettingsAudio() {
        musicCheckbox.isOn = Options.IsMusicEnabled;
        soundCheckbox.isOn = Options.IsSoundEnabled;
    }

    public void OnSettingsExperimentalGyroscopeChange() {
        Options.IsGyroscopeEnabled = gyroscopeCheckbox.isOn;
        // Besides storing the option, this turns the device gyroscope on or off immediately.
        Input.gyro.enabled = gyroscopeCheckbox.isOn;
        UpdateSettingsExperimental();
    }

    public void OnSettingsExperimentalHapticsChange() {
        Options.IsHapticsEnabled = vibrationCheckbox.isOn;
        UpdateSettingsExperimental();
    }

    public void OnSettingsExperimentalBPAdvancedChange() {
        Options.IsBlueprintsAdvancedView = bpAdvancedCheckbox.isOn;
        UpdateSettingsExperimental();
    }

    public void OnSettingsExperimentalReplayKitChange() {
        // While a broadcast is running, the change is ignored and Options keeps its old value.
        if (broadCastManager.IsBroadcasting()) {
            return;
        }
        Options.IsReplayKitEnable = replayKitCheckbox.isOn;
        UpdateSettingsExperimental();
    }

	/// <summary>
	/// Saves the current fullscreen state into Options. The controls are refreshed only while a
	/// ProfileScreen exists.
	/// </summary>
	public void OnScreenSizeChanged () {
		bool isFullscreen = Screen.fullScreen;

		Options.IsFullscreen = isFullscreen;
        
        if(uiManager.DoesScreenExist<ProfileScreen>()) {
            UpdateVideoSettings();
        }
	}

    public void OnVideoGraphicsFPSChange() {
        Options.FramerateIsLimited = fpsCheckbox.isOn;
        UpdateVideoSettings();
    }

    /// <summary>
    /// The first callback only increments openCounter. Every later one starts
    /// ChangeScreenResolution.
    /// </summary>
    public void OnVideoWindowFullscreenChange() {
	    if (openCounter == 0) {
		    openCounter++;
	    } else {
		    StartCoroutine(ChangeScreenResolution());
	    }
    }

    /// <summary>
    /// Applies the selected index, stores it, and marks the quality level as chosen by the player.
    /// </summary>
    public void OnQualityChange() {
        QualitySettings.SetQualityLevel(qualityDropdown.value);
        Options.IsQualityLevelSettedByPlayer = true;
        Options.QualityLevelIndex = qualityDropdown.value;
    }
    
    /// <summary>
    /// Remembers the current resolution, leaves fullscreen and saves the checkbox state. It then
    /// waits two frames, and if the checkbox is on, restores fullscreen at the remembered size.
    /// </summary>
    IEnumerator ChangeScreenResolution() {
        var r = Screen.currentResolution;
        Screen.fullScreen = false;
        Options.IsFullscreen = fullscreenCheckbox.isOn;
        UpdateVideoSettings();

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        if (fullscreenCheckbox.isOn) {
            Screen.SetResolution(r.width, r.height, true);
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnDeleteDataPressed() {
        uiManager.Open<DeleteDataConfirmScreen>();
    }

    public void OnUnitsChange() {
        // Dropdown value 0 means metric; any other value means imperial.
        Options.IsMetric = unitsDropDown.value == 0;
        UpdateSettingsUnits();
    }

    void UpdateSettingsExperimental() {
        vibrationCheckbox.isOn = Options.IsHapticsEnabled;
        replayKitCheckbox.isOn = Options.IsReplayKitEnable;
        gyroscopeCheckbox.isOn = Options.IsGyroscopeEnabled;
        bpAdvancedCheckbox.isOn = Options.IsBlueprintsAdvancedView;

        // The vibration row shows only on Android and iPhone.
        var vibroShow = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        vibrationCheckbox.gameObject.SetActive(vibroShow);

        // The ReplayKit row shows only on iPhone with broadcasting enabled. During a broadcast it
        // cannot be changed and its label is half transparent.
        var replayKitShow = Application.platform == RuntimePlatform.IPhonePlayer && broadCastManager.IsEnabled();
        replayKitCheckbox.gameObject.SetActive(replayKitShow);
        if (replayKitShow) {
            replayKitCheckbox.interactable = !broadCastManager.IsBroadcasting();
            replayKitText.color = new Color(replayKitText.color.r, replayKitText.color.g, replayKitText.color.b, broadCastManager.IsBroadcasting() ? 0.5f : 1f);
        }
    }
    
    /// <summary>
    /// Syncs the frame-limit toggle from Options. The fullscreen option row is always hidden.
    /// </summary>
    void UpdateVideoSettings() {
        fpsCheckbox.isOn = Options.FramerateIsLimited;

        fullScreenOptionGO.SetActive(false);
        fullScreenOptionGO.gameObject.SetActive(false);
    }
}
