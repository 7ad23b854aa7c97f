// Stand-in for the car physics library's Car component (the library can't be had here): it holds what the game sets; nothing is simulated.
using UnityEngine;
using CarX.Internal;

namespace CarX
{
    public class Car : MonoBehaviour
    {
        [SerializeField] private CarDesc carDesc = new CarDesc();
        private readonly IWheel[] wheels = { new Wheel(), new Wheel(), new Wheel(), new Wheel() };
        private float steer;
        private int gear = 1;
        private bool engineWorks;

        public double Accelerate { get; set; }
        public float Brake { get; set; }
        public float Starter { get; set; }
        public float TurboPressure { get; set; }
        public float BlowOff { get; set; }
        public int Gear { get { return gear; } }
        public float Load { get { return (float)Accelerate; } }
        public float Steer { get { return steer; } }
        public bool IsEngineWorks { get { return engineWorks; } }
        public float LongAccel { get { return 0f; } }
        public float SpeedKmh { get { return 0f; } }
        public Vector3 Position { get { return transform.position; } }
        public float Rpm { get { return carDesc.engine.idleRPM; } }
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
    }
}
