/// <summary>
/// Debug drift race whose player car is built with the suspension manager's current tuning, which
/// is set before base initialization.
/// </summary>
public class DriftRaceTuning : DriftRaceDebug
{
    [Inject]
    private SuspensionManager suspensionManager;

    protected override void InitRace() {
        SuspensionTuning = suspensionManager.TuningCurrent;
        base.InitRace();
    }
}
