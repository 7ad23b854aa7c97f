using System;
using System.Collections.Generic;
using LiteNetLib;
using LiteNetLib.Utils;

/// <summary>
/// The peer-to-peer link of a real-time race: the opponent's messages wait in ReceivedMessages
/// until the race reads them, and a lost link is reported through OnConnectedChange. Nothing in
/// the game opens a link here, so it stays closed and a race runs against a bot.
/// </summary>
public class NetworkConnector
{
    // Seconds without a message before the link counts as lost: long while searching, short once
    // the race runs.
    private const float DEFAULT_TIMEOUT = 30f;
    private const float INGAME_TIMEOUT = 5f;

    private readonly Queue<byte[]> receivedMessages = new Queue<byte[]>();

    public event Action<bool> OnConnectedChange;

    public Queue<byte[]> ReceivedMessages { get { return receivedMessages; } }
    public bool Connected { get; private set; }
    public bool IsRunning { get; private set; }
    public float Timeout { get; private set; }

    public NetworkConnector()
    {
        Timeout = DEFAULT_TIMEOUT;
    }

    public void Send(NetDataWriter writer, SendOptions options)
    {
        // Without an open link a message has nowhere to go and is dropped, as on a lost link.
    }

    public void SetIngameTimeout()
    {
        Timeout = INGAME_TIMEOUT;
    }

    public void Stop()
    {
        bool wasConnected = Connected;
        IsRunning = false;
        Connected = false;
        receivedMessages.Clear();
        Timeout = DEFAULT_TIMEOUT;
        if (wasConnected)
        {
            OnConnectedChange.Fire(false);
        }
    }
}
