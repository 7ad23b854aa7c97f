using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial message over the drag HUD, which it shows. It closes on the HUD action it teaches (the
/// accelerator or the gear), which is passed on to the race, and the race's time and sound come back.
/// </summary>
public class TutorialMessageScreen : ScreenController
{
    [SerializeField]
    private Text messageText;

    private DragHud hud;

    public void Init(string messageId, DragHud hud)
    {
        this.hud = hud;
        hud.Show();
        messageText.text = messageId.Localize();
        hud.OnAcceleratorDown += OnHudAction;
        hud.OnGear += OnHudAction;
    }

    private void OnHudAction()
    {
        hud.OnAcceleratorDown -= OnHudAction;
        hud.OnGear -= OnHudAction;
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        CloseScreen();
    }

    public override void OnBackPressed()
    {
        // The message goes only with the action it asks for.
    }
}
