using Drift.Race;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Plays a drift car back from recorded ticks: each physics tick the car takes the position,
/// rotation and input of the tick recorded for it.
/// </summary>
public class DriftCarTickController : DriftCarController
{
    private DriftTicksModel ticksModel;
    private int tick;

    public void Init(CarDriftRace car, DriftTicksModel ticksModel)
    {
        this.car = car;
        this.ticksModel = ticksModel;
        tick = 0;
    }

    public override void FixedTick()
    {
        tick++;
        DriftTickData data = ticksModel.GetTick(tick);
        if (data == null)
        {
            return;
        }

        car.transform.position = data.Position.ToVector3();
        car.transform.rotation = Quaternion.Euler(data.EulerAngles.ToVector3());
        car.Accelerate = data.Acceleration;
        car.CarX.Brake = Mathf.Max((float) data.Brake, (float) data.HandBrake);
        car.CarX.SetSteer(Mathf.Clamp((float) data.Steering, -1f, 1f));
    }
}
