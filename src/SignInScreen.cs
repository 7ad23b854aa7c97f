/*
 * Validates a login and password locally, then hands them to LoginManager behind a loading
 * overlay. In debug builds it also shows a server dropdown built from FirstSceneInitializer.Hosts
 * plus an OFFLINE entry. Choosing an entry updates Options and either reloads a scene or points
 * the network client at the chosen host and port. The buttonPressed flag blocks repeated presses
 * until validation fails or the login reports an error.
 */
using EVTELIX;
using EVTELIX.Network;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SignInScreen : PlanimatedScreen
{
    [Inject]
    private Client client;

    [Inject]
    private LoginManager loginManager;

    [Inject]
    private PlayerManager playerManager;

	[Inject]
	private GameEventManager gameEventManager;

	[SerializeField]
	private Dropdown serverConfig;

    [SerializeField]
    private InputField login;

    [SerializeField]
    private InputField password;

    [SerializeField]
    private Button startGame;

    [SerializeField]
    private Button restorePassword;

    /// <summary>
    /// Blocks double submission. It is cleared on each validation failure and in the login error
    /// callback, but never on the success path.
    /// </summary>
    private bool buttonPressed;

    private Dictionary<string, string> hosts;

    /// <summary>
    /// Maps dropdown index to host key, filled in the same order as the options so the index given
    /// to OnHostSelected maps back to its key.
    /// </summary>
    private List<string> serverTagsDropdown = new List<string>();

    protected override void OnStart()
    {
        startGame.onClick.AddListener(OnStartGamePressed);
        restorePassword.onClick.AddListener(OnRestorePassword);
        InitServerDropdown();
    }

    private void InitServerDropdown()
    {
        // In release builds the dropdown is hidden and left unpopulated, so hosts stays null.
        serverConfig.gameObject.SetActive(Debug.isDebugBuild);
        if (!Debug.isDebugBuild) return;
        hosts = new Dictionary<string, string>(FirstSceneInitializer.Hosts);
        // OFFLINE has an empty address and is handled separately in OnHostSelected, so it never
        // reaches the host:port parsing; Add requires that the copied hosts lack this key.
        hosts.Add("OFFLINE", string.Empty);
        serverConfig.options.Clear();
        int index = 0;
        foreach (var host in hosts)
        {
            serverConfig.options.Add(new Dropdown.OptionData(host.Key));
            serverTagsDropdown.Add(host.Key);
            if (host.Key == Options.HostTag)
            {
                // Preselects the entry matching the current HostTag; if none matches, the dropdown
                // keeps its value. The listener is attached only after this loop, so preselecting
                // here does not trigger OnHostSelected.
                serverConfig.value = index;
            }
            index++;
        }

        serverConfig.onValueChanged.AddListener(OnHostSelected);
    }

    public override void OnBackPressed()
    {
        CloseScreen(() => uiManager.Open<WelcomeScreen>(null, false));
    }

    private void OnStartGamePressed()
    {
        if (buttonPressed)
        {
            return;
        }

        buttonPressed = true;

        var username = login.text;
        // Turns a null text into an empty string, so the Length checks below cannot throw.
        if (string.IsNullOrEmpty(username)) username = string.Empty;

        var pass = password.text;
        if (string.IsNullOrEmpty(pass)) pass = string.Empty;

        // Both fields must be 3 to 30 characters inclusive; "ab" or a 31-character password falls
        // to the else branch.
        if (username.Length >= 3 && username.Length <= 30 && pass.Length >= 3 && pass.Length <= 30)
        {
            // A username passes if it matches either the player-name pattern or the email pattern
            // from the network constants.
            if (Regex.IsMatch(username, EVTELIX.Network.Thrift.Model.network_commonConstants.PATTERN_PLAYER_NAME, RegexOptions.Singleline) ||
                Regex.IsMatch(username, EVTELIX.Network.Thrift.Model.network_commonConstants.PATTERN_PLAYER_EMAIL, RegexOptions.Singleline))
            {
				uiManager.Loading.ShowLoadingTips(() =>
                {
                    // Only the error callback resets buttonPressed; a successful login leaves the
                    // flag set.
                    loginManager.LoginExistingProfile(username, pass, null, ex => buttonPressed = false);
                });
            }
            else
            {
                uiManager.Alert.Message("labelLoginInvalidCharacters", "buttonLabelOk", true);
                buttonPressed = false;
            }
        }
        else
        {
            // Only the first failing rule is reported: a two-character login with a 40-character
            // password shows only the short-login alert.
            if (username.Length < 3)
            {
                uiManager.Alert.Message("labelLoginTooShort", "buttonLabelOk", true);
            }
            else if (username.Length > 30)
            {
                uiManager.Alert.Message("labelLoginTooBig", "buttonLabelOk", true);
            }
            else if (pass.Length < 3)
            {
                uiManager.Alert.Message("labelPasswordTooShort", "buttonLabelOk", true);
            }
            else if (pass.Length > 30)
            {
                uiManager.Alert.Message("labelPasswordTooBig", "buttonLabelOk", true);
            }

            buttonPressed = false;
        }
    }

    private void OnRestorePassword()
    {
        uiManager.Open<ProfileEditPopupScreen>(null, false).Init(ProfileEditPopupScreen.PopupMode.RestorePassword);
    }

    private void OnHostSelected(int hostIndex)
    {
        if (hostIndex < 0 || hostIndex >= serverTagsDropdown.Count)
        {
            return;
        }

        // Selections with an unknown key, or the host already in use, change nothing.
        var hostKey = serverTagsDropdown[hostIndex];
        if (!hosts.ContainsKey(hostKey)) return;
        if (Options.HostTag == hostKey) return;
        // Switching to OFFLINE clears the start-initialised flag and the UI, then loads the Lobby
        // scene without touching the client.
        if (hostKey == "OFFLINE")
        {
			SceneInitializer.AppStartInitialized = false;
			uiManager.ClearOnlyForTests();
            uiManager.LoadScene(SceneName.Lobby);
        }
        else
        {
            // Leaving OFFLINE reloads the First scene with the dependency cache cleared; the
            // client host and port are still set right afterwards.
            if (Options.HostTag == "OFFLINE")
            {
                SceneInitializer.AppStartInitialized = false;
                uiManager.ClearOnlyForTests();
                DependencyInjector.ClearCache();
                uiManager.LoadScene(SceneName.First);

            }
            // Host values have the form name:port, so a value like host:7000 gives Host "host" and
            // Port 7000.
            var connectionIp = hosts[hostKey].Split(':');
            client.Host = connectionIp[0];
			client.Port = int.Parse(connectionIp[1]);
        }

        // Options are updated last, so each branch above still sees the previous HostTag while it
        // runs.
        Options.HostTag = hostKey;
		Options.Host = hosts[hostKey];

    }
}
