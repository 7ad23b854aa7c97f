/*
 * Combines HUD controls with the keyboard axes and the gamepad into the car's IInputModel values.
 * HudControlsBuilder calls Reset and then one Setup method per control. Steering sums a list of
 * source functions; acceleration uses one source function; brake and handbrake are flags set by
 * touch events. Acceleration, brake and handbrake are clamped to 0..1, while steering is returned
 * unclamped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Drift.Hud
{
    public class HudInputCollector : IInputModel
    {
        private CARXCar car;

        /// <summary>
        /// Only one source at a time; the last setup or pedal event to assign it wins, and the
        /// pedal's release sets it to null.
        /// </summary>
        private Func<float> accelerationFunc;
        /// <summary>
        /// Created by Reset, which must run before Steering is read or any Setup method is called.
        /// </summary>
        private List<Func<float>> steeringFuncs;
        private float brakeInput;
        private float handBrakeInput;

        public float Acceleration
        {
            get
            {
                var acceleration = 0f;

                if (accelerationFunc != null)
                {
                    acceleration = accelerationFunc();
                }

                // Keyboard and gamepad are added on top of the HUD source. For example, pedal 1
                // plus keyboard 1 gives 2, which is clamped to 1.
                acceleration += Input.GetAxis("KeyboardGas") + GamepadInput.GetAcceleration();
                return Mathf.Clamp01(acceleration);
            }
        }

        public float Brake
        {
            get { return Mathf.Clamp01(brakeInput + Input.GetAxis("KeyboardBrake") + GamepadInput.GetBrake()); }
        }

        public float HandBrake
        {
            get
            {
                var handBrake = handBrakeInput + Input.GetAxis("KeyboardHandbrake") + GamepadInput.GetHandbrake();
                return Mathf.Clamp01(handBrake);
            }
        }

        public float Steering
        {
            get
            {
                var steer = 0f;

                foreach (Func<float> steeringFunc in steeringFuncs)
                {
                    steer += steeringFunc();
                }

                // Not clamped: a fully turned wheel (1) plus a held left arrow (1) gives 2.
                return steer + Input.GetAxis("KeyboardSteer") + GamepadInput.GetSteer();
            }
        }

        public void Reset()
        {
            accelerationFunc = null;
            steeringFuncs = new List<Func<float>>();

            brakeInput = 0f;
            handBrakeInput = 0f;
        }

        public void SetupWheel(WheelControl wheel)
        {
            steeringFuncs.Add(() => wheel.Steering);
        }

        public void SetupSteeringSlider(SteeringSliderControl steeringSliderControl)
        {
            steeringFuncs.Add(() => steeringSliderControl.Steering);
        }

        public void SetupGyroscope(GyroscopeControl gyroControl)
        {
            steeringFuncs.Add(() => gyroControl.Steering);
        }

        /// <summary>
        /// The arrow's function is in the list only while the arrow is held. Removal works because
        /// delegates made from the same method on the same instance compare equal.
        /// </summary>
        public void SetupLeftArrow(AppearingTouchControl leftArrow)
        {
            leftArrow.OnDown += skip => steeringFuncs.Add(LeftArrowSteering);
            leftArrow.OnUp += skip => steeringFuncs.Remove(LeftArrowSteering);
        }

        public void SetupRightArrow(AppearingTouchControl rightArrow)
        {
            rightArrow.OnDown += skip => steeringFuncs.Add(RightArrowSteering);
            rightArrow.OnUp += skip => steeringFuncs.Remove(RightArrowSteering);
        }

        /// <summary>
        /// Positive steering means left, matching the wheel and slider, which give 1 for a full
        /// drag to the left.
        /// </summary>
        private float LeftArrowSteering()
        {
            return 1f;
        }

        private float RightArrowSteering()
        {
            return -1f;
        }

        public void SetupAccelerationPedal(AppearingTouchControl accelerator)
        {
            // Full throttle while held; releasing clears the acceleration source.
            accelerator.OnDown += skip => accelerationFunc = AccelerationPedal;
            accelerator.OnUp += skip => accelerationFunc = null;
        }

        private float AccelerationPedal()
        {
            return 1f;
        }

        public void SetupAccelerationSlider(Slider accelSlider)
        {
            // Reads the slider's current value on every query rather than storing it.
            accelerationFunc = () => accelSlider.normalizedValue;
        }

        public void SetupAutoAcceleration(CARXCar car)
        {
            this.car = car;
            accelerationFunc = AutoAccelerationUpdate;
        }

        /// <summary>
        /// Full throttle minus brake, and minus handbrake only below 30 km/h, then faded out
        /// linearly from 150 km/h to 165 km/h. For example, at 157.5 km/h, (157.5 - 150) / 15 =
        /// 0.5, so the throttle is halved; below 150 km/h the factor clamps to 1. Brake and
        /// HandBrake here already include keyboard and gamepad.
        /// </summary>
        private float AutoAccelerationUpdate()
        {
            var acceleration = 0f;

            if (car != null)
            {
                float autoAccelDropStart = 150f;
                acceleration = Mathf.Clamp01(1f - Brake - (car.SpeedKmh < 30f ? HandBrake : 0f));
                acceleration *= Mathf.Clamp01(1f - (car.SpeedKmh - autoAccelDropStart) / (autoAccelDropStart * 0.1f));
            }

            return acceleration;
        }

        public void SetupBrakePedal(AppearingTouchControl brake)
        {
            // Binary: 1 while pressed, 0 after release.
            brake.OnDown += skip => brakeInput = 1f;
            brake.OnUp += skip => brakeInput = 0f;
        }

        public void SetupHandbrake(AppearingTouchControl handbrake)
        {
            handbrake.OnDown += skip => handBrakeInput = 1f;
            handbrake.OnUp += skip => handBrakeInput = 0f;
        }
    }
}
