// Stand-in for the car physics library's CarDesc (the library can't be had here): a holder of the car's settings.
using System;

namespace CarX
{
    /// <summary>
    /// Holds a car's mass, size, engine, gearbox, brake and axle settings as serializable fields.
    /// Clone gives the copy its own engine, gearbox, brakes, axles, torque curve and gear arrays,
    /// so changing the copy leaves the source unchanged.
    /// </summary>
    [Serializable]
    public class CarDesc
    {
        [Serializable]
        public struct TorqueCurveSample
        {
            public float rpm;
            public float torque;
        }

        [Serializable]
        public class Engine
        {
            internal Engine Copy() { return (Engine)MemberwiseClone(); }

            public float idleRPM = 1000f;
            public float revLimiter;
            public float cutRpm;
            public float maxTorque;
            public float maxTorqueRPM;
            public bool turboCharged;
            public TorqueCurveSample[] torqueCurve = new TorqueCurveSample[0];
        }

        [Serializable]
        public class GearBox
        {
            internal GearBox Copy() { return (GearBox)MemberwiseClone(); }

            public GearType gearType;
            public float finalDrive;
            public float[] gears = new float[0];
            public float gearShiftingDelay;
        }

        [Serializable]
        public class Brakes
        {
            internal Brakes Copy() { return (Brakes)MemberwiseClone(); }

            public float maxTorque;
            public float frontPercent;
        }

        [Serializable]
        public class Axle
        {
            internal Axle Copy() { return (Axle)MemberwiseClone(); }

            public float tyreWidth;
            public float tyreProfile;
            public float tyreDiam;
            public int tyreType;
            public float frictionMultiplier;
            public float lockAngle;
            public float camber;
            public float springLength;
            public float stiffness;
            public float stabilizer;
        }

        public float mass;
        public float massFrontPercent;
        public float length;
        public float height;
        public Engine engine = new Engine();
        public GearBox gearBox = new GearBox();
        public Brakes brakes = new Brakes();
        public Axle frontAxle = new Axle();
        public Axle rearAxle = new Axle();

        internal CarDesc Clone()
        {
            var copy = (CarDesc)MemberwiseClone();
            copy.engine = engine.Copy();
            copy.engine.torqueCurve = (TorqueCurveSample[])engine.torqueCurve.Clone();
            copy.gearBox = gearBox.Copy();
            copy.gearBox.gears = (float[])gearBox.gears.Clone();
            copy.brakes = brakes.Copy();
            copy.frontAxle = frontAxle.Copy();
            copy.rearAxle = rearAxle.Copy();
            return copy;
        }
    }
}
