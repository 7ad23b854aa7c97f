/// <summary>
/// The state of a real-time bet round: how long a turn waits for the player before the round goes
/// on to the race by itself.
/// </summary>
public class RealtimeBetStatus
{
    private const float TURN_TIMEOUT = 10f;

    public float TimeoutDuration { get { return TURN_TIMEOUT; } }
}
