using UnityEngine;

/// <summary>
/// Briefing of the rumble event: shows the rumble the player is in, kept in the session, with the
/// same picture as its loading screen.
/// </summary>
public class RandomRumbleScreen : PlanimatedScreen
{
    [SerializeField]
    private LoadingRumble rumbleView;
    [SerializeField]
    private GameObject noRumble;

    protected override void OnStart()
    {
        var info = settings.Profile.Session.RumbleInfo;
        bool inRumble = info != null && info.Rumble != null;
        noRumble.SetActive(!inRumble);
        rumbleView.gameObject.SetActive(inRumble);
        if (inRumble)
        {
            rumbleView.Init(info.Rumble);
        }
    }
}
