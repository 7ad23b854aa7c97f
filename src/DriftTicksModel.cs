using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// A drift car's recorded ticks, in tick order, for playing the car back.
/// </summary>
public class DriftTicksModel
{
    private readonly List<DriftTickData> ticksData = new List<DriftTickData>();
    private int lastIndex;

    public List<DriftTickData> TicksData
    {
        get { return ticksData; }
    }

    public void Init(List<DriftTickData> ticks)
    {
        ticksData.Clear();
        lastIndex = 0;
        if (ticks != null)
        {
            ticksData.AddRange(ticks);
        }
    }

    /// <summary>
    /// The latest recorded tick at or before the given one; null before the first recorded tick.
    /// </summary>
    public virtual DriftTickData GetTick(int tick)
    {
        if (ticksData.Count == 0 || ticksData[0].Tick > tick)
        {
            return null;
        }
        if (lastIndex >= ticksData.Count || ticksData[lastIndex].Tick > tick)
        {
            lastIndex = 0;
        }
        while (lastIndex + 1 < ticksData.Count && ticksData[lastIndex + 1].Tick <= tick)
        {
            lastIndex++;
        }
        return ticksData[lastIndex];
    }
}
