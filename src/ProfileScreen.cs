/*
 * Profile screen made of paged tabs. Init turns the chosen tab into one index used for both the
 * flip page and the matching toggle. Awake wires the achievements and help-center toggles to open
 * their screens when switched on. On start, the controls-help tab is shown only when a gamepad is
 * present.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EVTELIX;

public class ProfileScreen : PlanimatedScreen {
    public enum StartingTab {
        Profile,
        ProfileEditSwitch,
        Settings
    }

    [Inject] private HelpshiftManager helpshiftManager;

    [SerializeField] private GameObject controlsHelpTabBtn;
    [SerializeField] private FlipPage flipPage;
    [SerializeField] private Toggle[] startingTabToggles;
    [SerializeField] private Toggle achievementToggle;
    [SerializeField] private Toggle helpCenterToggle;

    protected override void Awake() {
        base.Awake();
        // Only switching the toggle on reacts; switching it off does nothing.
        achievementToggle.onValueChanged.AddListener(enabled => {
            if (enabled) {
                uiManager.Open<ProfileAchievementsController>();
            }
        });
        helpCenterToggle.onValueChanged.AddListener(enabled => {
            if (enabled) {
                helpshiftManager.ShowFAQ();
            }
        });
    }
    
    /// <summary>
    /// The enum values serve as indices, so StartingTab's order must match the flip page order and
    /// startingTabToggles. For example, Settings is index 2.
    /// </summary>
    public void Init(StartingTab startingTab) {
        var spi = (int)startingTab;
        flipPage.Init(spi);
        startingTabToggles[spi].isOn = true;
    }

    public void OpenPrivacyPolicy() {
        Application.OpenURL("http://www.racing-game.example/policy/");
    }

    protected override void OnStart() {
        CheckControlsHelpTab();
    }

    void CheckControlsHelpTab() {
        controlsHelpTabBtn.SetActive(false);
        controlsHelpTabBtn.SetActive(systemTools.IsGamepadPresent());
    }
}
