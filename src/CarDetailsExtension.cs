/*
 * Translates car physics parameters between the network CarDetails form, which carries integers,
 * and the simulation's CarDesc form, which uses floats. Ratios, suspension values and tyre
 * friction travel as fixed-point integers scaled by Fixed, so ToCarDesc divides by it while
 * ToCarDetails multiplies and rounds; other values are only rounded. Suspension tuning uses the
 * same scale: ToSuspensionTuning reads the stock values through ToCarDesc, and ApplyTuningParam
 * writes one tuned value back into a CarDesc. A round trip loses any precision finer than 1/Fixed.
 */
using System.Collections.Generic;
using System.Linq;
using CarX;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using GearType = EVTELIX.Network.Thrift.Model.GearType;

public static class CarDetailsExtension
{
    // Gear ratios, final drive and tyre friction travel as whole numbers scaled by 1000.
    private const float Fixed = network_commonConstants.FIXED_FLOAT_PRECISION;

    public static CarDesc ToCarDesc(this CarDetails details)
    {
        var desc = new CarDesc();
        desc.mass = details.Mass;
        desc.massFrontPercent = details.MassFrontPercent;
        desc.length = details.Length;
        desc.height = details.Height;
        desc.engine.revLimiter = details.RevLimiter;
        desc.engine.cutRpm = details.CutRpm;
        desc.engine.maxTorque = details.MaxTorque;
        desc.engine.maxTorqueRPM = details.MaxTorqueRPM;
        desc.engine.turboCharged = details.TurboCharged;
        // Without samples, torqueCurve keeps whatever value the new CarDesc starts with.
        if (details.TorqueCurveSamples != null)
        {
            desc.engine.torqueCurve = details.TorqueCurveSamples
                .Select(s => new CarDesc.TorqueCurveSample { rpm = s.Rpm, torque = s.Torque }).ToArray();
        }
        desc.gearBox.gearType = ToCarXGearType(details.GearType);
        // For example, if Fixed were 1000, a stored 4100 would become a final drive of 4.1.
        desc.gearBox.finalDrive = details.FinalDrive / Fixed;
        if (details.Gears != null)
        {
            // Each gear ratio is rescaled the same way; a null list leaves the default gears.
            desc.gearBox.gears = details.Gears.Select(g => g / Fixed).ToArray();
        }
        desc.gearBox.gearShiftingDelay = details.GearShiftingDelay;
        desc.brakes.maxTorque = details.BrakesMaxTorque;
        desc.brakes.frontPercent = details.BrakesFrontPercent;
        // Tyre width, profile, diameter and type are copied unscaled; only the friction multiplier
        // is divided by Fixed in SetTyres.
        SetTyres(desc.frontAxle, details.TyresFrontWidth, details.TyresFrontProfile, details.TyresFrontDiam, details.TyresFrontType, details.TyresFrontFrictionMultiplier);
        SetTyres(desc.rearAxle, details.TyresRearWidth, details.TyresRearProfile, details.TyresRearDiam, details.TyresRearType, details.TyresRearFrictionMultiplier);
        // These suspension fields use the same scale as the SuspensionTuning values built further
        // down, so the two forms can be exchanged.
        desc.frontAxle.lockAngle = details.FrontLockAngle / Fixed;
        desc.frontAxle.camber = details.FrontCamber / Fixed;
        desc.rearAxle.camber = details.RearCamber / Fixed;
        desc.frontAxle.springLength = details.FrontSpringLength / Fixed;
        desc.frontAxle.stiffness = details.FrontStiffness / Fixed;
        desc.rearAxle.springLength = details.RearSpringLength / Fixed;
        desc.rearAxle.stiffness = details.RearStiffness / Fixed;
        desc.frontAxle.stabilizer = details.FrontStabilizer / Fixed;
        desc.rearAxle.stabilizer = details.RearStabilizer / Fixed;
        return desc;
    }

    public static CarDetails ToCarDetails(this CarDesc desc)
    {
        var details = new CarDetails();
        // Every float is rounded to the nearest integer, so fractional mass, lengths and torques
        // are lost.
        details.Mass = Mathf.RoundToInt(desc.mass);
        details.MassFrontPercent = Mathf.RoundToInt(desc.massFrontPercent);
        details.Length = Mathf.RoundToInt(desc.length);
        details.Height = Mathf.RoundToInt(desc.height);
        // These values are narrowed to short after rounding.
        details.RevLimiter = (short)Mathf.RoundToInt(desc.engine.revLimiter);
        details.CutRpm = (short)Mathf.RoundToInt(desc.engine.cutRpm);
        details.MaxTorque = (short)Mathf.RoundToInt(desc.engine.maxTorque);
        details.MaxTorqueRPM = (short)Mathf.RoundToInt(desc.engine.maxTorqueRPM);
        details.TurboCharged = desc.engine.turboCharged;
        // Unlike ToCarDesc, this reads torqueCurve and gears without a null check, so both must be
        // set on the desc.
        details.TorqueCurveSamples = desc.engine.torqueCurve
            .Select(s => new TorqueCurveSample { Rpm = (short)Mathf.RoundToInt(s.rpm), Torque = (short)Mathf.RoundToInt(s.torque) }).ToList();
        details.GearType = ToGearType(desc.gearBox.gearType);
        // Multiplied before rounding; for example, if Fixed were 1000, a ratio of 3.587 would
        // become 3587.
        details.FinalDrive = Mathf.RoundToInt(desc.gearBox.finalDrive * Fixed);
        details.Gears = desc.gearBox.gears.Select(g => Mathf.RoundToInt(g * Fixed)).ToList();
        details.GearShiftingDelay = Mathf.RoundToInt(desc.gearBox.gearShiftingDelay);
        details.BrakesMaxTorque = (short)Mathf.RoundToInt(desc.brakes.maxTorque);
        details.BrakesFrontPercent = Mathf.RoundToInt(desc.brakes.frontPercent);
        details.TyresFrontWidth = Mathf.RoundToInt(desc.frontAxle.tyreWidth);
        details.TyresFrontProfile = Mathf.RoundToInt(desc.frontAxle.tyreProfile);
        details.TyresFrontDiam = Mathf.RoundToInt(desc.frontAxle.tyreDiam);
        details.TyresFrontType = desc.frontAxle.tyreType;
        // Friction is scaled here, although tyre sizes above are not, mirroring SetTyres.
        details.TyresFrontFrictionMultiplier = Mathf.RoundToInt(desc.frontAxle.frictionMultiplier * Fixed);
        details.TyresRearWidth = Mathf.RoundToInt(desc.rearAxle.tyreWidth);
        details.TyresRearProfile = Mathf.RoundToInt(desc.rearAxle.tyreProfile);
        details.TyresRearDiam = Mathf.RoundToInt(desc.rearAxle.tyreDiam);
        details.TyresRearType = desc.rearAxle.tyreType;
        details.TyresRearFrictionMultiplier = Mathf.RoundToInt(desc.rearAxle.frictionMultiplier * Fixed);
        details.FrontLockAngle = Mathf.RoundToInt(desc.frontAxle.lockAngle * Fixed);
        details.FrontCamber = Mathf.RoundToInt(desc.frontAxle.camber * Fixed);
        details.RearCamber = Mathf.RoundToInt(desc.rearAxle.camber * Fixed);
        details.FrontSpringLength = Mathf.RoundToInt(desc.frontAxle.springLength * Fixed);
        details.FrontStiffness = Mathf.RoundToInt(desc.frontAxle.stiffness * Fixed);
        details.RearSpringLength = Mathf.RoundToInt(desc.rearAxle.springLength * Fixed);
        details.RearStiffness = Mathf.RoundToInt(desc.rearAxle.stiffness * Fixed);
        details.FrontStabilizer = Mathf.RoundToInt(desc.frontAxle.stabilizer * Fixed);
        details.RearStabilizer = Mathf.RoundToInt(desc.rearAxle.stabilizer * Fixed);
        return details;
    }

    public static CarDetails ToCarDetails(this CarDesc desc, Vector3[] wheels)
    {
        var details = desc.ToCarDetails();
        // Each coordinate is wrapped in Fint and its Raw value, cast to int, is what gets stored.
        details.Wheels = wheels.Select(w => new Vector3Q {
            X = (int)new Fint((double)w.x).Raw,
            Y = (int)new Fint((double)w.y).Raw,
            Z = (int)new Fint((double)w.z).Raw
        }).ToList();
        return details;
    }

    // The inverse of ApplyTuningParam: every suspension parameter as read from the car's settings.
    public static SuspensionTuning ToSuspensionTuning(this CarDetails details)
    {
        // Goes through ToCarDesc and back again, so each value is the stored integer divided by
        // Fixed and then multiplied and rounded.
        var desc = details.ToCarDesc();
        var tuning = new Dictionary<SuspensionTuningParameter, int>();
        tuning[SuspensionTuningParameter.FRONT_LOCK] = Mathf.RoundToInt(desc.frontAxle.lockAngle * Fixed);
        tuning[SuspensionTuningParameter.FRONT_CAMBER] = Mathf.RoundToInt(desc.frontAxle.camber * Fixed);
        tuning[SuspensionTuningParameter.REAR_CAMBER] = Mathf.RoundToInt(desc.rearAxle.camber * Fixed);
        tuning[SuspensionTuningParameter.FRONT_SPRING_LENGTH] = Mathf.RoundToInt(desc.frontAxle.springLength * Fixed);
        tuning[SuspensionTuningParameter.FRONT_STIFFNESS] = Mathf.RoundToInt(desc.frontAxle.stiffness * Fixed);
        tuning[SuspensionTuningParameter.REAR_SPRING_LENGTH] = Mathf.RoundToInt(desc.rearAxle.springLength * Fixed);
        tuning[SuspensionTuningParameter.REAR_STIFFNESS] = Mathf.RoundToInt(desc.rearAxle.stiffness * Fixed);
        tuning[SuspensionTuningParameter.FRONT_STABILIZER] = Mathf.RoundToInt(desc.frontAxle.stabilizer * Fixed);
        tuning[SuspensionTuningParameter.REAR_STABILIZER] = Mathf.RoundToInt(desc.rearAxle.stabilizer * Fixed);
        return new SuspensionTuning { Tuning = tuning };
    }

    // The stock value of one suspension parameter, in the fixed-point form of SuspensionTuning.
    public static int GetValue(this CarDetails details, SuspensionTuningParameter parameter)
    {
        // Builds the whole tuning map on every call; the dictionary indexer throws
        // KeyNotFoundException for a parameter that is not one of the nine set above.
        return details.ToSuspensionTuning().Tuning[parameter];
    }

    public static void ApplyTuningParam(this CarDesc desc, SuspensionTuningParameter parameter, int value)
    {
        // For example, if Fixed were 1000, a value of -1500 would set the field to -1.5.
        var v = value / Fixed;
        // A parameter not listed here leaves the desc unchanged.
        switch (parameter)
        {
            case SuspensionTuningParameter.FRONT_LOCK: desc.frontAxle.lockAngle = v; break;
            case SuspensionTuningParameter.FRONT_CAMBER: desc.frontAxle.camber = v; break;
            case SuspensionTuningParameter.REAR_CAMBER: desc.rearAxle.camber = v; break;
            case SuspensionTuningParameter.FRONT_SPRING_LENGTH: desc.frontAxle.springLength = v; break;
            case SuspensionTuningParameter.FRONT_STIFFNESS: desc.frontAxle.stiffness = v; break;
            case SuspensionTuningParameter.REAR_SPRING_LENGTH: desc.rearAxle.springLength = v; break;
            case SuspensionTuningParameter.REAR_STIFFNESS: desc.rearAxle.stiffness = v; break;
            case SuspensionTuningParameter.FRONT_STABILIZER: desc.frontAxle.stabilizer = v; break;
            case SuspensionTuningParameter.REAR_STABILIZER: desc.rearAxle.stabilizer = v; break;
        }
    }

    private static void SetTyres(CarDesc.Axle axle, int width, int profile, int diam, int type, int friction)
    {
        axle.tyreWidth = width;
        axle.tyreProfile = profile;
        axle.tyreDiam = diam;
        axle.tyreType = type;
        axle.frictionMultiplier = friction / Fixed;
    }

    /// <summary>
    /// Any unlisted network value, rear-wheel drive included, maps to Rear, and the inverse below
    /// maps unlisted CarX values to GEAR_RWD, so the four known types convert both ways unchanged.
    /// </summary>
    private static CarX.GearType ToCarXGearType(GearType type)
    {
        switch (type)
        {
            case GearType.GEAR_FWD: return CarX.GearType.Front;
            case GearType.GEAR_4WD: return CarX.GearType.FourWheel;
            case GearType.GEAR_AWD: return CarX.GearType.AllWheel;
            default: return CarX.GearType.Rear;
        }
    }

    private static GearType ToGearType(CarX.GearType type)
    {
        switch (type)
        {
            case CarX.GearType.Front: return GearType.GEAR_FWD;
            case CarX.GearType.FourWheel: return GearType.GEAR_4WD;
            case CarX.GearType.AllWheel: return GearType.GEAR_AWD;
            default: return GearType.GEAR_RWD;
        }
    }
}
