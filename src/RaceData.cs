/*
 * Packs a car's race state into a LiteNetLib writer and reads it back in the same order. The
 * stream carries no names or lengths, so the two methods must stay field-for-field in step.
 */
using LiteNetLib.Utils;

/// <summary>
/// State of a real-time racer's car, sent to the opponent each physics tick: position, speed,
/// engine and wheels, the emote shown and the agreed start time.
/// </summary>
public class RaceData
{
    public ushort Version;
    public float Velocity;
    public float PositionX;
    public float PositionY;
    public float RotationX;
    public ushort FrontW;
    public ushort RearW;
    public ushort FrontSkidVolume;
    public ushort RearSkidVolume;
    public ushort RPM;
    public byte Gear;
    public float Speed;
    public ushort Load;
    public SmileType SmileType;
    public float Smoke;
    public float Acceleration;
    public long StartTime;

    public void ToBytes(NetDataWriter writer)
    {
        // Ushort fields are written as ints and cast back to ushort on read, so both sides depend
        // on this same widening.
        writer.Put((int)Version);
        writer.Put(Velocity);
        writer.Put(PositionX);
        writer.Put(PositionY);
        writer.Put(RotationX);
        writer.Put((int)FrontW);
        writer.Put((int)RearW);
        writer.Put((int)FrontSkidVolume);
        writer.Put((int)RearSkidVolume);
        writer.Put((int)RPM);
        writer.Put(Gear);
        writer.Put(Speed);
        writer.Put((int)Load);
        // The emote is cast to a byte, which keeps only the low 8 bits of SmileType.
        writer.Put((byte)SmileType);
        writer.Put(Smoke);
        writer.Put(Acceleration);
        writer.Put(StartTime);
    }

    public void FromBytes(NetDataReader reader)
    {
        // Fields must be read in exactly the order they are written; a new field has to go in the
        // same place in both methods.
        Version = (ushort)reader.GetInt();
        Velocity = reader.GetFloat();
        PositionX = reader.GetFloat();
        PositionY = reader.GetFloat();
        RotationX = reader.GetFloat();
        FrontW = (ushort)reader.GetInt();
        RearW = (ushort)reader.GetInt();
        FrontSkidVolume = (ushort)reader.GetInt();
        RearSkidVolume = (ushort)reader.GetInt();
        RPM = (ushort)reader.GetInt();
        Gear = reader.GetByte();
        Speed = reader.GetFloat();
        Load = (ushort)reader.GetInt();
        SmileType = (SmileType)reader.GetByte();
        Smoke = reader.GetFloat();
        Acceleration = reader.GetFloat();
        // StartTime is the only 8-byte field, and it closes the message.
        StartTime = reader.GetLong();
    }
}
