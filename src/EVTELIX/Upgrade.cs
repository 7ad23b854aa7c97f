/*
 * Builds the stat-change previews shown for car upgrades, along with their display text, prices
 * and a rank score. The public GetAffections overloads choose which car data to compare: the
 * current or collection player car, or the stock car from settings. They then pass three
 * UpgradeResult snapshots to the private GetAffections. That method walks GetAttributes(category)
 * in order and adds one Parameter per attribute. Each Parameter reads its formatter, suffix and
 * inversion flag from the static helpers when it is constructed. The upgraded snapshot also feeds
 * GetPotentialRank, which scores it against the car's base and maximum potential in
 * CalculatePotentialRank. The price lookups fall back to an empty Price whenever a table or entry
 * is missing.
 */
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVTELIX
{
    /// <summary>
    /// Get options of tunings.
    /// </summary>
    public static class Upgrade
    {
        /// <summary>
        /// One attribute row of an upgrade preview. Base fields hold the change against the base
        /// snapshot, Active fields hold the change against the active snapshot, and display
        /// settings are resolved from the attribute in the constructor.
        /// </summary>
        public class Parameter
        {
            public readonly UpgradeAttribute Attribute;

            public readonly float BaseAffect;

            public readonly float BaseValue;

            public readonly float ActiveAffect;

            public readonly float ActiveValue;

            public readonly float ResultValue;

            public readonly bool Visible;

            public readonly Formatter Format;

            public readonly string Suffix = string.Empty;

            public readonly bool Inverted;

            /// <summary>
            /// ResultValue is the base value plus the base change: a base of 300 with a change of
            /// 20 gives 320. A row is always visible when primary, which is true for the first
            /// attribute of its category. Otherwise it is visible only when baseAffect is not zero
            /// according to MathfUtils.IsZero.
            /// </summary>
            public Parameter(bool primary, UpgradeAttribute attribute, float baseAffect, float baseValue, float activeAffect, float activeValue)
            {
                Attribute = attribute;
                BaseAffect = baseAffect;
                BaseValue = baseValue;
                ActiveAffect = activeAffect;
                ActiveValue = activeValue;
                ResultValue = BaseValue + BaseAffect;
                Visible = primary || !MathfUtils.IsZero(baseAffect);

                Format = GetAttributeFormatter(attribute);
                Suffix = GetAttributeSuffix(attribute);
                Inverted = IsAttributeInverted(attribute);
            }

            /// <summary>
            /// Builds the change text, such as "+20" or "-5", from the active or base change. With
            /// useMU the value is first converted through MeasurementUnit.ToMU, and the plus sign
            /// is added only for a strictly positive converted value. Without useMU the plus sign
            /// follows GetSign. The suffix is appended only on request.
            /// </summary>
            public string GetAffectText(bool active = true, bool useMU = false, bool addSuffix = false)
            {
                if (useMU)
                {
                    float value = MeasurementUnit.ToMU(Attribute, active ? ActiveAffect : BaseAffect).quantity;
                    return (value > 0 ? "+" : string.Empty) + Format(value) + (addSuffix ? Suffix : string.Empty);
                } else
                {
                    return (GetSign(active) ? "+" : string.Empty) + Format(active ? ActiveAffect : BaseAffect) + (addSuffix ? Suffix : string.Empty);
                }
            }

            /// <summary>
            /// Tells whether the change is an improvement. The sign is flipped for SHIFT_TIME and
            /// WEIGHT, which are the same two attributes IsAttributeInverted lists, so a drop in
            /// either of those counts as positive.
            /// </summary>
            public bool GetPositiveness(bool active = true, bool useMU = false)
            {
                bool sign = GetSign(active, useMU);
                if (Attribute == UpgradeAttribute.SHIFT_TIME || Attribute == UpgradeAttribute.WEIGHT)
                {
                    return !sign;
                }
                else
                {
                    return sign;
                }
            }

            /// <summary>
            /// Unity's Mathf.Sign returns 1 for zero, so a zero change reports true here. With
            /// useMU the sign is taken after the MeasurementUnit.ToMU conversion.
            /// </summary>
            public bool GetSign(bool active = true, bool useMU = false)
            {
                if (useMU)
                {
                    float value = MeasurementUnit.ToMU(Attribute, active ? ActiveAffect : BaseAffect).quantity;
                    return UnityEngine.Mathf.Sign(value) > 0;
                } else
                {
                    return UnityEngine.Mathf.Sign(active ? ActiveAffect : BaseAffect) > 0;
                }
            }

            /// <summary>
            /// Uses the 0.001 threshold of the static IsZero overload, applied either to the raw
            /// change or to its converted quantity.
            /// </summary>
            public bool IsZero(bool active = true, bool useMU = false)
            {
                if (useMU)
                {
                    float value = MeasurementUnit.ToMU(Attribute, active ? ActiveAffect : BaseAffect).quantity;
                    return IsZero(value);
                } else
                {
                    return active ? IsZero(ActiveAffect) : IsZero(BaseAffect);
                }
            }

            /// <summary>
            /// Converts the result value into the current measurement unit, formats it with the
            /// attribute's formatter and appends the suffix, which for most attributes carries a
            /// leading space.
            /// </summary>
            public string ResultValueText
            {
                get
                {
                    return Format(Upgrade.Convert(Attribute, ResultValue)) + Suffix;
                }
            }

            /// <summary>
            /// Result minus active value. For example, a base of 300 plus a change of 20 gives 320,
            /// and with an active value of 310 the difference is 10.
            /// </summary>
            public float ActiveDifference
            {
                get
                {
                    return ResultValue - ActiveValue;
                }
            }

            /// <summary>
            /// Fixed tolerance used by the instance IsZero. It is separate from the
            /// Mathf.Approximately test that the GetAffections filters use.
            /// </summary>
            public static bool IsZero(float v)
            {
                return UnityEngine.Mathf.Abs(v) < 0.001f;
            }

            /// <summary>
            /// The sign is taken from the raw difference, while the number comes from the converted
            /// difference. No suffix is appended.
            /// </summary>
            public string ActiveDifferenceText
            {
                get
                {
                    return
                        (UnityEngine.Mathf.Sign(ActiveDifference) > 0 ? "+" : string.Empty) + Format(Upgrade.Convert(Attribute, ActiveDifference));
                }
            }

            public override string ToString()
            {
                return string.Format("[Upgrade.Parameter: Attribute={0}, BaseAffect={1}, BaseValue={2}, ActiveAffect={3}, ActiveValue={4}, ResultValue={5}, Visible={6}, Format={7}, Suffix={8}, Inverted={9}]",Attribute, BaseAffect, BaseValue, ActiveAffect, ActiveValue, ResultValue, Visible, Format, Suffix, Inverted);
            }
        }

        /// <summary>
        /// Returns only the quantity part of the MeasurementUnit.ToMU conversion.
        /// </summary>
        public static float Convert(UpgradeAttribute parameter, float value)
        {
            return MeasurementUnit.ToMU(parameter, value).quantity;
        }

        /// <summary>
        /// Same conversion as Convert, followed by the formatter chosen for the attribute. No
        /// suffix is added.
        /// </summary>
        public static string ConvertAndFormat(UpgradeAttribute parameter, float value)
        {
            float value_converted = MeasurementUnit.ToMU(parameter, value).quantity;

            Formatter formatter = GetAttributeFormatter(parameter);

            return formatter(value_converted);
        }

        /// <summary>
        /// GRIP has no suffix. For other attributes the localization key is built from the enum
        /// name and the current unit system, so POWER under metric reads
        /// "UpgradeParam_POWER_suffix_metric". Every suffix except DURABILITY gets a leading space.
        /// </summary>
        public static string GetAttributeSuffix(UpgradeAttribute attribute)
        {
            if (attribute == UpgradeAttribute.GRIP)
            {
                return string.Empty;
            }

            string suffix = Localization.Get("UpgradeParam_" + attribute + "_suffix_" + ( Options.IsMetric ? "metric" : "imperial" ));

            if (attribute != UpgradeAttribute.DURABILITY)
            {
                suffix = " " + suffix;
            }

            return suffix;
        }

        /// <summary>
        /// Rounds through Upgrades.RoundToInt, so no decimals are shown.
        /// </summary>
        private static string DefaultAttributeFormatToRoundInt(float value)
        {
            return Upgrades.RoundToInt(value).ToString("0");
        }

        /// <summary>
        /// Shows at most one decimal: 12.34 becomes "12.3" and 12.0 becomes "12".
        /// </summary>
        private static string DefaultAttributeFormat(float value)
        {
            return value.ToString("0.#");
        }

        /// <summary>
        /// Attributes without an entry in AttributeFormats use the one-decimal default.
        /// </summary>
        public static Formatter GetAttributeFormatter(UpgradeAttribute attribute)
        {
            return AttributeFormats.ContainsKey(attribute) ? AttributeFormats[attribute] : DefaultAttributeFormat;
        }

        public delegate string Formatter(float value);

        /// <summary>
        /// Per-attribute formatter overrides. Only NITRO_DURATION is listed, and it is shown as a
        /// whole number.
        /// </summary>
        private static readonly Dictionary<UpgradeAttribute, Formatter> AttributeFormats = new Dictionary<UpgradeAttribute, Formatter>()
        {
            { UpgradeAttribute.NITRO_DURATION, DefaultAttributeFormatToRoundInt }
        };

        public static bool IsAttributeInverted(UpgradeAttribute attribute)
        {
            return attribute == UpgradeAttribute.SHIFT_TIME || attribute == UpgradeAttribute.WEIGHT;
        }

        /// <summary>
        /// Looks up the install price for the blueprint type, which defaults to WHITE, in the
        /// assembly for the category and the unit. A missing assembly result, missing install table
        /// or missing key all yield a new empty Price. Otherwise the found entry is returned
        /// through Clone.
        /// </summary>
        public static Price GetUpgradePrice(Cars.Car car, UpgradeCategory category, UpgradeUnit unit, UpgradeBlueprintType type = UpgradeBlueprintType.WHITE)
        {
            var upgradeAssembly = Upgrades.GetUpgradeAssembly(car.Upgrades, category);
            var upgradeAttributes = Upgrades.GetUpgradeAttributes(upgradeAssembly, unit);

            Price result;
            if (upgradeAttributes != null && upgradeAttributes.InstallPrice != null &&
                upgradeAttributes.InstallPrice.TryGetValue(type, out result))
            {
                return result.Clone();
            }

            return new Price();
        }

        /// <summary>
        /// The upgrade's PlusPoints value is cast to UpgradeBlueprintType and used as the key into
        /// SalePrice. The fallbacks are the same as in GetUpgradePrice.
        /// </summary>
        public static Price GetUpgradeSalePrice(Cars.Car car, PlayerCarUpgrade upgrade, UpgradeCategory category, UpgradeUnit unit)
        {
            var upgradeAssembly = Upgrades.GetUpgradeAssembly(car.Upgrades, category);
            var upgradeAttributes = Upgrades.GetUpgradeAttributes(upgradeAssembly, unit);

            Price result;
            if (upgradeAttributes != null && upgradeAttributes.SalePrice != null &&
                upgradeAttributes.SalePrice.TryGetValue((UpgradeBlueprintType)upgrade.PlusPoints, out result))
            {
                return result.Clone();
            }

            return new Price();
        }

        public static Price GetBlueprintImproverSalePrice(Cars.Car car, UpgradeBlueprintImprover blueprintImprover)
        {
            return new Price();
        }

        /// <summary>
        /// Takes category and unit from the blueprint itself and keys BlueprintSalePrice by the
        /// blueprint's PlusPoints cast to UpgradeBlueprintType.
        /// </summary>
        public static Price GetBlueprintSalePrice(Cars.Car car, UpgradeBlueprint blueprint)
        {
            var upgradeAssembly = Upgrades.GetUpgradeAssembly(car.Upgrades, blueprint.Category);
            var upgradeAttributes = Upgrades.GetUpgradeAttributes(upgradeAssembly, blueprint.Unit);

            Price result;
            if (upgradeAttributes != null && upgradeAttributes.BlueprintSalePrice != null &&
                upgradeAttributes.BlueprintSalePrice.TryGetValue((UpgradeBlueprintType)blueprint.PlusPoints, out result))
            {
                return result.Clone();
            }

            return new Price();
        }

        /// <summary>
        /// Two-level lookup, by tuning type and then by level. The result is null when the tuning
        /// attributes, the attribute map, the type or the level is absent.
        /// </summary>
        public static SuspensionTuningAttribute GetSuspensionUpgradeAttribute(Cars.Car car,
            SuspensionTuningUpgrade suspensionTuningUpgrade)
        {
            // Get attribute definition
            SuspensionTuningAttribute attribute = null;
            if ((car.SuspensionTuningAttributes != null) && (car.SuspensionTuningAttributes.Attributes != null) &&
                car.SuspensionTuningAttributes.Attributes.ContainsKey(suspensionTuningUpgrade.Type) &&
                car.SuspensionTuningAttributes.Attributes[suspensionTuningUpgrade.Type].ContainsKey(suspensionTuningUpgrade.Level))
            {
                attribute = car.SuspensionTuningAttributes.Attributes[suspensionTuningUpgrade.Type][suspensionTuningUpgrade.Level];
            }

            return attribute;
        }

        /// <summary>
        /// Turns the absolute potential rank into a difference from the car's current rank. For
        /// example, a potential of 620 on a car ranked 500 gives 120.
        /// </summary>
        public static List<Parameter> GetAffectionsRelativeCpr(PlayerCar playerCar, UpgradeBlueprint bp, out int potentialRankDiff,
            bool excludeZeroAffections = true)
        {
            List<Parameter> result = GetAffections(playerCar, bp.Category, bp.Unit, bp.Schema, out potentialRankDiff, excludeZeroAffections);
            potentialRankDiff = potentialRankDiff - playerCar.CarRank;
            return result;
        }

        /// <summary>
        /// With a schema, the upgraded result is compared two ways. The base change is measured
        /// against the result for this category and unit only. The active change is measured
        /// against the result requested with null category and unit. Without a schema, the
        /// null-category result becomes the upgraded side and the category result serves as both
        /// references. In that case the base and active changes are identical, and the rank is
        /// scored on the null-category result.
        /// </summary>
        public static List<Parameter> GetAffections(PlayerCar playerCar, UpgradeCategory category, UpgradeUnit unit,
            short? schema, out int potentialRank, bool excludeZeroAffections = false)
        {
            var affections = new List<Parameter>();
            potentialRank = 0;

            if (schema != null)
            {
                var activeResult = playerCar.GetActiveUpgradesResult(null, null);
                var activeCategoryResult = playerCar.GetActiveUpgradesResult(category, unit);
                var upgradedResult = playerCar.GetUpgradedResult(category, unit, schema.Value);

                GetAffections(affections, category, activeResult, activeCategoryResult, upgradedResult);
                potentialRank = GetPotentialRank(playerCar.StockCar, upgradedResult);
            }
            else
            {
                var baseResult = playerCar.GetActiveUpgradesResult(null, null);
                var activeResult = playerCar.GetActiveUpgradesResult(category, unit);

                GetAffections(affections, category, activeResult, activeResult, baseResult);
                potentialRank = GetPotentialRank(playerCar.StockCar, baseResult);
            }

            if (excludeZeroAffections)
            {
                // Keeps rows that are visible or whose active change is not approximately zero.
                // FindAll already returns a new list.
                affections = affections.FindAll((x) => x.Visible || !UnityEngine.Mathf.Approximately(x.ActiveAffect, 0)).ToList();
            }

            return affections;
        }

        /// <summary>
        /// Reads car id, category, unit and schema from the blueprint.
        /// </summary>
        public static List<Parameter> GetAffections(Settings settings, UpgradeBlueprint blueprint, out int potentialRankDiff,
            bool excludeZeroAffections = true)
        {
            return GetAffections(settings, blueprint.CarId, blueprint.Category, blueprint.Unit, blueprint.Schema,
                out potentialRankDiff, excludeZeroAffections);
        }

        /// <summary>
        /// Prefers the current player car when its stock id matches, then any collection car with
        /// that stock id. Those calls do not filter, so filtering happens once at the end.
        /// </summary>
        public static List<Parameter> GetAffections(Settings settings, int carId, UpgradeCategory category, UpgradeUnit unit,
            short schema, out int potentialRankDiff, bool excludeZeroAffections = true)
        {
            List<Parameter> affections = null;
            potentialRankDiff = 0;

            var profile = settings.Profile;
            if (profile != null)
            {
                var potentialRank = 0;

                var playerCar = profile.PlayerCars.CurrentCar;
                if (playerCar != null && playerCar.StockCar.Id == carId)
                {
                    affections = GetAffections(playerCar, category, unit, schema, out potentialRank);

                    // Potential rank minus current rank. For example, a potential of 540 on a car
                    // ranked 500 gives 40.
                    potentialRankDiff = potentialRank - playerCar.CarRank;
                }
                else
                {
                    var colelctionCar = profile.PlayerCars.GetCarByStockId(carId);

                    if (colelctionCar != null)
                    {
                        affections = GetAffections(colelctionCar, category, unit, schema, out potentialRank);

                        potentialRankDiff = potentialRank - colelctionCar.CarRank;
                    }
                }
            }

            // Reached when there is no profile or no owned car matches. The stock car from
            // settings is used, and its absolute potential rank is written straight into
            // potentialRankDiff with nothing subtracted.
            if (affections == null)
            {
                affections = GetAffections(settings.Cars[carId], category, unit, schema, out potentialRankDiff);
            }

            if (excludeZeroAffections)
            {
                affections = affections.FindAll((x) => x.Visible || !UnityEngine.Mathf.Approximately(x.ActiveAffect, 0)).ToList();
            }

            return affections;
        }

        /// <summary>
        /// The stock car's own result serves as both references. The upgraded side applies
        /// CalculateInfluence for the category, unit and schema. A null schema returns an empty
        /// list and a rank of 0.
        /// </summary>
        public static List<Parameter> GetAffections(Cars.Car car, UpgradeCategory category, UpgradeUnit unit, short? schema,
            out int potentialRank)
        {
            var affections = new List<Parameter>();
            potentialRank = 0;

            if (schema != null)
            {
                var activeResult = Upgrades.UpgradeResult.For(car);

                var upgradedResult = Upgrades.UpgradeResult.For(car,
                    Upgrades.CalculateInfluence(car, category, unit, schema.Value));

                GetAffections(affections, category, activeResult, activeResult, upgradedResult);
                potentialRank = GetPotentialRank(car, upgradedResult);
            }

            return affections;
        }

        /// <summary>
        /// The first attribute of each category is the primary row and is therefore always visible.
        /// Each call returns a new array, and an unlisted category throws.
        /// </summary>
        public static UpgradeAttribute[] GetAttributes(UpgradeCategory category)
        {
            switch (category)
            {
                case UpgradeCategory.ENGINE:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.POWER,
                        UpgradeAttribute.TORQUE,
                        UpgradeAttribute.DURABILITY
                    };
                case UpgradeCategory.FORCED_INDUCTION:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.POWER,
                        UpgradeAttribute.TORQUE,
                        UpgradeAttribute.DURABILITY
                    };
                case UpgradeCategory.DRIVETRAIN:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.SHIFT_TIME,
                        UpgradeAttribute.DURABILITY
                    };
                case UpgradeCategory.INTAKE:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.POWER,
                        UpgradeAttribute.TORQUE,
                        UpgradeAttribute.DURABILITY
                    };
                case UpgradeCategory.TIRES:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.GRIP,
                        UpgradeAttribute.DURABILITY
                    };
                case UpgradeCategory.WEIGHT:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.WEIGHT
                    };
                case UpgradeCategory.NITRO:
                    return new UpgradeAttribute[]
                    {
                        UpgradeAttribute.NITRO_TORQUE,
                        UpgradeAttribute.NITRO_DURATION,
                        UpgradeAttribute.DURABILITY
                    };
                default:
                    throw new Exception("Unknown category: " + category);
            }
        }

        /// <summary>
        /// Compares the stock result with BestOf for one attribute and returns the lower value
        /// first. For example, a weight of 1400 stock and 1200 best gives {1200, 1400}.
        /// </summary>
        public static float[] GetMaxMinAttributeValues(Cars.Car car, UpgradeAttribute attribute)
        {
            float minAttribute = Upgrades.UpgradeResult.For(car).GetValue(attribute);
            float maxAttribute = Upgrades.UpgradeResult.BestOf(car).GetValue(attribute);
            return new float[2] { UnityEngine.Mathf.Min(minAttribute, maxAttribute), UnityEngine.Mathf.Max(minAttribute, maxAttribute) };
        }

        /// <summary>
        /// Rounds to two decimals, with midpoints moving away from zero: 0.125 becomes 0.13 and
        /// -0.125 becomes -0.13.
        /// </summary>
        private static float r2f(double v)
        {
            return (float)Math.Round(v, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds to three decimals, with midpoints moving away from zero: 0.0625 becomes 0.063.
        /// </summary>
        private static double r3(double v)
        {
            return Math.Round(v, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Adds one Parameter per attribute, in the order of GetAttributes. Each row takes upgraded
        /// minus the base snapshot as its base change and upgraded minus the active snapshot as its
        /// active change, with the snapshot values as references.
        /// </summary>
        private static void GetAffections(ICollection<Parameter> affections, UpgradeCategory category, Upgrades.UpgradeResult activeResult,
            Upgrades.UpgradeResult baseResult, Upgrades.UpgradeResult upgradedResult)
        {
            // Only the first attribute is passed as primary, which makes it always visible.
            var first = true;

            foreach (var attr in GetAttributes(category))
            {
                switch (attr)
                {
                    case UpgradeAttribute.GRIP:
                        {
                            var baseAffect = r2f(upgradedResult.Grip - baseResult.Grip);
                            var activeAffect = r2f(upgradedResult.Grip - activeResult.Grip);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.Grip, activeAffect, activeResult.Grip));
                        }
                        break;
                    // Millisecond durations are subtracted without r2f rounding. SHIFT_TIME below
                    // is handled the same way.
                    case UpgradeAttribute.NITRO_DURATION:
                        {
                            var baseAffect = upgradedResult.NitroDurationInMillis - baseResult.NitroDurationInMillis;
                            var activeAffect = upgradedResult.NitroDurationInMillis - activeResult.NitroDurationInMillis;
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.NitroDurationInMillis, activeAffect, activeResult.NitroDurationInMillis));
                        }
                        break;
                    case UpgradeAttribute.NITRO_TORQUE:
                        {
                            var baseAffect = r2f(upgradedResult.NitroTorqueBonus - baseResult.NitroTorqueBonus);
                            var activeAffect = r2f(upgradedResult.NitroTorqueBonus - activeResult.NitroTorqueBonus);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.NitroTorqueBonus, activeAffect, activeResult.NitroTorqueBonus));
                        }
                        break;
                    case UpgradeAttribute.POWER:
                        {
                            // For example, upgraded power 320 against a base of 300 gives 20.
                            var baseAffect = r2f(upgradedResult.Power - baseResult.Power);
                            // A zero power change is replaced by 1, so the row shows +1 and
                            // ResultValue becomes base plus 1. TORQUE does the same below.
                            if (MathfUtils.IsZero(baseAffect))
                            {
                                baseAffect = 1.0f;
                            }
                            var activeAffect = r2f(upgradedResult.Power - activeResult.Power);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.Power, activeAffect, activeResult.Power));
                        }
                        break;
                    case UpgradeAttribute.SHIFT_TIME:
                        {
                            var baseAffect = upgradedResult.ShiftTimeInMillis - baseResult.ShiftTimeInMillis;
                            var activeAffect = upgradedResult.ShiftTimeInMillis - activeResult.ShiftTimeInMillis;
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.ShiftTimeInMillis, activeAffect, activeResult.ShiftTimeInMillis));
                        }
                        break;
                    case UpgradeAttribute.TORQUE:
                        {
                            var baseAffect = r2f(upgradedResult.Torque - baseResult.Torque);
                            if (MathfUtils.IsZero(baseAffect))
                            {
                                baseAffect = 1.0f;
                            }
                            var activeAffect = r2f(upgradedResult.Torque - activeResult.Torque);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.Torque, activeAffect, activeResult.Torque));
                        }
                        break;
                    case UpgradeAttribute.WEIGHT:
                        {
                            var baseAffect = r2f(upgradedResult.Weight - baseResult.Weight);
                            var activeAffect = r2f(upgradedResult.Weight - activeResult.Weight);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.Weight, activeAffect, activeResult.Weight));
                        }
                        break;
                    case UpgradeAttribute.DURABILITY:
                        {
                            var baseAffect = r2f(upgradedResult.Durability - baseResult.Durability);
                            var activeAffect = r2f(upgradedResult.Durability - activeResult.Durability);
                            affections.Add(new Parameter(first, attr, baseAffect, baseResult.Durability, activeAffect, activeResult.Durability));
                        }
                        break;
                    default:
                        // Reached only if GetAttributes returns an attribute that this switch does
                        // not handle.
                        throw new Exception("Unknown attribute: " + attr);
                }
                first = false;
            }
        }

        /// <summary>
        /// The maximum potential is the one stored on the car's upgrade data.
        /// </summary>
        public static UpgradePotential MaxPotential(Cars.Car car)
        {
            return car.Upgrades.Potential;
        }

        /// <summary>
        /// The base potential is derived from the car's stock UpgradeResult.
        /// </summary>
        public static UpgradePotential BasePotential(Cars.Car car)
        {
            return Upgrades.UpgradeResult.ToUpgradePotential(Upgrades.UpgradeResult.For(car), true);
        }

        /// <summary>
        /// Scores the upgraded result between the car's base potential and its maximum potential.
        /// </summary>
        public static int GetPotentialRank(Cars.Car car, Upgrades.UpgradeResult upgraded)
        {
            return CalculatePotentialRank(BasePotential(car), MaxPotential(car), Upgrades.UpgradeResult.ToUpgradePotential(upgraded));
        }

        /// <summary>
        /// Each stat adds the fraction of the way it has moved from base toward max, scaled by a
        /// weight: 450 for power, 200 for nitro, 150 each for grip and weight, and 50 for shift
        /// time. At max on every stat the total is 1000. Rounded parts that are not positive are
        /// dropped, so a loss in one stat never lowers the total. Any null potential yields 0. For
        /// example, power with base 100, max 200 and potential 150 contributes 0.5 × 450 = 225.
        /// </summary>
        private static int CalculatePotentialRank(UpgradePotential basePotential, UpgradePotential maxPotential, UpgradePotential potential)
        {
            var rank = 0;

            if (basePotential != null && maxPotential != null && potential != null)
            {
                var rankP = Upgrades.RoundToInt((double)(potential.Power - basePotential.Power) / (double)(maxPotential.Power - basePotential.Power) * 450.0d);
                if (rankP > 0)
                {
                    rank += rankP;
                }

                var rankN = Upgrades.RoundToInt((double)(potential.Nitro - basePotential.Nitro) / (double)(maxPotential.Nitro - basePotential.Nitro) * 200.0d);
                if (rankN > 0)
                {
                    rank += rankN;
                }

                var rankG = Upgrades.RoundToInt((double)(potential.Grip - basePotential.Grip) / (double)(maxPotential.Grip - basePotential.Grip) * 150.0d);
                if (rankG > 0)
                {
                    rank += rankG;
                }

                // For weight and shift time both the gain and the range are differences from base.
                // When both go down they divide to a positive fraction.
                var rankW = Upgrades.RoundToInt((double)(potential.Weight - basePotential.Weight) / (double)(maxPotential.Weight - basePotential.Weight) * 150.0d);
                if (rankW > 0)
                {
                    rank += rankW;
                }

                var rankSh = Upgrades.RoundToInt((double)(potential.ShiftTime - basePotential.ShiftTime) / (double)(maxPotential.ShiftTime - basePotential.ShiftTime) * 50.0d);
                if (rankSh > 0)
                {
                    rank += rankSh;
                }
            }

            return rank;
        }
    }
}
