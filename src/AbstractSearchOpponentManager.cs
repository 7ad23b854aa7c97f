using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public abstract class AbstractSearchOpponentManager
{
    [Inject]
    protected EVTELIX.Network.Client Client;

    private Action<string> onConnected;
    private Action onDisconnected;

    // Raised by ResetConnection and each new search, so answers to an abandoned search are dropped.
    private int searchNumber;

    public void SetOnConnected(Action<string> callback)
    {
        onConnected = callback;
    }

    public void SetOnDisconnected(Action callback)
    {
        onDisconnected = callback;
    }

    public void ResetConnection()
    {
        searchNumber++;
    }

    public void SendSearchOpponentRequest(Action<OpponentGame> onSuccess, Action onFailure)
    {
        int number = ++searchNumber;
        Search(delegate(OpponentGame opponent, string token, bool botRace)
        {
            if (number != searchNumber)
            {
                return;
            }
            onSuccess.Fire(opponent);
            Connect(token, botRace);
        }, delegate
        {
            if (number == searchNumber)
            {
                onFailure.Fire();
            }
        });
    }

    // Sends the search to the game's server; onFound gets the opponent, the race token and whether it is a bot race.
    protected abstract void Search(Action<OpponentGame, string, bool> onFound, Action onFailure);

    // A bot race needs no link to the opponent. A live race needs the realtime relay, which this build has no client for.
    protected virtual void Connect(string token, bool botRace)
    {
        if (botRace)
        {
            onConnected.Fire(token);
            return;
        }
        Debug.LogWarning("No realtime connection to the opponent can be made");
        onDisconnected.Fire();
    }
}
