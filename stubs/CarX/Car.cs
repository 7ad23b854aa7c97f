// Stand-in for the car physics library's Car component (the library can't be had here): the least motion the game reads, stepped by Simulator.FixedTick; no tyres, suspension or collisions.
using UnityEngine;
using CarX.Internal;

namespace CarX
{
    public class Car : MonoBehaviour
    {
        private const float Gravity = 9.81f;
        private const float RollingResistance = 0.015f;
        private const float AirDrag = 0.4f;
        private const float Wheelbase = 2.5f;
        private const float DefaultWheelRadius = 0.3f;
        private const float DefaultLockAngle = 35f;
        // Seconds the velocity's direction takes to follow the heading: what makes a steered car slide.
        private const float SlideLag = 0.35f;
        private const float FreeRevRate = 8000f;
        private const float ClutchRate = 4000f;

        [SerializeField] private CarDesc carDesc = new CarDesc();
        private readonly IWheel[] wheels = { new Wheel(), new Wheel(), new Wheel(), new Wheel() };
        private float steer;
        private int gear = 1;
        private bool engineWorks;
        private float speed;
        private float rpm;
        private float longAccel;
        private float velocityYaw;
        private bool velocityYawSet;

        public double Accelerate { get; set; }
        // A car stands on its brake until the game releases it.
        public float Brake { get; set; } = 1f;
        public float Starter { get; set; }
        public float TurboPressure { get; set; }
        public float BlowOff { get; set; }
        public int Gear { get { return gear; } }
        public float Load { get { return (float)Accelerate; } }
        public float Steer { get { return steer; } }
        public bool IsEngineWorks { get { return engineWorks; } }
        public float LongAccel { get { return longAccel; } }
        public float SpeedKmh { get { return speed * 3.6f; } }
        public Vector3 Position { get { return transform.position; } }
        public float Rpm { get { return rpm; } }
        public float EngineIdleRpm { get { return carDesc.engine.idleRPM; } }
        public bool AutoClutch { get; set; }
        public bool IsShifting { get { return false; } }
        public float EngineRevLimiter { get { return carDesc.engine.revLimiter; } }
        public int NumGears { get { return carDesc.gearBox.gears.Length; } }
        public GearType GearType { get { return carDesc.gearBox.gearType; } }

        public CarDesc GetCarDesc()
        {
            return carDesc.Clone();
        }

        public void SetCarDesc(CarDesc desc)
        {
            carDesc = desc.Clone();
        }

        public void SetSteer(float steer, bool smooth = true)
        {
            this.steer = steer;
        }

        public IWheel GetWheel(WheelIndex index)
        {
            return wheels[(int)index];
        }

        public void StartEngine()
        {
            engineWorks = true;
            rpm = Mathf.Max(rpm, carDesc.engine.idleRPM);
        }

        public void StopEngine()
        {
            engineWorks = false;
        }

        public void GearUp()
        {
            if (gear < NumGears)
                gear++;
        }

        void OnEnable()
        {
            Simulator.Instance.Add(this);
        }

        void OnDisable()
        {
            Simulator.Instance.Remove(this);
        }

        // One physics step: the engine's torque at its rpm, through the gear and final drive to the
        // driven wheels, against rolling resistance, air drag and the brakes; the heading turns with
        // Steer and the velocity follows the heading with a lag.
        internal void Step(float dt)
        {
            if (dt <= 0f)
                return;
            if (!engineWorks && Starter > 0f)
                StartEngine();

            var engine = carDesc.engine;
            float mass = carDesc.mass > 0f ? carDesc.mass : 1000f;
            float radius = WheelRadius();
            float ratio = GearRatio();
            float limiter = RevLimiter();
            float throttle = engineWorks ? Mathf.Clamp01((float)Accelerate) : 0f;
            float brake = Mathf.Clamp01(Brake);
            float wheelRpm = speed / radius * ratio * 60f / (2f * Mathf.PI);

            float drive = 0f;
            if (!engineWorks)
            {
                rpm = 0f;
            }
            else if (ratio <= 0f || (brake > 0f && speed < 0.5f))
            {
                // Clutch open: the engine revs freely with the throttle.
                rpm = Mathf.MoveTowards(rpm, Mathf.Lerp(engine.idleRPM, limiter, throttle), FreeRevRate * dt);
            }
            else
            {
                // Clutch closed: a launch from high revs slips until the engine meets the wheels.
                float coupled = Mathf.Max(wheelRpm, engine.idleRPM);
                rpm = rpm > coupled ? Mathf.Max(coupled, Mathf.MoveTowards(rpm, coupled, ClutchRate * dt)) : coupled;
                if (rpm < limiter)
                    drive = Torque(rpm) * throttle * ratio / radius;
                rpm = Mathf.Min(rpm, limiter);
            }

            float grip = Mathf.Max(Friction(), 0.1f) * mass * Gravity;
            drive = Mathf.Min(drive, grip);
            float resist = RollingResistance * mass * Gravity + AirDrag * speed * speed;
            float braking = brake * Mathf.Max(carDesc.brakes.maxTorque * 4f / radius, grip * 0.9f);

            float newSpeed = speed + (drive - resist - braking) / mass * dt;
            if (newSpeed < 0f)
                newSpeed = 0f;
            longAccel = (newSpeed - speed) / dt;
            speed = newSpeed;

            float headingYaw = transform.eulerAngles.y;
            if (!velocityYawSet)
            {
                velocityYaw = headingYaw;
                velocityYawSet = true;
            }
            float lockAngle = Mathf.Abs(carDesc.frontAxle.lockAngle) > 0f ? carDesc.frontAxle.lockAngle : DefaultLockAngle;
            // A positive steer turns left.
            float yawRate = -speed / Wheelbase * Mathf.Tan(Mathf.Clamp(steer, -1f, 1f) * lockAngle * Mathf.Deg2Rad) * Mathf.Rad2Deg;
            headingYaw += yawRate * dt;
            var euler = transform.eulerAngles;
            transform.rotation = Quaternion.Euler(euler.x, headingYaw, euler.z);
            velocityYaw += Mathf.DeltaAngle(velocityYaw, headingYaw) * (1f - Mathf.Exp(-dt / SlideLag));

            var velocity = Quaternion.Euler(0f, velocityYaw, 0f) * Vector3.forward * speed;
            transform.position += velocity * dt;
            var body = GetComponent<Rigidbody>();
            if (body != null)
                body.velocity = velocity;
        }

        private float Torque(float atRpm)
        {
            var curve = carDesc.engine.torqueCurve;
            if (curve.Length == 0)
                return carDesc.engine.maxTorque;
            if (atRpm <= curve[0].rpm)
                return curve[0].torque;
            for (int i = 1; i < curve.Length; i++)
            {
                if (atRpm <= curve[i].rpm)
                    return Mathf.Lerp(curve[i - 1].torque, curve[i].torque, Mathf.InverseLerp(curve[i - 1].rpm, curve[i].rpm, atRpm));
            }
            return curve[curve.Length - 1].torque;
        }

        private float GearRatio()
        {
            var box = carDesc.gearBox;
            if (gear < 1 || gear > box.gears.Length)
                return 0f;
            return box.gears[gear - 1] * (box.finalDrive > 0f ? box.finalDrive : 1f);
        }

        private float RevLimiter()
        {
            var engine = carDesc.engine;
            if (engine.revLimiter > 0f)
                return engine.revLimiter;
            var curve = engine.torqueCurve;
            return curve.Length > 0 ? curve[curve.Length - 1].rpm : 7000f;
        }

        private float WheelRadius()
        {
            var axle = carDesc.gearBox.gearType == GearType.Front ? carDesc.frontAxle : carDesc.rearAxle;
            float radius = (axle.tyreDiam * 25.4f / 2f + axle.tyreWidth * axle.tyreProfile / 100f) / 1000f;
            return radius > 0.1f ? radius : DefaultWheelRadius;
        }

        private float Friction()
        {
            var axle = carDesc.gearBox.gearType == GearType.Front ? carDesc.frontAxle : carDesc.rearAxle;
            return axle.frictionMultiplier > 0f ? axle.frictionMultiplier : 1f;
        }
    }
}
