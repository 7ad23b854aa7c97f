using System;
using EVTELIX;

/// <summary>
/// Story messages of the career: a race may have a message before it is entered, at its start and
/// after it is won or lost, each a localized message prefix "stage-race-moment" (one-based stage
/// and race numbers). A moment without a message calls back at once.
/// </summary>
public class CareerManager
{
    [Inject]
    private UIManager uiManager;

    [Inject]
    private Settings settings;

    public void ProcessBeforeRace(Action onDone)
    {
        ShowRacePopup(settings.Profile.Career.CurrentStageNr, settings.Profile.Career.CurrentRaceNr, "before", onDone);
    }

    public void ProcessRaceStart(Action onDone)
    {
        ShowRacePopup(settings.Profile.Career.CurrentStageNr, settings.Profile.Career.CurrentRaceNr, "start", onDone);
    }

    /// <summary>
    /// The message belongs to the race just run, which the session kept before the profile moved on.
    /// </summary>
    public void ProcessRaceEnd(bool win, Action onDone)
    {
        var session = settings.Profile.Session;
        ShowRacePopup(session.CareerPrevStageIndex, session.CareerPrevRaceIndex, win ? "win" : "lose", onDone);
    }

    public void ShowCareerPopup(string prefix, Action onClosed)
    {
        CareerMessageScreen screen = uiManager.Open<CareerMessageScreen>();
        screen.OnCloseCallback = onClosed;
        screen.Init(prefix);
    }

    private void ShowRacePopup(int stage, int race, string moment, Action onDone)
    {
        string prefix = (stage + 1) + "-" + (race + 1) + "-" + moment;
        if (stage < 0 || race < 0 || !Localization.Exists(prefix + "-message"))
        {
            onDone.Fire();
            return;
        }
        ShowCareerPopup(prefix, onDone);
    }
}
