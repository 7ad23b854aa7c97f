using System;
using EVTELIX.Network.Thrift.Model;

public abstract class AbstractRealtimeGameManager
{
    [Inject]
    protected EVTELIX.Network.Client Client;

    [Inject]
    protected UIManager UIManager;

    // The found race's token, sent with its start and end requests; Stop drops it.
    protected string Token;

    public abstract void StartRace();

    // The bet round before the race: a status poll or the player's move, answered with the round
    // as it stands.
    public abstract void SendBetRequest(RealtimeBetRequestType type, Action<RealtimeBetResponse> onSuccess, Action onFailure);

    protected void SendBet(Operation operation, RealtimeBetRequestType type, Action<RealtimeBetResponse> onSuccess, Action onFailure)
    {
        RealtimeBetRequest request = new RealtimeBetRequest { Token = Token, Type = type };
        Client.SendWithoutLock(operation, request, onSuccess, e =>
        {
            onFailure.Fire();
            return false;
        });
    }

    public virtual void Stop()
    {
        Token = null;
    }
}
