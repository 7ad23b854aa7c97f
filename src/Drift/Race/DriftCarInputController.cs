using Drift.Hud;
using UnityEngine;

namespace Drift.Race
{
    /// <summary>
    /// Hands the player's input to the car: throttle, brake and steering. The car physics has no
    /// handbrake of its own, so the handbrake brakes the car.
    /// </summary>
    public class DriftCarInputController : DriftCarController
    {
        private IInputModel input;

        public void Init(CarDriftRace car, IInputModel input)
        {
            this.car = car;
            this.input = input;
        }

        public override void FixedTick()
        {
            car.Accelerate = input.Acceleration;
            car.CarX.Brake = Mathf.Max(input.Brake, input.HandBrake);
            car.CarX.SetSteer(Mathf.Clamp(input.Steering, -1f, 1f));
        }
    }
}
