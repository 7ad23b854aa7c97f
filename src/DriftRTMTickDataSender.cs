/*
 * Each physics tick, this class builds one DriftTickData from the input model, the car transform
 * and the race tracker. It serializes that data into a single reused NetDataWriter and sends it
 * reliably and in order through the injected NetworkConnector. Init must run before the first
 * FixedTick, because it injects the connector and resets the tick counter. Read must undo Write
 * exactly: same fields, same order, same types, or every later field in the packet is misread.
 */
using Drift.Hud;
using Drift.Race.Tracking;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using LiteNetLib;
using LiteNetLib.Utils;

/// <summary>
/// Sends the player's car state to the opponent each physics tick of a real-time drift race: the
/// input, the position and rotation in fixed point, and the scores.
/// </summary>
public class DriftRTMTickDataSender
{
    /// <summary>
    /// Stays null until DependencyInjector.Inject runs in Init, so calling FixedTick before Init
    /// fails when it sends.
    /// </summary>
    [Inject]
    private NetworkConnector networkConnector;

    /// <summary>
    /// A single buffer is reused for every tick, so it is reset before each write.
    /// </summary>
    private readonly NetDataWriter dataWriter = new NetDataWriter();
    private CarDriftRace car;
    private IInputModel input;
    private DriftRaceTracker raceTracker;
    private int tick;

    public void Init(CarDriftRace car, IInputModel input, DriftRaceTracker raceTracker)
    {
        DependencyInjector.Inject(this);
        this.car = car;
        this.input = input;
        this.raceTracker = raceTracker;
        // Resetting here lets one sender serve a new race; the first FixedTick after Init then
        // sends tick 1.
        tick = 0;
    }

    /// <summary>
    /// Returns the tick sent, which the race keeps for its replay.
    /// </summary>
    public DriftTickData FixedTick()
    {
        // The counter is incremented before it is used, so ticks sent run 1, 2, 3 and so on, with
        // no tick 0.
        tick++;
        DriftTickData data = new DriftTickData
        {
            Tick = tick,
            Acceleration = input.Acceleration,
            Brake = input.Brake,
            HandBrake = input.HandBrake,
            Steering = input.Steering,
            Position = car.Position.ToVector3Q(),
            EulerAngles = car.transform.eulerAngles.ToVector3Q(),
            Score = raceTracker.Score,
            TotalScore = raceTracker.TotalScore
        };

        // Without this reset the bytes of earlier ticks would stay in the buffer and be sent again
        // before this tick's bytes.
        dataWriter.Reset();
        Write(dataWriter, data);
        networkConnector.Send(dataWriter, SendOptions.ReliableOrdered);
        return data;
    }

    /// <summary>
    /// Wire layout: the tick, then four floats for the input, then three Position and three
    /// EulerAngles components, then Score and TotalScore. Read takes these back with GetInt or
    /// GetFloat in exactly this order.
    /// </summary>
    public static void Write(NetDataWriter writer, DriftTickData data)
    {
        writer.Put(data.Tick);
        // The cast makes this field go out as a float, which matches the GetFloat that Read uses
        // for it.
        writer.Put((float) data.Acceleration);
        writer.Put((float) data.Brake);
        writer.Put((float) data.HandBrake);
        writer.Put((float) data.Steering);
        // Read takes each of the six fixed-point components back with GetInt.
        writer.Put(data.Position.X);
        writer.Put(data.Position.Y);
        writer.Put(data.Position.Z);
        writer.Put(data.EulerAngles.X);
        writer.Put(data.EulerAngles.Y);
        writer.Put(data.EulerAngles.Z);
        writer.Put(data.Score);
        writer.Put(data.TotalScore);
    }

    public static DriftTickData Read(NetDataReader reader)
    {
        return new DriftTickData
        {
            Tick = reader.GetInt(),
            Acceleration = reader.GetFloat(),
            Brake = reader.GetFloat(),
            HandBrake = reader.GetFloat(),
            Steering = reader.GetFloat(),
            Position = new Vector3Q { X = reader.GetInt(), Y = reader.GetInt(), Z = reader.GetInt() },
            EulerAngles = new Vector3Q { X = reader.GetInt(), Y = reader.GetInt(), Z = reader.GetInt() },
            Score = reader.GetInt(),
            TotalScore = reader.GetInt()
        };
    }
}
