/*
 * Replays a remote opponent from network RaceData snapshots instead of simulating it. The
 * rigidbody is kinematic and gravity-free. Each MoveCar call extrapolates the x position from the
 * snapshot's velocity and an acceleration estimated between snapshots, while height and pitch come
 * straight from the snapshot. Speed, gear, rpm and load are read from the snapshot, engine and
 * acceleration controls are ignored, and wheel spin and skid drive the WheelRotators added in
 * AddWheels. A disconnect, an engine crash or a Brake call hands the car to ordinary physics and
 * ends the replay.
 */
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
public class CarRealTimeOpponent : CarRace
{
    private readonly List<WheelRotator> wheels;

    private Vector3 startPosition;

    private RaceData raceData = new RaceData();

    private int prevVersion = 0;

    private float accel;

    private float prevVelocity;

    private bool carStoped;

    private bool isEngineWorks = false;

    private bool engineTurboCharged = false;

    public CarRealTimeOpponent() : base()
    {
        wheels = new List<WheelRotator>(4);
    }

    /// <summary>
    /// Height and pitch come from the right-side wheels. The start y is the midpoint of their
    /// computed heights, the pitch follows the line from that midpoint to the front wheel, and yaw
    /// 90 makes the car face along world x. The final position becomes the origin for snapshot
    /// positions and TrackPosition.
    /// </summary>
    public override void SetStartPosition(Vector3 pos)
    {
        var rearPoint = new Vector2(Geometry.WheelRearRight.Locator.position.z, CalculateInitPositionY(Geometry.WheelRearRight));
        var frontPoint = new Vector2(Geometry.WheelFrontRight.Locator.position.z, CalculateInitPositionY(Geometry.WheelFrontRight));
        var mid = (rearPoint + frontPoint) / 2;
        pos.y = mid.y;
        var angle = -MathfVector2.AngleX(frontPoint - mid);
        transform.rotation = Quaternion.Euler(angle, 90f, 0);

        base.SetStartPosition(pos);
        startPosition = transform.position;
    }

    /// <summary>
    /// A higher gear than the previous snapshot's plays the shift sound, and then the snapshot is
    /// replaced whole.
    /// </summary>
    public void ApplyRaceData(RaceData newRaceData)
    {
        if (newRaceData.Gear > raceData.Gear)
        {
            Sound.PlayGearSound();
        }
        raceData = newRaceData;
    }

    /// <summary>
    /// ourVersion is the local tick; the car is placed as far ahead of the snapshot as the local
    /// tick is ahead of the snapshot's version.
    /// </summary>
    public void MoveCar(ushort ourVersion)
    {
        if (CheckForStop())
        {
            return;
        }

        if (carStoped)
        {
            return;
        }

        if (prevVersion != raceData.Version)
        {
            // Acceleration is re-estimated only when a new version arrives. For example, velocity
            // going from 20 to 22 over 2 versions with fixedDeltaTime 0.02 gives 2 / 0.04 = 50.
            // Before the first snapshot, the previous version and velocity are both 0.
            accel = (raceData.Velocity - prevVelocity) / ((raceData.Version - prevVersion) * Time.fixedDeltaTime);
            prevVersion = raceData.Version;
            prevVelocity = raceData.Velocity;
        }

        var deltaTime = Time.fixedDeltaTime * (ourVersion - raceData.Version);

        // For example, velocity 20, acceleration 50 and deltaTime 0.04 give 0.8 + 50 × 0.0016 / 4
        // = 0.82.
        var dPos = raceData.Velocity * deltaTime + accel * deltaTime * deltaTime / 4;

        // Snapshot x is relative to the start, so the start x is added back; z is left unchanged.
        var newPositionX = raceData.PositionX + dPos + startPosition.x;
        Rigidbody.MovePosition(new Vector3(newPositionX, raceData.PositionY, transform.position.z));

        Rigidbody.MoveRotation(Quaternion.Euler(new Vector3(raceData.RotationX, 90, 0)));

        UpdateWheels();
    }

    /// <summary>
    /// Runs once. It flattens the car to y 0 and levels it, gives it the snapshot velocity along x
    /// under physics, and stops the wheel rotators.
    /// </summary>
    public void StopCar()
    {
        if (carStoped)
        {
            return;
        }
        carStoped = true;
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        transform.rotation = Quaternion.Euler(0, 90, 0);
        Rigidbody.isKinematic = false;
        Rigidbody.velocity = new Vector3(raceData.Velocity, 0, 0);
        foreach (var wheel in wheels)
        {
            wheel.enabled = false;
        }
    }

    public override float SpeedKMH
    {
        get { return raceData.Speed; }
    }

    public override float Speed
    {
        get { return raceData.Speed; }
    }

    public override int Gear
    {
        get { return raceData.Gear; }
    }

    public override float Rpm
    {
        get { return raceData.RPM; }
    }

    public override float Load
    {
        // Load arrives scaled by 1000, so 750 becomes 0.75.
        get { return (float)raceData.Load / 1000; }
    }

    public override float Steer
    {
        get { return 0; }
    }

    public override bool IsEngineWorks()
    {
        return isEngineWorks;
    }

    public override bool EngineTurboCharged()
    {
        return engineTurboCharged;
    }

    /// <summary>
    /// Relies on each WheelIndex value matching the list order front-left, front-right, rear-left,
    /// rear-right built in AddWheels.
    /// </summary>
    public override float GetSkidVolume(CarX.WheelIndex index)
    {
        return wheels[(int)index].SkidVolume;
    }

    public override void GetEngineTurboParams(out float curTurboPressure, out float blowOff)
    {
        blowOff = 0;
        curTurboPressure = 0;
    }

    /// <summary>
    /// Requires StartEngine first and a snapshot speed above zero.
    /// </summary>
    public override bool CarStarted()
    {
        return isEngineWorks && raceData.Speed > Mathf.Epsilon;
    }

    public override void StartEngine()
    {
        isEngineWorks = true;
    }

    public override void StartAcceleration()
    {
        // Do nothing
    }

    public override void StopAcceleration()
    {
        // Do nothing
    }

    /// <summary>
    /// Unlike StopCar, it keeps the current pose, adds drag so the car slows, and leaves the wheels
    /// turning. Because carStoped is set, later StopCar calls do nothing and MoveCar no longer
    /// moves the car.
    /// </summary>
    public override void Brake()
    {
        carStoped = true;
        Rigidbody.isKinematic = false;
        Rigidbody.velocity = new Vector3(raceData.Velocity, 0, 0);
        Rigidbody.drag = 1;
    }

    /// <summary>
    /// Only the sound component is copied, taken from a temporary instance of the physics prefab
    /// that is then destroyed.
    /// </summary>
    protected override void CopyComponents(GameObject physics)
    {
        physics = Instantiate(physics);
        Sound = CopyComponent(physics.GetComponent<CarSound>());
        Destroy(physics);
    }

    /// <summary>
    /// Wheel geometry is set up before InitWheels attaches rotators and smoke to the wheel
    /// locators.
    /// </summary>
    protected override void InitPhysics(CarDetails details, SurfaceDetails surfaceDetails = null)
    {
        InitRigidbody();
        Rigidbody.useGravity = false;
        Rigidbody.isKinematic = true;
        Rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        engineTurboCharged = details.TurboCharged;
        RayTracer = new FastRayTracer();

        InitWheelsGeometry(details);
        InitWheels(details);
    }

    protected override void StabilizePhysics()
    {
        // Do nothing
    }

    /// <summary>
    /// Does not call the base wheel setup, so there are no skidmarks or real-wheel smoke here. It
    /// adds only rotators, plus smoke on the driven axle fed from race data.
    /// </summary>
    protected override void InitWheels(CarDetails carDetails)
    {
        AddWheels(carDetails);
        bool front = carDetails.GearType == GearType.GEAR_FWD;

        var leftWheel = front ? Geometry.WheelFrontLeft : Geometry.WheelRearLeft;
        var rightWheel = front ? Geometry.WheelFrontRight : Geometry.WheelRearRight;

        InitWheelEffects(leftWheel.Locator, front, false);
        InitWheelEffects(rightWheel.Locator, front, true);
    }

    private void AddWheels(CarDetails carDetails)
    {
        wheels.Add(Geometry.WheelFrontLeft.Locator.gameObject.AddComponent<WheelRotator>());
        wheels[0].Init(carDetails.TyresFrontWidth, carDetails.TyresFrontDiam);

        wheels.Add(Geometry.WheelFrontRight.Locator.gameObject.AddComponent<WheelRotator>());
        wheels[1].Init(carDetails.TyresFrontWidth, carDetails.TyresFrontDiam);

        wheels.Add(Geometry.WheelRearLeft.Locator.gameObject.AddComponent<WheelRotator>());
        wheels[2].Init(carDetails.TyresRearWidth, carDetails.TyresRearDiam);

        wheels.Add(Geometry.WheelRearRight.Locator.gameObject.AddComponent<WheelRotator>());
        wheels[3].Init(carDetails.TyresRearWidth, carDetails.TyresRearDiam);
    }

    private void InitWheelEffects(Transform locator, bool front, bool right)
    {
        var prefab = Resources.Load<GameObject>("CarVfx/SmokeOnStart" + (right ? "Right" : "Left"));
        var smoker = prefab.Instantiate(locator).GetComponent<SmokeOnStart>();
        var wheelData = new FakeWheelDataForSmoke(front, locator, raceData);
        smoker.InitSmokeOnStart(wheelData);
    }

    public override double Accelerate
    {
        get
        {
            return 0;
        }
        set
        {
            // For set accelerate - we have do nothing.
        }
    }

    private bool CheckForStop()
    {
        if (raceData.SmileType != SmileType.Disconnect && raceData.SmileType != SmileType.EngineCrashed)
        {
            return false;
        }
        StopCar();
        return true;
    }

    private void UpdateWheels()
    {
        // Both wheels of an axle share that axle's spin and skid values, and skid volume is scaled
        // down by 1000 as Load is.
        wheels[0].UpdateWheel(raceData.FrontW, raceData.FrontSkidVolume / 1000);
        wheels[1].UpdateWheel(raceData.FrontW, raceData.FrontSkidVolume / 1000);
        wheels[2].UpdateWheel(raceData.RearW, raceData.RearSkidVolume / 1000);
        wheels[3].UpdateWheel(raceData.RearW, raceData.RearSkidVolume / 1000);
    }

    public override float TrackPosition
    {
        get
        {
            return transform.position.x - startPosition.x;
        }
    }

    public override bool IsForwardGearType
    {
        get
        {
            return false;
        }
    }
}
