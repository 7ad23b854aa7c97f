using System;
using System.Collections.Generic;
using System.Linq;
using CarX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Sample = CarX.CarDesc.TorqueCurveSample;

public static class CarCalculator
{
    private const float RpmToRadPerSec = 2f * Mathf.PI / 60f;
    private const float MsToKmh = 3.6f;
    private const double KmhPerMph = 1.609344;
    private const double HpPerKw = 1.0 / 0.745699872;
    private const double LbsPerKg = 2.20462262;
    private const float LbFtPerNm = 0.737562149f;
    private const float ShiftSearchStepRpm = 50f;

    public struct RpmSpeed
    {
        public float Rpm;
        public float SpeedKmh;
        public float SpeedMph;
    }

    public struct ViewSample
    {
        public float Rpm;
        public float Torque;

        public float TorqueSystemSensible()
        {
            return Options.IsMetric ? Torque : Torque * LbFtPerNm;
        }

        public float PowerSystemSensible()
        {
            var kw = TorqueToPower(Torque, Rpm) / 1000f;
            return Options.IsMetric ? kw : (float)KWtoHP(kw);
        }
    }

    public static double MPHtoKMH(double mph)
    {
        return mph * KmhPerMph;
    }

    public static double KWtoHP(double kw)
    {
        return kw * HpPerKw;
    }

    public static double KGtoLBS(double kg)
    {
        return kg * LbsPerKg;
    }

    // Watts from newton-metres at the given rpm.
    public static float TorqueToPower(float torque, float rpm)
    {
        return torque * rpm * RpmToRadPerSec;
    }

    // The engine's samples in rpm order.
    public static Sample[] TorqueCurve(CarDesc desc)
    {
        return desc.engine.torqueCurve.OrderBy(s => s.rpm).ToArray();
    }

    // Index of the highest torque at or below the limiter; 0 when no sample is below it.
    public static int FindMaxTorqueIndex(Sample[] curve, int revLimiter)
    {
        return FindMaxIndex(curve, revLimiter, s => s.torque);
    }

    public static int FindMaxPowerIndex(Sample[] curve, int revLimiter)
    {
        return FindMaxIndex(curve, revLimiter, s => TorqueToPower(s.torque, s.rpm));
    }

    public static float CalculateMaxHorsePower(CarDetails details)
    {
        var curve = TorqueCurve(details.ToCarDesc());
        if (curve.Length == 0)
            return 0f;
        var i = FindMaxPowerIndex(curve, details.RevLimiter);
        return (float)KWtoHP(TorqueToPower(curve[i].torque, curve[i].rpm) / 1000f);
    }

    // The samples up to maxRpm, ending with a point interpolated at maxRpm when the curve goes past it.
    public static List<ViewSample> ConvertTorqueCurveForView(List<EVTELIX.Network.Thrift.Model.TorqueCurveSample> curve, int maxRpm)
    {
        var samples = curve.Select(s => new Sample { rpm = s.Rpm, torque = s.Torque }).OrderBy(s => s.rpm).ToArray();
        var result = new List<ViewSample>();
        foreach (var s in samples)
        {
            if (s.rpm > maxRpm)
            {
                if (result.Count > 0 && result[result.Count - 1].Rpm < maxRpm)
                    result.Add(new ViewSample { Rpm = maxRpm, Torque = TorqueAt(samples, maxRpm) });
                break;
            }
            result.Add(new ViewSample { Rpm = s.rpm, Torque = s.torque });
        }
        return result;
    }

    // A start and an end point for each gear: gear 1 starts at limitRPM[0], each gear ends at its
    // limitRPM entry and the next one starts at the rpm that speed gives in it.
    public static RpmSpeed[] GearRatioVsRpmAndSpeed(CarDesc car, int rpmLimit, float[] limitRPM)
    {
        var gears = car.gearBox.gears;
        var result = new RpmSpeed[gears.Length * 2];
        var startRpm = limitRPM[0];
        for (int i = 0; i < gears.Length; i++)
        {
            var endRpm = i + 1 < limitRPM.Length ? limitRPM[i + 1] : rpmLimit;
            result[i * 2] = Point(startRpm, SpeedKmh(car, gears[i], startRpm));
            var endSpeed = SpeedKmh(car, gears[i], endRpm);
            result[i * 2 + 1] = Point(endRpm, endSpeed);
            if (i + 1 < gears.Length)
                startRpm = Mathf.Min(rpmLimit, RpmAtSpeed(car, gears[i + 1], endSpeed));
        }
        return result;
    }

    // [0] is the rpm of peak torque; [i] is where gear i should shift up: the first rpm at which the
    // next gear gives at least as much wheel torque, or the limiter.
    public static float[] OptimalLaunchAndShiftPointsRpm(CarDesc desc, int stockRevLimiter)
    {
        var curve = TorqueCurve(desc);
        var gears = desc.gearBox.gears;
        var result = new float[Math.Max(1, gears.Length)];
        if (curve.Length == 0)
            return result;
        result[0] = curve[FindMaxTorqueIndex(curve, stockRevLimiter)].rpm;
        for (int i = 0; i + 1 < gears.Length; i++)
        {
            var shift = (float)stockRevLimiter;
            for (var rpm = result[0]; rpm < stockRevLimiter; rpm += ShiftSearchStepRpm)
            {
                var nextRpm = rpm * gears[i + 1] / gears[i];
                if (TorqueAt(curve, rpm) * gears[i] <= TorqueAt(curve, nextRpm) * gears[i + 1])
                {
                    shift = rpm;
                    break;
                }
            }
            result[i + 1] = shift;
        }
        return result;
    }

    private static int FindMaxIndex(Sample[] curve, int revLimiter, Func<Sample, float> value)
    {
        int best = 0;
        for (int i = 1; i < curve.Length && curve[i].rpm <= revLimiter; i++)
        {
            if (value(curve[i]) > value(curve[best]))
                best = i;
        }
        return best;
    }

    // Linear between samples, held flat past either end.
    private static float TorqueAt(Sample[] curve, float rpm)
    {
        if (rpm <= curve[0].rpm)
            return curve[0].torque;
        for (int i = 1; i < curve.Length; i++)
        {
            if (rpm <= curve[i].rpm)
            {
                var t = (rpm - curve[i - 1].rpm) / (curve[i].rpm - curve[i - 1].rpm);
                return Mathf.Lerp(curve[i - 1].torque, curve[i].torque, t);
            }
        }
        return curve[curve.Length - 1].torque;
    }

    private static RpmSpeed Point(float rpm, float kmh)
    {
        return new RpmSpeed { Rpm = rpm, SpeedKmh = kmh, SpeedMph = (float)(kmh / KmhPerMph) };
    }

    // Radius in metres from rim diameter in inches, width in mm and profile in percent.
    private static float DrivenWheelRadius(CarDesc car)
    {
        var axle = car.gearBox.gearType == CarX.GearType.Front ? car.frontAxle : car.rearAxle;
        return axle.tyreDiam * 0.0254f / 2f + axle.tyreWidth * 0.001f * axle.tyreProfile * 0.01f;
    }

    private static float SpeedKmh(CarDesc car, float gear, float rpm)
    {
        var ratio = gear * car.gearBox.finalDrive;
        return ratio == 0f ? 0f : rpm / ratio * RpmToRadPerSec * DrivenWheelRadius(car) * MsToKmh;
    }

    private static float RpmAtSpeed(CarDesc car, float gear, float kmh)
    {
        var wheelSpeed = DrivenWheelRadius(car) * RpmToRadPerSec * MsToKmh;
        return wheelSpeed == 0f ? 0f : kmh / wheelSpeed * gear * car.gearBox.finalDrive;
    }
}
