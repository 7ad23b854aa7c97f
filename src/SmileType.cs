/// <summary>
/// Emotes a real-time racer shows over its car; the HUD's buttons name them, and the last two are
/// shown for the opponent by the race itself.
/// </summary>
public enum SmileType
{
    None,
    Happy,
    Laugh,
    Cool,
    Sad,
    Angry,
    EngineCrashed,
    Disconnect,
}
