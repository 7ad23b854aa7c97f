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

        public float Accelerate { get; set; }
        public bool IsEngineWorks { get { return true; } }
        public float LongAccel { get { return 0f; } }
        public float SpeedKmh { get { return 0f; } }
        public Vector3 Position { get { return transform.position; } }
        public float Rpm { get { return carDesc.engine.idleRPM; } }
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

        public void GearUp()
        {
            if (gear < NumGears)
                gear++;
        }
    }
}
