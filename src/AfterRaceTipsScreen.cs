using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip after a lost race: its title, text and a main button that does what the tip offers; the
/// other button goes on without it.
/// </summary>
public class AfterRaceTipsScreen : PlanimatedScreen
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text messageText;
    [SerializeField]
    private Text primaryButtonText;

    private RaceDebriefPopupConfig config;

    public void Init(RaceDebriefPopupConfig config)
    {
        this.config = config;
        titleText.text = config.TitleKey.Localize();
        messageText.text = config.MessageKey.Localize();
        primaryButtonText.text = config.PrimaryButtonKey.Localize();
    }

    public void OnPrimaryButton()
    {
        CloseScreen(config.OnPrimaryButtonPressed);
    }

    public void OnAdditionalButton()
    {
        CloseScreen(config.OnAdditionalButtonPressed);
    }

    public override void OnBackPressed()
    {
        OnAdditionalButton();
    }
}
