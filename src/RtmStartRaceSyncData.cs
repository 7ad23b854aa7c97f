using LiteNetLib.Utils;

/// <summary>
/// The message two real-time drift racers exchange to agree on the start: the start time in
/// DateTime ticks, or 0 from the side that asks for it.
/// </summary>
public class RtmStartRaceSyncData
{
    public long startTime;

    public void ToBytes(NetDataWriter writer)
    {
        writer.Put(startTime);
    }

    public void FromBytes(NetDataReader reader)
    {
        startTime = reader.GetLong();
    }
}
