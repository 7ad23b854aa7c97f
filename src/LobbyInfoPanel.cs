/*
 * Lobby info strip: shows a tip of the day chosen by localization prefix and, after the lobby
 * requests manager reports a change, the number of players online.
 */
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

public class LobbyInfoPanel : MonoBehaviour
{
    [Inject] private UIManager uiManager;
    [Inject] private Settings settings;
    [Inject] private LobbyRequestsManager lobbyRequestsManager;

    #region localization strings

    private const string TIP_LOCALIZATION_PREFIX = "labelTipOfTheDay_";

    #endregion localization strings

    [SerializeField]
    private Text tipLbl;
    [SerializeField]
    private Text onlineCntLbl;

    private bool needUpdate;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        lobbyRequestsManager.OnOnlinePlayersCountChange += OnPlayersChange;

        tipLbl.text = LocalizationExtensions.LocalizeByPrefix(TIP_LOCALIZATION_PREFIX);
        // Stays empty until the first count-change event arrives.
        onlineCntLbl.text = string.Empty;
    }

    private void OnDestroy()
    {
        lobbyRequestsManager.OnOnlinePlayersCountChange -= OnPlayersChange;
    }

    private void OnPlayersChange()
    {
        // The count is formatted with no decimals and followed by the localized label.
        onlineCntLbl.text = settings.UsersOnline.ToString("0") + " " + "labelPlayersOnline".Localize();
    }

    public void OnClick()
    {
    }
}
