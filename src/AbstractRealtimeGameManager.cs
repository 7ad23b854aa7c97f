public abstract class AbstractRealtimeGameManager
{
    [Inject]
    protected EVTELIX.Network.Client Client;

    [Inject]
    protected UIManager UIManager;

    // The found race's token, sent with its start and end requests; Stop drops it.
    protected string Token;

    public abstract void StartRace();

    public virtual void Stop()
    {
        Token = null;
    }
}
