/*
 * Replay-screen HUD that, after the base Hud setup, loads the lobby scene when its button is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayHud : Hud
{
    [SerializeField] private Button lobby;

    protected override void Awake()
    {
        // Runs the base setup first; the listener below uses uiManager, which is provided by the
        // base class.
        base.Awake();
        lobby.onClick.AddListener(() => { uiManager.LoadScene(SceneName.Lobby); });
    }
}
