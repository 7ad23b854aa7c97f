/*
 * Computes how car upgrade parts change a car's performance figures and turns the results into
 * cached summaries. CalculateInfluence reads one installed unit from a car's upgrade data. It
 * decodes its upgrade schema into per-attribute craft points and adds that unit's contribution
 * into an UpgradeInfluence total. UpgradeResult.For applies such a total, or the stock or
 * quota-based best case, to a cloned copy of the car details. It reshapes the torque curve,
 * recomputes weight, durability, grip, nitro and shift time, and then derives power and torque
 * from the recalculated curve. Results are memoised in one static cache keyed by car id and
 * influence values, and ToUpgradePotential condenses a result into integer ratings.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using TorqueCurveSample = EVTELIX.Network.Thrift.Model.TorqueCurveSample;

namespace EVTELIX {
    public static class Upgrades {
        /// <summary>
        /// Schemas with a nonzero top nibble, such as these four, are looked up in
        /// ConvertUpgradeSchema according to how many attributes the unit has; any other schema
        /// value is used directly as packed craft points.
        /// </summary>
        public const short Schema_A = 0x1000;
        public const short Schema_B = 0x2000;
        public const short Schema_C = 0x3000;
        public const short Schema_D = 0x4000;

        /// <summary>
        /// CalculateGrip casts a raw int to this enum, so the member order fixes which integer
        /// means which tyre; an int with no entry in TYRE_TYPE_COEF makes the dictionary lookup
        /// throw KeyNotFoundException.
        /// </summary>
        private enum TyreType {
            SPORT,
            RACING,
            ALL_SEASON,
            DRAG,
            SNOW
        }

        /// <summary>
        /// Multiplies the tyre contact figure in AbsoluteGrip. The zero entries make absolute grip
        /// 0, which lands below MIN_GRIP. For example, (0 - 102.063) / (735.218 - 102.063) * 100
        /// ceils to -16, and (-16 + 12) * 13 * 0.8 is negative, so CalculateGrip returns its floor
        /// of 1 whenever the friction multiplier is positive.
        /// </summary>
        private static readonly Dictionary<TyreType, float> TYRE_TYPE_COEF = 
            new Dictionary<TyreType, float> {
                {TyreType.SPORT, 1f},
                {TyreType.RACING, 1.045f},
                {TyreType.ALL_SEASON, 0f},
                {TyreType.DRAG, 1.085f},
                {TyreType.SNOW, 0f}
            };

        /// <summary>
        /// Static initialisers run in textual order, so TYRE_TYPE_COEF must stay above these two
        /// lines. A 195/30 R16 sport tyre gives 195 * 0.5234 * 1 ≈ 102.063, and a 425/80 R36 drag
        /// tyre gives 425 * 1.5944 * 1.085 ≈ 735.218; CalculateGrip scales absolute grip between
        /// these two bounds.
        /// </summary>
        private static readonly float MIN_GRIP = AbsoluteGrip(195, 30, 16, TyreType.SPORT);
        private static readonly float MAX_GRIP = AbsoluteGrip(425, 80, 36, TyreType.DRAG);

        private static readonly Dictionary<GearType, float> GEAR_TYPE_COEF = 
            new Dictionary<GearType, float> {
                {GearType.GEAR_FWD, 0.6f},
                {GearType.GEAR_RWD, 0.8f},
                {GearType.GEAR_4WD, 1f},
                {GearType.GEAR_AWD, 1f}
            };

        /// <summary>
        /// The grow points are multiplied by the rev limiter in GetRelativeCurvePoint to place
        /// where a power or torque boost reaches full strength; the RPM ranges set how far past
        /// that point the boost stays flat.
        /// </summary>
        private static readonly double POWER_GROW_POINT = network_cardetailsConstants.POWER_GROW_POINT;
        private static readonly double TORQUE_GROW_POINT = network_cardetailsConstants.TORQUE_GROW_POINT;
        private static readonly short POWER_RPM_RANGE = network_cardetailsConstants.POWER_RPM_RANGE;
        private static readonly short TORQUE_RPM_RANGE = network_cardetailsConstants.TORQUE_RPM_RANGE;

        /// <summary>
        /// Only exact equality with one of the four constants counts, even though
        /// ConvertUpgradeSchema treats any value with the top nibble set as a lookup schema.
        /// </summary>
        public static bool IsSchemaDefault(short schema) {
            return (schema == Schema_A) || (schema == Schema_B) || (schema == Schema_C) || (schema == Schema_D);
        }

        /// <summary>
        /// Scales by FIXED_FLOAT_PRECISION and rounds half away from zero. FromFixedFloat divides
        /// back through double, so a round trip keeps only what fits in one unit of that precision.
        /// </summary>
        public static int ToFixedFloat(float fv) {
            return RoundToInt(fv * network_commonConstants.FIXED_FLOAT_PRECISION);
        }

        public static float FromFixedFloat(int value) {
            return (float)((double)value / network_commonConstants.FIXED_FLOAT_PRECISION);
        }

        public static double FromFixedFloatHighPrecision(int value) {
            return value / network_commonConstants.FIXED_FLOAT_HIGH_PRECISION;
        }

        /// <summary>
        /// Rounds up to a whole number. For example, a shot of 10 with displacement 3 gives 10 *
        /// (1.4 + 0.5) = 19.
        /// </summary>
        public static float CalculateNitroTorqueBonus(float nitroShot, float displacement) {
            return Mathf.Ceil(nitroShot * (1.4f + displacement / 6f));
        }

        /// <summary>
        /// r2, r3 and r4 round to 2, 3 and 4 decimals. The formulas below round after nearly every
        /// step, so moving or removing one of these calls changes the stored results.
        /// </summary>
        private static double r2(double v) {
            return Math.Round(v, 2, MidpointRounding.AwayFromZero);
        }

        private static double r3(double v) {
            return Math.Round(v, 3, MidpointRounding.AwayFromZero);
        }

        private static double r4(double v) {
            return Math.Round(v, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Uses half-away-from-zero instead of Math.Round's default banker's rounding: 2.5 becomes
        /// 3 and -2.5 becomes -3, where the default gives 2 and -2.
        /// </summary>
        public static int RoundToInt(double v) {
            return (int)Math.Round(v, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Each Max* method multiplies the car's quota for one attribute by the assembly share and
        /// by the unit's own value, both turned from percent into a fraction, and rounds the
        /// product to three places. For example, a quota of 20, a share of 50 and a unit value of
        /// 40 give 20 * 0.5 * 0.4 = 4.
        /// </summary>
        private static double MaxPower(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes unit) {
            return r3(FromFixedFloat(quota.Power) * Percent(share.Power) * Percent(unit.Power));
        }

        private static double MaxTorque(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes unit) {
            return r3(FromFixedFloat(quota.Torque) * Percent(share.Torque) * Percent(unit.Torque));
        }

        /// <summary>
        /// A unit with no durability attribute yields 0, so the inverted durability formula in
        /// CalculateInfluence adds nothing for it.
        /// </summary>
        private static double MaxDurability(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes unit) {
            return unit.Durability > 0 ? r3(FromFixedFloat(quota.Durability) * Percent(share.Durability) * Percent(unit.Durability)) : 0;
        }

        private static double MaxGrip(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes attributes) {
            return r3(FromFixedFloat(quota.Grip) * Percent(share.Grip) * Percent(attributes.Grip));
        }

        private static double MaxWeight(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes attributes) {
            return r3(FromFixedFloat(quota.Weight) * Percent(share.Weight) * Percent(attributes.Weight));
        }

        /// <summary>
        /// Unlike the other quotas, both nitro quotas are used as stored and are not decoded from
        /// fixed point.
        /// </summary>
        private static double MaxNitroDuration(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes attributes) {
            return r3(quota.NitroDurationInMillis * Percent(share.NitroDuration) * Percent(attributes.NitroDuration));
        }

        private static double MaxNitroTorque(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes attributes) {
            return r3(quota.NitroTorqueRating * Percent(share.NitroTorque) * Percent(attributes.NitroTorque));
        }

        private static double MaxShiftTime(UpgradeQuota quota, UpgradeAttributes share, UpgradeAttributes attributes) {
            return r3(FromFixedFloat(quota.ShiftTime) * Percent(share.ShiftTime) * Percent(attributes.ShiftTime));
        }

        /// <summary>
        /// Running totals over installed units. Each figure is the sum of the unit contributions
        /// computed by CalculateInfluence: a percentage for power, torque, weight, grip and shift
        /// time, and an absolute amount for durability and the nitro figures, as UpgradeResult.For
        /// consumes them.
        /// </summary>
        public class UpgradeInfluence {
            public double Power { get; internal set; }
            public double Torque { get; internal set; }
            public double Weight { get; internal set; }
            public double Durability { get; internal set; }
            public double Grip { get; internal set; }
            public double NitroTorqueRating { get; internal set; }
            public double NitroDuration { get; internal set; }
            public double ShiftTime { get; internal set; }

            /// <summary>
            /// Mutates this instance and returns it, so several influences can be folded into one
            /// with chained calls.
            /// </summary>
            public UpgradeInfluence Add(UpgradeInfluence other) {
                this.Power += other.Power;
                this.Torque += other.Torque;
                this.Weight += other.Weight;
                this.Durability += other.Durability;
                this.Grip += other.Grip;
                this.NitroTorqueRating += other.NitroTorqueRating;
                this.NitroDuration += other.NitroDuration;
                this.ShiftTime += other.ShiftTime;
                
                return this;
            }

            public override string ToString()
            {
                return string.Format("[UpgradeInfluence: Power={0:0.####}, Torque={1:0.####}, Weight={2:0.####}, Durability={3:0.####}, Grip={4:0.####}, NitroTorqueRating={5:0.####}, NitroDuration={6:0.####}, ShiftTime={7:0.####}]", Power, Torque, Weight, Durability, Grip, NitroTorqueRating, NitroDuration, ShiftTime);
            }
        }

        /// <summary>
        /// Starts from an all-zero influence, so the result holds the contribution of this single
        /// unit only.
        /// </summary>
        public static UpgradeInfluence CalculateInfluence(Cars.Car car, UpgradeCategory category, UpgradeUnit unit, short upgradeSchema) {
            var result = new UpgradeInfluence();
            CalculateInfluence(result, car.Upgrades, category, unit, upgradeSchema);
            return result;
        }

        /// <summary>
        /// Adds one unit's contribution into target instead of replacing it, so callers can sum
        /// several units. When the category has no assembly, or the unit slot is empty, it returns
        /// without touching target. An unknown category throws.
        /// </summary>
        public static void CalculateInfluence(UpgradeInfluence target, EVTELIX.Network.Thrift.Model.Upgrades upgrades, UpgradeCategory category, UpgradeUnit unit, short upgradeSchema) {
            var assembly = GetUpgradeAssembly(upgrades, category);
            if (assembly == null) {
                return;
            }

            var attributes = GetUpgradeAttributes(assembly, unit);
            if (attributes == null) {
                return;
            }

            var quota = upgrades.Quota;
            var share = assembly.Share;
            // The attribute count both validates the unit and selects the row of
            // ConvertUpgradeSchema, so points holds one craft-point count per attribute in the
            // order used by the cases below.
            var attributesCount = GetAttributesCount(attributes);
            var points = ToPoints(ConvertUpgradeSchema(upgradeSchema, attributesCount));
            switch (category) {
            case UpgradeCategory.ENGINE: {
                var maxPower = MaxPower(quota, share, attributes);
                var maxTorque = MaxTorque(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                // For example, a three-attribute engine unit with Schema_B decodes to 1090 =
                // 0x442, giving points [2, 4, 4]. Power then gets 2 * 12.5% = 25% of maxPower,
                // torque gets 4 * 25% = all of maxTorque, and durability gets maxDurability -
                // maxDurability = 0.
                target.Power = r3(target.Power + CalculatePrimary(maxPower, points[0]));
                target.Torque = r3(target.Torque + CalculateSecondary(maxTorque, points[1]));
                // Durability is inverted: secondary points reduce it. With maxDurability 10, 0
                // points add 10, 2 points add 10 - 5 = 5, and 4 points add 0. UpgradeResult.For
                // subtracts the total from the car's durability.
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[2])));
                break;
            }
            case UpgradeCategory.FORCED_INDUCTION: {
                var maxPower = MaxPower(quota, share, attributes);
                var maxTorque = MaxTorque(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                // Same three attributes as ENGINE, but torque takes the primary points and power
                // the secondary ones.
                target.Torque = r3(target.Torque + CalculatePrimary(maxTorque, points[0]));
                target.Power = r3(target.Power + CalculateSecondary(maxPower, points[1]));
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[2])));
                break;
            }
            case UpgradeCategory.DRIVETRAIN: {
                var maxShiftTime = MaxShiftTime(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                // Two-attribute categories keep durability in the second slot, points[1].
                target.ShiftTime = r3(target.ShiftTime + CalculatePrimary(maxShiftTime, points[0]));
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[1])));
                break;
            }
            case UpgradeCategory.INTAKE: {
                var maxPower = MaxPower(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                target.Power = r3(target.Power + CalculatePrimary(maxPower, points[0]));
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[1])));
                break;
            }
            case UpgradeCategory.TIRES: {
                var maxGrip = MaxGrip(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                target.Grip = r3(target.Grip + CalculatePrimary(maxGrip, points[0]));
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[1])));
                break;
            }
            case UpgradeCategory.WEIGHT: {
                // Weight units must carry exactly one attribute, so durability is not involved
                // here.
                CheckState(attributesCount == 1);
                
                var maxWeight = MaxWeight(quota, share, attributes);
                target.Weight = r3(target.Weight + CalculatePrimary(maxWeight, points[0]));
                break;
            }
            case UpgradeCategory.NITRO: {
                var maxNitroTorque = MaxNitroTorque(quota, share, attributes);
                var maxNitroDuration = MaxNitroDuration(quota, share, attributes);
                var maxDurability = MaxDurability(quota, share, attributes);

                target.NitroTorqueRating = r3(target.NitroTorqueRating + CalculatePrimary(maxNitroTorque, points[0]));
                target.NitroDuration = r3(target.NitroDuration + CalculateSecondary(maxNitroDuration, points[1]));
                target.Durability = r3(target.Durability + r3(maxDurability - CalculateSecondary(maxDurability, points[2])));
                break;
            }
            default:
                // Categories outside the seven handled above throw a plain Exception.
                throw new Exception();
            }
        }

        /// <summary>
        /// Converts a percentage to a fraction rounded to three places, e.g. 12.3456 becomes 0.123.
        /// </summary>
        private static double Percent(double value) {
            return r3(value / 100);
        }

        /// <summary>
        /// Grants 12.5% of value per point, so 8 points return value unrounded and more points
        /// exceed it. For example, value 20 with 4 points gives 10, and with 12 points gives 30.
        /// Values smaller than 0.0001 in magnitude and zero points both return 0.
        /// </summary>
        private static double CalculatePrimary(double value, int craftPoints) {
            if (craftPoints == 0 || Math.Abs(value) < 0.0001) {
                return 0d;
            }
            if (craftPoints == 8) {
                return value;
            } else {
                CheckState(craftPoints > 0 && craftPoints <= 16);
                return r3(value * 12.5 * craftPoints / 100);
            }
        }

        /// <summary>
        /// Grants 25% of value per point, with 4 points meaning the full value. For example, value
        /// 20 with 2 points gives 10, and with 6 points gives 30.
        /// </summary>
        private static double CalculateSecondary(double value, int craftPoints) {
            if (craftPoints == 0 || Math.Abs(value) < 0.0001) {
                return 0d;
            }
            if (craftPoints == 4) {
                return value;
            } else {
                CheckState(craftPoints > 0 && craftPoints <= 16);
                return r3(value * 25.0 * craftPoints / 100);
            }
        }

        /// <summary>
        /// Maps a schema constant to packed craft points for a unit with the given attribute count.
        /// The results decode in ToPoints as follows: 8 to [8,0,0], 40 to [8,2,0], 70 to [6,4,0],
        /// and 1030 to [6,0,4].
        /// </summary>
        public static int ConvertUpgradeSchema(int upgradeSchema, int attributesCount) {
            if ((upgradeSchema & 0xF000) != 0) {
                switch(attributesCount)
                {
                    case 1:
                        switch (upgradeSchema) {
                            case Schema_A: return 0x8;  // 1 * 8
                        }
                        break;
                    case 2:
                        switch (upgradeSchema) {
                            case Schema_A: return 8;
                            case Schema_B: return 68;   // 1 * 4 + 4 * 16
                        }
                        break;
                    case 3:
                        switch (upgradeSchema) {
                            case Schema_A: return 40;
                            case Schema_B: return 1090;
                            case Schema_C: return 70;
                            case Schema_D: return 1030;
                        }
                        break;
                }
                // Reached by any top-nibble schema that has no entry for this attribute count, for
                // example Schema_B on a single-attribute unit.
                throw new Exception("Invalid upgrade schema " + upgradeSchema + " for this number of attributes (" + attributesCount + ")");
            } else {
                // A value with the top nibble clear is taken as already packed: four bits per
                // attribute, lowest first.
                return upgradeSchema;
            }
        }

        /// <summary>
        /// Splits the low twelve bits into three 4-bit counts, lowest nibble first, so each count
        /// lies between 0 and 15. For example, 68 = 0x44 yields [4, 4, 0].
        /// </summary>
        private static int[] ToPoints(int upgradeSchema) {
            return new int[] { upgradeSchema & 15, (upgradeSchema>>4) & 15, (upgradeSchema>>8) & 15 };
        }

        /// <summary>
        /// Counts the attributes with a positive value; a null unit counts as 0 without reaching
        /// the checks. Zero, four or more attributes, or three attributes without durability, throw
        /// InvalidOperationException.
        /// </summary>
        public static int GetAttributesCount(UpgradeAttributes attributes) {
            if (attributes == null) {
                return 0;
            }

            var count = 0;
            if (attributes.Power > 0) {
                count++;
            }

            if (attributes.Torque > 0) {
                count++;
            }

            if (attributes.Weight > 0) {
                count++;
            }

            if (attributes.Durability > 0) {
                count++;
            }

            if (attributes.Grip > 0) {
                count++;
            }

            if (attributes.NitroTorque > 0) {
                count++;
            }

            if (attributes.NitroDuration > 0) {
                count++;
            }

            if (attributes.ShiftTime > 0) {
                count++;
            }

            CheckState(count < 3 || attributes.Durability > 0);  // contract: unit contains durability attribute if unit contains 3 attributes
            CheckState(count >= 1 && count <= 3);                // contract: unit contains at least 1 up to 3 attributes

            return count;
        }

        /// <summary>
        /// May return null for an empty slot; CalculateInfluence treats that as no influence.
        /// Unknown unit values throw.
        /// </summary>
        public static UpgradeAttributes GetUpgradeAttributes(UpgradeAssembly assembly, UpgradeUnit unit) {
            switch (unit) {
            case UpgradeUnit.UNIT_1:
                return assembly.Unit_1;
            case UpgradeUnit.UNIT_2:
                return assembly.Unit_2;
            case UpgradeUnit.UNIT_3:
                return assembly.Unit_3;
            case UpgradeUnit.UNIT_4:
                return assembly.Unit_4;
            case UpgradeUnit.UNIT_5:
                return assembly.Unit_5;
            default:
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// May return null when the car has no assembly for the category, which CalculateInfluence
        /// treats as no influence.
        /// </summary>
        public static UpgradeAssembly GetUpgradeAssembly(EVTELIX.Network.Thrift.Model.Upgrades upgrades, UpgradeCategory category) {
            switch (category) {
            case UpgradeCategory.ENGINE:
                return upgrades.Engine;
            case UpgradeCategory.FORCED_INDUCTION:
                return upgrades.ForcedInduction;
            case UpgradeCategory.DRIVETRAIN:
                return upgrades.Drivetrain;
            case UpgradeCategory.INTAKE:
                return upgrades.Intake;
            case UpgradeCategory.TIRES:
                return upgrades.Tires;
            case UpgradeCategory.WEIGHT:
                return upgrades.Weight;
            case UpgradeCategory.NITRO:
                return upgrades.Nitro;
            default:
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Every internal contract check in this class fails with the same parameterless
        /// InvalidOperationException.
        /// </summary>
        private static void CheckState(bool condition) {
            if (!condition) {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Outer tyre diameter in metres: the rim in inches times 0.0254, plus two sidewalls of
        /// profile percent of the width in millimetres. For example, 195/30 R16 gives 0.4064 + 2 *
        /// 0.30 * 0.195 = 0.5234.
        /// </summary>
        private static float WheelDiam(float width, float profile, float diam) {
            return (float) r4(diam * 0.0254f + 2f * profile * 0.01f * (width * 0.001f));
        }

        private static float AbsoluteGrip(float width, float profile, float diam, TyreType type) {
            return (float) r3(width * WheelDiam(width, profile, diam) * TYRE_TYPE_COEF[type]);
        }

        /// <summary>
        /// Normalises absolute grip to a 0 to 100 scale between MIN_GRIP and MAX_GRIP, rounding up.
        /// It then offsets by 12, multiplies by 13, the gear factor and the friction multiplier,
        /// and truncates to int. For example, the minimum tyre on RWD with friction 1 gives (0 +
        /// 12) * 13 * 0.8 = 124.8, which becomes 124.
        /// </summary>
        public static int CalculateGrip(float width, float profile, float diam, int type, GearType gearType, double frictionMultiplier)
        {
            var grip = (int)Math.Ceiling((AbsoluteGrip(width, profile, diam, (TyreType)type) - MIN_GRIP) / (MAX_GRIP - MIN_GRIP) * 100d);
            grip = (int) ((grip + 12) * 13 * GEAR_TYPE_COEF[gearType] * frictionMultiplier);
            // Any zero or negative result is raised to 1.
            return grip > 0 ? grip : 1;
        }

        /// <summary>
        /// An explicitly set grip value wins. Otherwise front-wheel-drive cars are rated on their
        /// front tyres and every other gear type on the rear tyres.
        /// </summary>
        public static float CalculateGrip(CarDetails details) {
            if (details.__isset.grip) {
                return FromFixedFloat(details.Grip);
            }
            if (details.GearType == GearType.GEAR_FWD) {
                return CalculateGrip(details.TyresFrontWidth, details.TyresFrontProfile, details.TyresFrontDiam, details.TyresFrontType, details.GearType, FromFixedFloat(details.TyresFrontFrictionMultiplier));
            } else {
                return CalculateGrip(details.TyresRearWidth, details.TyresRearProfile, details.TyresRearDiam, details.TyresRearType, details.GearType, FromFixedFloat(details.TyresRearFrictionMultiplier));
            }
        }

        /// <summary>
        /// An RPM on the curve together with the index of the first sample at or above it.
        /// </summary>
        private class RelativeCurvePoint {
            internal short Rpm { get; set; }
            internal int Index { get; set; }
        }

        /// <summary>
        /// The RPM is relativePosition times the rev limiter, truncated to short. The scan starts
        /// at 1 and assumes samples rise in RPM. For example, 0.5 with a limiter of 8000 gives
        /// 4000, and on samples 1000, 2000, 5000, 8000, 12000 the index is 2. If no sample reaches
        /// the RPM, the index is curve.Length.
        /// </summary>
        private static RelativeCurvePoint GetRelativeCurvePoint(double relativePosition, short revLimiter, TorqueCurveSample[] curve) {
            var rpm = (short)(relativePosition * revLimiter);

            int i = 1;
            for (; i < curve.Length && curve[i].Rpm < rpm; i++) { }

            return new RelativeCurvePoint { Rpm = rpm, Index = i };
        }

        /// <summary>
        /// Builds one boost fraction per sample. Samples before point.Index ramp up linearly as
        /// factor * rpm / point.Rpm. Samples up to point.Rpm + rpmRange get the full factor. Later
        /// samples decline linearly from the last flat sample, and can go negative.
        /// </summary>
        private static double[] CalculateCoefficients(double factor, short rpmRange, RelativeCurvePoint point, TorqueCurveSample[] curve) {
            var result = new double[curve.Length];
            int i = 0;
            // Ramp segment. For example, with factor 0.1, point 4000 at index 2 and a range of
            // 2000: 1000 rpm gets 0.025 and 2000 rpm gets 0.05.
            for (; i != point.Index; i++) {
                result[i] = r4(factor * r3(curve[i].Rpm / (double)point.Rpm));
            }

            int endRpm = point.Rpm + rpmRange;
            for (; i != curve.Length && curve[i].Rpm <= endRpm; i++) {
                result[i] = r4(factor);
            }

            // Decline anchor is the last sample processed, which is the last flat one when any
            // existed. Continuing the example, the anchor is 5000 (which got 0.1), 8000 rpm gets
            // 0.1 * (9000 - 8000) / 4000 = 0.025, and 12000 rpm gets -0.075, lowering torque
            // there.
            int startDeclineRpm = curve[i - 1].Rpm;
            for (; i != curve.Length; i++) {
                result[i] = r4(factor * r3((startDeclineRpm + point.Rpm - curve[i].Rpm) / (double)point.Rpm));
            }
            
            return result;
        }

        /// <summary>
        /// Fallback five-point curve built from the peak torque. The RPM order is ascending, as the
        /// scans above need, only when MaxTorqueRPM lies between 2000 and 8000.
        /// </summary>
        private static TorqueCurveSample[] CreateDefaultTorqueCurve(CarDetails details) {
            TorqueCurveSample[] result = new TorqueCurveSample[5];
            result[0] = new TorqueCurveSample { Rpm = 1000, Torque = (short)(details.MaxTorque * 0.35) };
            result[1] = new TorqueCurveSample { Rpm = 2000, Torque = (short)(details.MaxTorque * 0.6) };
            result[2] = new TorqueCurveSample { Rpm = details.MaxTorqueRPM, Torque = details.MaxTorque};
            result[3] = new TorqueCurveSample { Rpm = 8000, Torque = (short)(details.MaxTorque * 0.7) };
            result[4] = new TorqueCurveSample { Rpm = 12000, Torque = 1 };

            return result;
        }

        private static List<TorqueCurveSample> ApplyTorqueAndPowerUpgrades(CarDetails details, short revLimiter, UpgradeInfluence summary) {
            var torqueCurve = details.TorqueCurveSamples;
            // Fewer than two samples cannot describe a curve, so the default curve is used
            // instead.
            if (torqueCurve == null || torqueCurve.Count < 2) {
                torqueCurve = new List<TorqueCurveSample>(CreateDefaultTorqueCurve(details));
            }

            return ApplyTorqueAndPowerUpgrades(torqueCurve, revLimiter, summary);
        }

        /// <summary>
        /// Returns the input list itself when neither power nor torque is boosted. Otherwise it
        /// returns a new list in which each sample's torque is multiplied by 1 plus both boost
        /// fractions and rounded up to short.
        /// </summary>
        private static List<TorqueCurveSample> ApplyTorqueAndPowerUpgrades(List<TorqueCurveSample> torqueCurve, short revLimiter, UpgradeInfluence summary) {
            if (summary.Torque <= 0 && summary.Power <= 0) {
                return torqueCurve;
            }

            var sourceCurve = torqueCurve.ToArray();

            var powerCoefficients = CalculateCoefficients(Percent(summary.Power), POWER_RPM_RANGE, GetRelativeCurvePoint(POWER_GROW_POINT, revLimiter, sourceCurve), sourceCurve);
            var torqueCoefficients = CalculateCoefficients(Percent(summary.Torque), TORQUE_RPM_RANGE, GetRelativeCurvePoint(TORQUE_GROW_POINT, revLimiter, sourceCurve), sourceCurve);

            var result = new List<TorqueCurveSample>(sourceCurve.Length);
            for (int i = 0; i < sourceCurve.Length; i++) {
                // For example, 300 N·m with a power fraction of 0.05 and a torque fraction of 0.1
                // becomes 300 * 1.15 = 345.
                var torque = r3(sourceCurve[i].Torque * r3(1 + powerCoefficients[i] + torqueCoefficients[i]));
                result.Add(new TorqueCurveSample { Rpm = sourceCurve[i].Rpm, Torque = (short)Math.Ceiling(torque) });
            }

            return result;
        }

        /// <summary>
        /// Final upgraded or stock figures for one car, built only through the static factories or
        /// from network data. Power and Torque are always derived from the recalculated torque
        /// curve, not from the influence.
        /// </summary>
        public class UpgradeResult {
            /// <summary>
            /// Empty uses this constructor, giving all figures 0 and null curves.
            /// </summary>
            private UpgradeResult() {}
        
            public UpgradeResult(UpgradeResultData upgradeResult) {
                Power = (float) upgradeResult.Power;
                Torque = (float) upgradeResult.Torque;
                Weight = (float) upgradeResult.Weight;
                Durability = (float) upgradeResult.Durability;
                OriginalGrip = (float) upgradeResult.OriginalGrip;
                Grip = (float) upgradeResult.Grip;
                NitroTorqueBonus = (float) upgradeResult.NitroTorqueBonus;
                NitroDurationInMillis = (float) upgradeResult.NitroDurationInMillis;
                ShiftTimeInMillis = (float) upgradeResult.ShiftTimeInMillis;
                torqueCurve_ = upgradeResult.TorqueCurve;
                torqueCurveOriginal_ = upgradeResult.TorqueCurveOriginal;
                stockRevLimiter_ = upgradeResult.StockRevLimiter;
                weightRank_ = upgradeResult.WeightRank;
                shiftTimeInMillisRank_ = upgradeResult.ShiftTimeInMillisRank;
            }

            public float Power { get; internal set; }
            public float Torque { get; internal set; }
            public float Weight { get; internal set; }
            public float Durability { get; internal set; }
            public float OriginalGrip { get; private set; }
            public float Grip { get; internal set; }
            public float NitroTorqueBonus { get; internal set; }
            public float NitroDurationInMillis { get; internal set; }
            public float ShiftTimeInMillis { get; internal set; }
            /// <summary>
            /// Exposes the stored list itself, so instances returned from the cache share it with
            /// every caller.
            /// </summary>
            public List<TorqueCurveSample> TorqueCurve { get { return torqueCurve_; } }

            List<TorqueCurveSample> torqueCurve_;
            List<TorqueCurveSample> torqueCurveOriginal_;

            int stockRevLimiter_;
            int weightRank_;
            int shiftTimeInMillisRank_;

            public UpgradeResultData GetThriftData() {
                return new UpgradeResultData {
                    Power = Power,
                    Torque = Torque,
                    Weight = Weight,
                    Durability = Durability,
                    OriginalGrip = OriginalGrip,
                    Grip = Grip,
                    NitroTorqueBonus = NitroTorqueBonus,
                    NitroDurationInMillis = NitroDurationInMillis,
                    ShiftTimeInMillis = ShiftTimeInMillis,
                    TorqueCurve = torqueCurve_,
                    TorqueCurveOriginal = torqueCurveOriginal_,
                    StockRevLimiter = stockRevLimiter_,
                    WeightRank = weightRank_,
                    ShiftTimeInMillisRank = shiftTimeInMillisRank_
                };
            }

            /// <summary>
            /// Shared by BestOf and both For paths. The key prefixes keep their entries apart, and
            /// cacheKeys_ records insertion order for eviction.
            /// </summary>
            private static readonly Dictionary<string, UpgradeResult> cache_ = new Dictionary<string, UpgradeResult>();
            private static readonly LinkedList<string> cacheKeys_ = new LinkedList<string>();

            private const int CacheSize = 2048;

            private static UpgradeResult GetCached(string cacheKey) {
                UpgradeResult cached;
                return cache_.TryGetValue(cacheKey, out cached) ? cached : null;
            }

            /// <summary>
            /// Empty or null keys are never stored. Once the map holds more than 2048 entries, the
            /// oldest inserted key is dropped before adding, so the map peaks at 2049 entries. A
            /// hit returns the same instance every time, so changing it through its internal
            /// setters changes the cached entry.
            /// </summary>
            private static void PutIntoCache(string cacheKey, UpgradeResult result) {
                if (String.IsNullOrEmpty(cacheKey)) {
                    return;
                }

                if (cache_.Count > CacheSize && cacheKeys_.First != null) {
                    var k = cacheKeys_.First.Value;
                    cache_.Remove(k);
                    cacheKeys_.RemoveFirst();
                }

                cache_[cacheKey] = result;
                cacheKeys_.AddLast(cacheKey);
            }

            /// <summary>
            /// Must be called when car data changes, since keys carry only ids and influence values
            /// and stale results would otherwise be returned.
            /// </summary>
            public static void ClearCache() {
                cache_.Clear();
                cacheKeys_.Clear();
            }

            public static UpgradeResult Empty() {
                return new UpgradeResult();
            }

            /// <summary>
            /// Best-of results assume 140% of every quota.
            /// </summary>
            private const float BestOfCoefficient = 1.4f;

            /// <summary>
            /// Cached per car id. It treats the quota scaled by BestOfCoefficient as the influence
            /// for every attribute, rounding weight and shift time down.
            /// </summary>
            public static UpgradeResult BestOf(Cars.Car car)
            {
                var cacheKey = "best-of-car:" + car.Id;
                var cached = GetCached(cacheKey);
                if (cached != null) {
                    return cached;
                }

                var result = new UpgradeResult();

                var quota = car.Upgrades.Quota;
                // Works on a clone so that the curve and limiter changes never touch the shared
                // car details.
                var details = car.Details.Clone<CarDetails>();

                result.stockRevLimiter_ = details.RevLimiter;
                details.TorqueCurveSamples = ApplyTorqueAndPowerUpgrades(details, details.RevLimiter, new UpgradeInfluence {
                    Power = FromFixedFloat(quota.Power) * BestOfCoefficient,
                    Torque = FromFixedFloat(quota.Torque) * BestOfCoefficient
                });

                // For example, a car of 1200 with a weight quota of 5 gives 5 * 1.4 = 7%, and 1200
                // - 84 = 1116.
                result.Weight = (float)Math.Floor(car.Weight - car.Weight * Percent(FromFixedFloat(quota.Weight) * BestOfCoefficient));
                result.weightRank_ = (int)result.Weight;
                result.Durability = (float)r2(car.Durability - FromFixedFloat(quota.Durability) * BestOfCoefficient);
                result.OriginalGrip = CalculateGrip(details);
                result.Grip = (float)r2(result.OriginalGrip + result.OriginalGrip * Percent(FromFixedFloat(quota.Grip) * BestOfCoefficient));

                result.NitroTorqueBonus = (float)r2(CalculateNitroTorqueBonus(quota.NitroTorqueRating * BestOfCoefficient, car.Displacement));
                result.NitroDurationInMillis = Mathf.Floor(car.NitroDurationInMillis + quota.NitroDurationInMillis * BestOfCoefficient);

                result.ShiftTimeInMillis = (float)Math.Floor(details.GearShiftingDelay - details.GearShiftingDelay * Percent(FromFixedFloat(quota.ShiftTime) * BestOfCoefficient));
                result.shiftTimeInMillisRank_ = (int)result.ShiftTimeInMillis;

                RecalculateTorqueCurve(result, details);
                PutIntoCache(cacheKey, result);

                return result;
            }

            /// <summary>
            /// Stock figures with no upgrades, cached per car id. Nitro bonus is 0 and durability
            /// is decoded from the fixed-point detail.
            /// </summary>
            public static UpgradeResult For(Cars.Car car)
            {
                var cacheKey = "stock-car:" + car.Id;
                var cached = GetCached(cacheKey);
                if (cached != null) {
                    return cached;
                }

                var result = new UpgradeResult();
                var details = car.Details.Clone<CarDetails>();

                result.stockRevLimiter_ = details.RevLimiter;

                result.Weight = details.Mass;
                result.weightRank_ = (int)result.Weight;

                result.Durability = FromFixedFloat(details.Durability);
                result.OriginalGrip = result.Grip = CalculateGrip(details);

                result.NitroTorqueBonus = 0;
                result.NitroDurationInMillis = car.NitroDurationInMillis;

                result.ShiftTimeInMillis = details.GearShiftingDelay;
                result.shiftTimeInMillisRank_ = (int)result.ShiftTimeInMillis;

                RecalculateTorqueCurve(result, details);
                PutIntoCache(cacheKey, result);

                return result;
            }

            /// <summary>
            /// Uses the player's over-rev limiter when present; the stock car supplies everything
            /// else.
            /// </summary>
            public static UpgradeResult For(PlayerCars.PlayerCar playerCar, UpgradeInfluence influence)
            {
                return For(playerCar.StockCar, influence, playerCar.OverRevLimiter);
            }
            
            /// <summary>
            /// Key covering the car id, the optional limiter and all eight influence figures, so
            /// any change in them produces a separate cache entry.
            /// </summary>
            private static string CacheKeyValue(Cars.Car car, UpgradeInfluence influence, int? revLimiter) {
                return "upgraded-car-" + car.Id +
                    "-" + revLimiter +
                    "-" + CacheKeyValue(influence.Power) +
                    ":" + CacheKeyValue(influence.Torque) +
                    ":" + CacheKeyValue(influence.Weight) +
                    ":" + CacheKeyValue(influence.Durability) +
                    ":" + CacheKeyValue(influence.Grip) +
                    ":" + CacheKeyValue(influence.NitroTorqueRating) +
                    ":" + CacheKeyValue(influence.NitroDuration) +
                    ":" + CacheKeyValue(influence.ShiftTime);
            }

            /// <summary>
            /// Scales by 10000 and rounds up, so 1.23456 becomes 12346. Influences that differ by
            /// less than 0.0001 can therefore share a key.
            /// </summary>
            private static string CacheKeyValue(double value) {
                return ((long)Math.Ceiling(value * 10000)).ToString();
            }
            
            /// <summary>
            /// The boost grow points are placed against the stock rev limiter from car.Details,
            /// while the over-rev limiter only changes the cloned details passed to the curve
            /// calculation.
            /// </summary>
            public static UpgradeResult For(Cars.Car car, UpgradeInfluence influence, int? revLimiter = null)
            {
                var cacheKey = CacheKeyValue(car, influence, revLimiter);
                var cached = GetCached(cacheKey);
                if (cached != null) {
                    return cached;
                }

                var result = new UpgradeResult();
                var details = car.Details.Clone<CarDetails>();

                result.stockRevLimiter_ = details.RevLimiter;
                if (revLimiter != null) {
                    details.RevLimiter = (short)revLimiter.Value;
                }

                if (influence.Torque > 0 || influence.Power > 0) {
                    details.TorqueCurveSamples = ApplyTorqueAndPowerUpgrades(details, car.Details.RevLimiter, influence);
                }

                // Weight is rounded to two places, while its rank is truncated toward zero. For
                // example, 1200 with 5% gives 1140 for both.
                result.Weight = (float)r2(car.Weight - car.Weight * Percent(influence.Weight));
                result.weightRank_ = (short)(car.Weight - car.Weight * Percent(influence.Weight));

                // Influence durability is subtracted and the result is held between 0 and 100.
                result.Durability = Mathf.Clamp((float)(car.Durability - influence.Durability), 0, 100);
                result.OriginalGrip = CalculateGrip(details);
                result.Grip = (float)r2(result.OriginalGrip + result.OriginalGrip * Percent(influence.Grip));

                result.NitroTorqueBonus = CalculateNitroTorqueBonus((float)influence.NitroTorqueRating, car.Displacement);
                
                result.NitroDurationInMillis = (float)(car.NitroDurationInMillis + influence.NitroDuration);

                // Shift time falls by the influence percentage. The rank keeps the truncated
                // value, as with weight.
                result.ShiftTimeInMillis = (float)r2(details.GearShiftingDelay - details.GearShiftingDelay * Percent(influence.ShiftTime));
                result.shiftTimeInMillisRank_ = (int)(details.GearShiftingDelay - details.GearShiftingDelay * Percent(influence.ShiftTime));

                RecalculateTorqueCurve(result, details);
                PutIntoCache(cacheKey, result);
                
                return result;
            }

            /// <summary>
            /// Maps an attribute to its figure. Nitro torque maps to NitroTorqueBonus and nitro
            /// duration to NitroDurationInMillis.
            /// </summary>
            public float GetValue(UpgradeAttribute attribute) {
                switch (attribute) {
                    case UpgradeAttribute.DURABILITY:
                        return Durability;
                    case UpgradeAttribute.GRIP:
                        return Grip;
                    case UpgradeAttribute.NITRO_DURATION:
                        return NitroDurationInMillis;
                    case UpgradeAttribute.NITRO_TORQUE:
                        return NitroTorqueBonus;
                    case UpgradeAttribute.SHIFT_TIME:
                        return ShiftTimeInMillis;
                    case UpgradeAttribute.TORQUE:
                        return Torque;
                    case UpgradeAttribute.WEIGHT:
                        return Weight;
                    case UpgradeAttribute.POWER:
                        return Power;
                    default:
                        throw new Exception("Unknown attribute: " + attribute);
                }
            }

            /// <summary>
            /// Stores a copy of the input curve as the original, then fills torqueCurve_, Power and
            /// Torque from the curve computed off the details. Every factory calls it after setting
            /// stockRevLimiter_, because the peak searches are bounded by that limiter.
            /// </summary>
            private static void RecalculateTorqueCurve(UpgradeResult result, CarDetails details) {
                result.torqueCurveOriginal_ = details.TorqueCurveSamples
                    .Select(each => new TorqueCurveSample { Rpm = each.Rpm, Torque = each.Torque })
                    .ToList();

                CarX.CarDesc.TorqueCurveSample[] calculatedCurve = CarCalculator.TorqueCurve(details.ToCarDesc());

                result.torqueCurve_ = calculatedCurve.Select(each => new TorqueCurveSample {
                                                                            Rpm = (short)RoundToInt(each.rpm),
                                                                            Torque = (short)Math.Ceiling(r4(each.torque))
                                                                        }).ToList();

                // Power is taken at the peak-power sample within the stock limiter and divided by
                // 1000.
                var powerIndex = CarCalculator.FindMaxPowerIndex(calculatedCurve, result.stockRevLimiter_);
                result.Power = CarCalculator.TorqueToPower(calculatedCurve[powerIndex].torque, calculatedCurve[powerIndex].rpm) / 1000;

                var torqueIndex = CarCalculator.FindMaxTorqueIndex(calculatedCurve, result.stockRevLimiter_);
                // Reads the rounded list. It has one entry per calculated sample, so the index
                // from calculatedCurve lines up with it.
                result.Torque = result.torqueCurve_[torqueIndex].Torque;
            }

            /// <summary>
            /// Turns a result into integer ratings. With basePotential, grip uses the unupgraded
            /// value.
            /// </summary>
            public static UpgradePotential ToUpgradePotential(UpgradeResult result, bool basePotential = false) {
                var upgradePotential = new UpgradePotential();
                upgradePotential.Grip   = basePotential ? RoundToInt(result.OriginalGrip) : RoundToInt(result.Grip);
                upgradePotential.ShiftTime = RoundToInt(result.shiftTimeInMillisRank_);
                upgradePotential.Weight = RoundToInt(result.weightRank_);
                // Nitro rating is duration times torque bonus. For example, 3000 ms with a bonus
                // of 19 gives 57000.
                upgradePotential.Nitro  = RoundToInt(result.NitroDurationInMillis * result.NitroTorqueBonus);

                // Sums each sample's power in kW (torque * rpm / 9549) up to the stock limiter,
                // stopping at the first sample above it, which assumes ascending RPM. For example,
                // 300 N·m at 5000 rpm adds about 157.085.
                double totalPower = 0;
                foreach (var sample in result.torqueCurve_) {
                    if (sample.Rpm > result.stockRevLimiter_) {
                        break;
                    }
                    var currentPower = r3((double)sample.Torque * sample.Rpm / 9549);
                    totalPower = r3(totalPower + currentPower);
                }
                
                upgradePotential.Power = RoundToInt(totalPower);

                return upgradePotential;
            }

            public override string ToString()
            {
                return string.Format("[UpgradeResult: Power={0:0.####}, Torque={1:0.####}, Weight={2:0.####}, Durability={3:0.####}, OriginalGrip={4:0.####}, Grip={5:0.####}, NitroTorqueBonus={6:0.####}, NitroDurationInMillis={7:0.####}, ShiftTimeInMillis={8:0.####}]", Power, Torque, Weight, Durability, OriginalGrip, Grip, NitroTorqueBonus, NitroDurationInMillis, ShiftTimeInMillis);
            }
        }

        /// <summary>
        /// Gathers the active result, base, maximum and active potentials, and both the stored and
        /// recalculated torque curves of a player car, and passes them to the helpers below.
        /// </summary>
        public static void Debug(PlayerCars.PlayerCar car) {
            var result = car.GetActiveUpgradesResult();
            var influence = car.CalculateActiveUpgradesInfluence();

            var stockCarRank = car.CarRank;
            var rankWithUpgrades = Upgrade.GetPotentialRank(car.StockCar, result);

            DebugUpgradePotential(null, null);
            DebugUpgradePotential("BASE", Upgrade.BasePotential(car.StockCar));
            DebugUpgradePotential("MAX", Upgrade.MaxPotential(car.StockCar));
            DebugUpgradePotential("ACTIVE", UpgradeResult.ToUpgradePotential(result));

            var carDetails = car.Details;

            DebugCurve("- Original curve", carDetails.RevLimiter, car.StockCar.Details.RevLimiter, 
                carDetails.TorqueCurveSamples.Select(x => new CarX.CarDesc.TorqueCurveSample { rpm = x.Rpm, torque = x.Torque }).ToArray());
            DebugCurve("- Recalculated curve", carDetails.RevLimiter, car.StockCar.Details.RevLimiter, 
                CarCalculator.TorqueCurve(carDetails.ToCarDesc()));
        }

        private static void DebugUpgradePotential(string name, UpgradePotential potential) {
        }

        /// <summary>
        /// Finds the peak torque and power samples within the stock limiter. It stops when the
        /// power index falls outside the curve, and otherwise takes the peak power divided by 1000.
        /// </summary>
        private static void DebugCurve(string name, int revLimiter, int stockRevLimiter, CarX.CarDesc.TorqueCurveSample[] curve) {
            var torqueIndex = CarCalculator.FindMaxTorqueIndex(curve, stockRevLimiter);
            var powerIndex = CarCalculator.FindMaxPowerIndex(curve, stockRevLimiter);

            if (curve.Length <= powerIndex) {
                return;
            }

            var powerCurve = CarCalculator.TorqueToPower(curve[powerIndex].torque, curve[powerIndex].rpm) / 1000;
        }
    }
}
