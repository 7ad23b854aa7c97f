using EVTELIX.Network.Thrift.Model;
using LiteNetLib.Utils;
using UnityEngine;

/// <summary>
/// The opponent's ticks in a real-time drift race, taken from the messages the opponent sends as
/// they arrive; the opponent's scores are those of the latest tick.
/// </summary>
public class DriftRTMTicksModel : DriftTicksModel
{
    [Inject]
    private NetworkConnector networkConnector;

    private readonly NetDataReader dataReader = new NetDataReader();

    public int Score
    {
        get { return LastTick == null ? 0 : LastTick.Score; }
    }

    public int TotalScore
    {
        get { return LastTick == null ? 0 : LastTick.TotalScore; }
    }

    private DriftTickData LastTick
    {
        get { return TicksData.Count == 0 ? null : TicksData[TicksData.Count - 1]; }
    }

    /// <summary>
    /// The race lasts raceTimeInSeconds, so that many seconds of physics ticks are expected.
    /// </summary>
    public void Init(int raceTimeInSeconds)
    {
        DependencyInjector.Inject(this);
        Init(null);
        TicksData.Capacity = Mathf.CeilToInt(raceTimeInSeconds / Time.fixedDeltaTime);
    }

    public override DriftTickData GetTick(int tick)
    {
        ReceiveTicks();
        return base.GetTick(tick);
    }

    private void ReceiveTicks()
    {
        while (networkConnector.ReceivedMessages.Count > 0)
        {
            dataReader.SetSource(networkConnector.ReceivedMessages.Dequeue());
            TicksData.Add(DriftRTMTickDataSender.Read(dataReader));
        }
    }
}
