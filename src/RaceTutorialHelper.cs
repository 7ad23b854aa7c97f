/*
 * Drives tutorial hints during a drag race through its Update, which its owner has to call every
 * frame. The constructor hooks the HUD's gear event to hide the gear pointer and its nitro event
 * to record nitro use in the profile, then turns the accelerator pointer on. Update gates the
 * nitro pointer, a one-time shift message and the gear pointer on throttle, race tick and the
 * player's shift grade.
 */
using UnityEngine;

public class RaceTutorialHelper
{
    [Inject]
    private EVTELIX.Settings settings;

    private readonly DragRace race;
    private readonly DragRaceEnvironment env;
    private readonly System.Action showShiftGearsMessage;
    private bool shiftGearsMessageWasShown;
    private const float DEFAULT_NITRO_TUTORDELAY = 1.5f;
    private float nitroTutorDelay = DEFAULT_NITRO_TUTORDELAY;

    public RaceTutorialHelper(DragRaceEnvironment env, DragRace race, System.Action showShiftGearsMessage)
    {
        DependencyInjector.Inject(this);
        this.env = env;
        this.race = race;
        this.showShiftGearsMessage = showShiftGearsMessage;
        race.DragHud.OnGear += () =>
        {
            race.DragHud.GearTutorPointerEnabled = false;
        };
        race.DragHud.OnNitro += () =>
        {
            if (null != settings.Profile && null != settings.Profile.CrossSessionData)
            {
                settings.Profile.CrossSessionData.UsedNitro = true;
            }
        };
        race.DragHud.AccelTutorPointerEnabled = true;
    }

    private void UpdateNitrotutor()
    {
        // While nitro is unused in the profile, available, past first gear and no gear pointer is
        // up, a 1.5 second delay counts down before the pointer shows. If a condition fails with
        // the pointer up, it is hidden and the delay reset; with the pointer down, a partly run
        // delay keeps its remaining time.
        if (settings.Profile != null && !settings.Profile.CrossSessionData.UsedNitro && race.DragHud.HasNitro && race.DragHud.Gear > 1 && !race.DragHud.GearTutorPointerEnabled)
        {
            nitroTutorDelay -= Time.deltaTime;
            if (nitroTutorDelay <= 0)
            {
                race.DragHud.NitroTutorPointerEnabled = true;
                return;
            }
        }
        if (!race.DragHud.NitroTutorPointerEnabled)
        {
            return;
        }
        race.DragHud.NitroTutorPointerEnabled = false;
        nitroTutorDelay = DEFAULT_NITRO_TUTORDELAY;
    }

    public void Update()
    {
        // The accelerator pointer shows only before the start, in first gear, with rpm under a
        // third of the rev limiter, e.g. below 2500 for a 7500 limiter.
        race.DragHud.AccelTutorPointerEnabled = !race.DragHud.RaceStarted && env.PlayerCar.Rpm < env.PlayerCar.CarX.EngineRevLimiter/3f && race.DragHud.Gear <= 1;
        // Nothing further happens until the throttle is above 0.9 and the race tick is past 275.
        if (env.PlayerCar.CarX.Accelerate <= 0.9f || race.Tick <= 275)
        {
            return;
        }

        UpdateNitrotutor();

        if (env.PlayerController.ShiftGrade != Grade.PERFECT && env.PlayerController.ShiftGrade != Grade.OVERREV)
        {
            return;
        }

        // The first perfect or over-rev shift shows the message once; later ones point at gear-up
        // only in gears between first and top.
        if (!shiftGearsMessageWasShown)
        {
            shiftGearsMessageWasShown = true;
            showShiftGearsMessage();
        }
        else if (race.DragHud.Gear > 1 && race.DragHud.Gear < env.PlayerCar.CarX.NumGears)
        {
            race.DragHud.GearTutorPointerEnabled = true;
        }
    }
}
