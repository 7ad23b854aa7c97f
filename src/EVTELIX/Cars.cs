/*
 * Holds a catalogue of cars keyed by id. It is built from a Thrift CarsData snapshot, merged from
 * Thrift Cars updates, and written back out with GetThriftData. Each nested Car wraps a Thrift
 * model car: its setters write straight through to it, and its getters add derived values such as
 * variant asset names, class tier lookups, unit conversions and upgrade-based power and torque.
 * AttributesMin and AttributesMax cache bounds found by scanning every car's current and best
 * upgrade results. Update merges cars, rebuilds both caches and clears the UpgradeResult cache.
 * CustomBuildOrStock pairs a car with an optional custom build and falls back to the car's own
 * data when there is no build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using CarClassTier = EVTELIX.Network.Thrift.Model.CarClassTier;
using Car = EVTELIX.Cars.Car;

namespace EVTELIX {
    public class Cars:IEnumerable<Car> {
        public Cars(){
            
        }

        /// <summary>
        /// Each car is added with Dictionary.Add, so a duplicate id in the snapshot throws
        /// ArgumentException. Min and max are restored from the snapshot rather than scanned, so
        /// AttributesMin and AttributesMax do not rescan until Update resets them.
        /// </summary>
        public Cars(CarsData cars) {
            Version = cars.Version;
            for (int i = 0; i < cars.Cars.Count; i++) {
                cars_.Add(cars.Cars[i].Id,new Car(cars.Cars[i]));
            }
            // An empty snapshot forces Version to 0, so the Math.Max in a later Update adopts
            // whatever version arrives.
            if (cars_.Count == 0) {
                Version = 0;
            }
            min_ = new Upgrades.UpgradeResult(cars.Min);
            max_ = new Upgrades.UpgradeResult(cars.Max);
        }

        public int Version { get; set;}
        /// <summary>
        /// Reading AttributesMin and AttributesMax here may trigger a full scan, and it also writes
        /// their fixed constants into the cached objects. The car list follows dictionary order,
        /// not the id order used by the enumerator.
        /// </summary>
        public CarsData GetThriftData() {
            return new CarsData {
                Version = Version,
                Cars = cars_.Values.Select(a => a.car_).ToList(),
                Min = AttributesMin.GetThriftData(),
                Max = AttributesMax.GetThriftData()
            };
        }

        public Car this[int key] {
            // An unknown id yields null instead of throwing.
            get { return cars_.ContainsKey(key) ? cars_[key] : null; }
        }

        public void AddCar(Car car) {
            // Overwrites any car with the same id and leaves Version and the cached min and max
            // bounds untouched.
            cars_[car.Id] = car;
        }

        public void Clear() {
            // Only the cars are removed: Version and the cached bounds keep their old values.
            cars_.Clear();
        }

        public int Count {
            get { return cars_.Count; }
        }

        public IEnumerable<Car> Active {
            get { return cars_.Values.Where(c => c.Active); }
        }

        public class Car {
            /// <summary>
            /// Wrapped Thrift object shared with the owning Cars. GetThriftData serialises these
            /// same instances, so edits through the setters are included.
            /// </summary>
            internal Network.Thrift.Model.Car car_;

            public Car(Network.Thrift.Model.Car car) {
                car_ = car;
            }

            public int Id {
                get { return car_.Id; }
                set { car_.Id = value; }
            }

            public bool Active {
                // A car counts as active only if the server flag is set and its asset name is also
                // in the stock whitelist.
                get { return car_.Active && AssetsConfig.STOCK_CARS_WHITELIST.Contains(AssetName); }
            }

            public string AssetName {
                get { return car_.AssetName; }
                set { car_.AssetName = value; }
            }

            public virtual string AdditionalAssetName {
                get { return ToAdditionalAssetName(AssetName, DefaultVariant); }
            }

            /// <summary>
            /// Variant S keeps the plain asset name. Any other variant appends an underscore and
            /// its lowercased enum name, so a variant named AB on "car" gives "car_ab".
            /// </summary>
            public static string ToAdditionalAssetName(string assetName, CustomizationVariant variant) {
                if (variant == CustomizationVariant.S)
                    return assetName;
                return assetName + "_" + variant.ToString().ToLower();
            }

            public CustomizationVariant DefaultVariant {
                get {
                    // Order of precedence: the first variant listed for CarPart.ALL, then the
                    // first stock paint variant, then S. Customizations must be non-null, and the
                    // list under ALL must hold at least one entry.
                    if (Customizations.CustomParts != null && Customizations.CustomParts.ContainsKey(CarPart.ALL)) {
                        return Customizations.CustomParts[CarPart.ALL][0];
                    }
                    if (Customizations.StockPaintVariants != null && !Customizations.StockPaintVariants.IsEmpty()) {
                        return Customizations.StockPaintVariants[0];
                    }
                    return CustomizationVariant.S;
                }
            }

            public string ModelName {
                get { return car_.Model; }
            }

            public string ShortModelName {
                get { return car_.ModelShort; }
            }

            public int CountryId {
                get { return car_.CountryId; }
            }

            public int BrandId {
                get { return car_.BrandId; }
            }

            public string BrandName {
                // The key is built from the id and then localised, so brand id 7 looks up
                // "brand_7".
                get { return ("brand_" + BrandId).Localize(); }
            }

            public int ClassId {
                get { return (int) car_.Cls; }
            }

            public Tier Tier{
                get { return car_.Tier; }
                set { car_.Tier = value; }
            }
            
            public CarClass Class{
                get { return car_.Cls; }
                set { car_.Cls = value; }
            }
            
            public TuningAtelier? TuningAtelier {
                // Checks the Thrift isset flag, so an unset field reads as null rather than as the
                // enum's default value.
                get { return car_.__isset.tuningAtelier ? car_.TuningAtelier : (TuningAtelier?) null; }
            }
            
            public CarClassLevel CarClassLevel {
                get { return CarClassLevelExtensions.GetCarClassLevel(Tier, Class); }
            }
            
            public Network.Thrift.Model.CarClassTier CarClassTier {
                get {
                    // A new object is built on each call, so changing it does not change the car.
                    return new Network.Thrift.Model.CarClassTier {
                        CarClass = Class,
                        Tier = Tier
                    };
                }
            }

            public Network.Thrift.Model.CarClassTierCode CarClassTierCode {
                // The shared constants table is indexed by tier first, then by class.
                get { return network_commonConstants.CAR_CLASS_TIER_CODE[Tier][Class]; }
            }

            public int Year {
                get { return car_.Year; }
            }

            public Customizations Customizations {
                get { return car_.Customizations; }
                set { car_.Customizations = value; }
            }

            public Network.Thrift.Model.Customization DefaultCustomization {
                get { return car_.DefaultCustomization; }
                set { car_.DefaultCustomization = value; }
            }

            public int Power {
                // The value comes from UpgradeResult.For on this car, not from a stored field.
                // Mathf.RoundToInt sends halves to the even integer, so 150.5 becomes 150.
                get { return Mathf.RoundToInt(EVTELIX.Upgrades.UpgradeResult.For(this).Power); }
            }

            public int Weight {
                // The raw mass is not adjusted by upgrades, and it reads 0 when Details is null.
                // Durability and ShiftTimeInMillis read Details without this check.
                get { return (car_.Details != null) ? car_.Details.Mass : 0; }
            }

            public float Grip {
                get { return EVTELIX.Upgrades.CalculateGrip(Details); }
            }

            public float Durability {
                // Durability is stored as a fixed-point integer and converted through
                // Upgrades.FromFixedFloat.
                get { return EVTELIX.Upgrades.FromFixedFloat(car_.Details.Durability); }
            }

            public int Torque {
                get { return Mathf.RoundToInt(EVTELIX.Upgrades.UpgradeResult.For(this).Torque); }
            }

            public int ShiftTimeInMillis {
                get { return car_.Details.GearShiftingDelay; }
            }

            public int NitroDurationInMillis {
                get { return car_.NitroDurationInMillis; }
            }

            public float Time60MphInSeconds {
                // Converts milliseconds to seconds, so 4250 becomes 4.25.
                get { return car_.Time60mphInMillis/1000f; }
            }
            public float Time14MileInSeconds {
                get { return car_.Time14mileInMillis/1000f; }
            }

            public float Displacement {
                get { return EVTELIX.Upgrades.FromFixedFloat(car_.Displacement); }
            }

            public Network.Thrift.Model.CarDetails Details {
                get { return car_.Details; }
                set { car_.Details = value; }
            }

            public Network.Thrift.Model.Upgrades Upgrades {
                get { return car_.Upgrades; }
                set { car_.Upgrades = value; }
            }

            public int PowerRating {
                // Reads 0 when the server did not set a rating.
                get { return car_.__isset.powerRating ? car_.PowerRating : 0; }
            }

            public EVTELIX.Upgrades.UpgradeResult BestAttributes {
                get { return EVTELIX.Upgrades.UpgradeResult.BestOf(this); }
            }

            public bool BuyingUnlockable {
                get { return car_.BuyingUnlockable; }
            }

            public string Engine {
                // Prefers an explicit engine name. Otherwise it falls back to the Engine enum
                // member's name, and Enum.GetName returns null for a value that enum does not
                // define.
                get { return car_.__isset.engineName ? car_.EngineName : Enum.GetName(typeof (Network.Thrift.Model.Engine), car_.Engine); }
            }

            public bool HasUpgrade(UpgradeCategory category, UpgradeUnit unit) {
                // True only when an assembly exists for the category and it also carries
                // attributes for the given unit.
                var usa = EVTELIX.Upgrades.GetUpgradeAssembly(car_.Upgrades, category);
                if (usa != null && EVTELIX.Upgrades.GetUpgradeAttributes(usa, unit) != null) {
                    return true;
                }
                return false;
            }

            public short? GetDefaultUpgradeSchema(UpgradeCategory category, UpgradeUnit unit) {
                var usa = EVTELIX.Upgrades.GetUpgradeAssembly(car_.Upgrades, category);
                // Returns the unit's default schema, or null when no attributes are found.
                var ua = EVTELIX.Upgrades.GetUpgradeAttributes(usa, unit);
                if (ua != null) {
                    return ua.DefaultSchema;
                }
                return null;
            }

            public Price PurchasePrice {
                get {
                    // The clone keeps the stored price unchanged. Both the consumables value and
                    // its isset flag are cleared, so a serialised copy leaves the field out. The
                    // setter stores the price as given, consumables included.
                    var price = ((Price) car_.Price).Clone();
                    price.Consumables = null;
                    price.__isset.consumables = false;
                    return price;
                }
                set { car_.Price = value; }
            }

            public bool PremiumOnly {
                get { return car_.PremiumOnly; }
            }

            public List<CarCustomBuild> CustomBuiltCars {
                // Null rather than empty when the server sent no custom builds, which
                // GetCustomBuilds relies on.
                get { return car_.__isset.customBuilds ? car_.CustomBuilds : null; }
            }

            public CarShopStats CarShopStats {
                // Null when shop stats were not set.
                get { return car_.__isset.shopStats ? car_.ShopStats : null; }
            }

            /// <summary>
            /// Returns an empty list, never null, when there are no builds. By default it skips
            /// builds whose IsActive is false, and it wraps each remaining build with this car.
            /// </summary>
            public List<CustomBuildOrStock> GetCustomBuilds(bool activeOnly = true) {
                var carsList = new List<CustomBuildOrStock>();

                if (CustomBuiltCars == null)
                    return carsList;

                foreach (var build in CustomBuiltCars) {
                    if (activeOnly && !build.IsActive())
                        continue;
                    carsList.Add(new CustomBuildOrStock(this, build));
                }
                return carsList;
            }

            public Network.Thrift.Model.SuspensionTuningAttributes SuspensionTuningAttributes{
                get { return car_.SuspensionTunings; }
                set { car_.SuspensionTunings = value; }
            }

            public Network.Thrift.Model.SuspensionTuningConfig SuspensionTuningConfig {
                get { return car_.SuspensionTuningConfig; }
            }
            
        }

        public void Update(Network.Thrift.Model.Cars cars){

            // A null Items list makes the whole call a no-op, caches included. Cars missing from
            // the update are kept, and each incoming car replaces the entry with its id. Version
            // becomes the largest value seen, so an older update never lowers it.
            if(cars.Items != null){
                foreach (var thriftCar in cars.Items) {
                    var car = new Car(thriftCar);

                    cars_[car.Id] = car;
                    Version = Math.Max(Version,thriftCar.Version);
                }

                // Setting each cache to null before reading the property makes the getter rescan
                // every car now in the dictionary, newly merged ones included.
                min_ = null;
                min_ = AttributesMin;
                max_ = null;
                max_ = AttributesMax;
                Upgrades.UpgradeResult.ClearCache();
            }
        }

        public Upgrades.UpgradeResult AttributesMin{
            get {
                if(min_ == null){
                    min_ = Upgrades.UpgradeResult.Empty();
                    
                    // Seeding with float.MaxValue lets the first car lower each bound. Durability
                    // and NitroTorqueBonus start at 0, and durability is never taken from the
                    // cars. With no cars, the MaxValue seeds stay in place.
                    min_.Power = float.MaxValue;
                    min_.Torque = float.MaxValue;
                    min_.Weight = float.MaxValue;
                    min_.Durability = 0;
                    min_.Grip = float.MaxValue;
                    min_.NitroTorqueBonus = 0;
                    min_.NitroDurationInMillis = float.MaxValue;
                    min_.ShiftTimeInMillis = float.MaxValue;
                    
                    foreach (Car t in cars_.Values) {
                        
                        // Both the current attributes and the best reachable upgrades feed each
                        // bound, so one car can lower it twice.
                        Upgrades.UpgradeResult temp = Upgrades.UpgradeResult.For(t);
                        
                        min_.Power = Math.Min(min_.Power, temp.Power);
                        min_.Torque = Math.Min(min_.Torque, temp.Torque);
                        min_.Weight = Math.Min(min_.Weight, temp.Weight);
                        min_.Grip = Math.Min(min_.Grip, temp.Grip);
                        min_.NitroTorqueBonus = Math.Min(min_.NitroTorqueBonus, temp.NitroTorqueBonus);
                        min_.NitroDurationInMillis = Math.Min(min_.NitroDurationInMillis,temp.NitroDurationInMillis);
                        min_.ShiftTimeInMillis = Math.Min(min_.ShiftTimeInMillis, temp.ShiftTimeInMillis);
                        
                        temp = Upgrades.UpgradeResult.BestOf(t);
                        min_.Power = Math.Min(min_.Power, temp.Power);
                        min_.Torque = Math.Min(min_.Torque, temp.Torque);
                        min_.Weight = Math.Min(min_.Weight, temp.Weight);
                        min_.Grip = Math.Min(min_.Grip, temp.Grip);
                        min_.NitroTorqueBonus = Math.Min(min_.NitroTorqueBonus, temp.NitroTorqueBonus);
                        min_.NitroDurationInMillis = Math.Min(min_.NitroDurationInMillis,temp.NitroDurationInMillis);
                        min_.ShiftTimeInMillis = Math.Min(min_.ShiftTimeInMillis, temp.ShiftTimeInMillis);
                    }
                }

                // These four fields are overwritten with constants on every read, after the scan
                // or from the cache, so scanned values for them never reach callers. Only the
                // nitro and shift fields keep scanned values.
                min_.Power = 50f;
                min_.Torque = 50f;
                min_.Weight = 800f;
                min_.Grip = 100f;
                return min_;
                
            }
        }
        private Upgrades.UpgradeResult min_;
        public Upgrades.UpgradeResult AttributesMax{
            get {
                if(max_ == null){
                    // Starts from UpgradeResult.Empty(). Durability is fixed at 100 and is not
                    // part of the scan.
                    max_ = Upgrades.UpgradeResult.Empty();

                    max_.Durability = 100f;
                    
                    foreach (Car t in cars_.Values) {
          
                        // As in AttributesMin, each car's current and best results are both folded
                        // in, here with Math.Max.
                        Upgrades.UpgradeResult temp = EVTELIX.Upgrades.UpgradeResult.For(t);
                        
                        max_.Power = Math.Max(max_.Power, temp.Power);
                        max_.Torque = Math.Max(max_.Torque, temp.Torque);
                        max_.Weight = Math.Max(max_.Weight, temp.Weight);
                        max_.Grip = Math.Max(max_.Grip, temp.Grip);
                        max_.NitroTorqueBonus = Math.Max(max_.NitroTorqueBonus, temp.NitroTorqueBonus);
                        max_.NitroDurationInMillis = Math.Max(max_.NitroDurationInMillis,temp.NitroDurationInMillis);
                        max_.ShiftTimeInMillis = Math.Max(max_.ShiftTimeInMillis, temp.ShiftTimeInMillis);
                        
                        temp = Upgrades.UpgradeResult.BestOf(t);
                        max_.Power = Math.Max(max_.Power, temp.Power);
                        max_.Torque = Math.Max(max_.Torque, temp.Torque);
                        max_.Weight = Math.Max(max_.Weight, temp.Weight);
                        max_.Grip = Math.Max(max_.Grip, temp.Grip);
                        max_.NitroTorqueBonus = Math.Max(max_.NitroTorqueBonus, temp.NitroTorqueBonus);
                        max_.NitroDurationInMillis = Math.Max(max_.NitroDurationInMillis,temp.NitroDurationInMillis);
                        max_.ShiftTimeInMillis = Math.Max(max_.ShiftTimeInMillis, temp.ShiftTimeInMillis);
                    }
                }

                // Like the minimums, these four maximums are forced to constants on every read,
                // whatever the scan found.
                max_.Power = 1200f;
                max_.Torque = 1500f;
                max_.Weight = 2000f;
                max_.Grip = 800f;
                return max_;
            }
        }
        private Upgrades.UpgradeResult max_;

        /// <summary>
        /// One entry per car id. This is the backing store for the indexer, counts, enumeration,
        /// bounds and serialisation.
        /// </summary>
        private readonly Dictionary<int,Car> cars_ = new Dictionary<int, Car>();
        public IEnumerator<Car> GetEnumerator() {
            // Each enumeration sorts a fresh copy in ascending id order, so the order is stable
            // whatever order cars were added in.
            return cars_.Values.OrderBy(c => c.Id).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        /// <summary>
        /// A null build stands for the stock car. The properties then read from the car instead of
        /// the build.
        /// </summary>
        public class CustomBuildOrStock {
            public CustomBuildOrStock(Car car, CarCustomBuild build = null) {
                Car = car;
                CustomBuild = build;
            }

            public Car Car { get; private set; }
            public CarCustomBuild CustomBuild { get; private set; }

            public string CustomBuildId {
                // A stock entry reports an empty string as its id instead of null.
                get { return CustomBuild == null ? string.Empty : CustomBuild.Id; }
            }

            public CarShopStats ShopStats {
                get { return CustomBuild == null ? Car.CarShopStats : CustomBuild.ShopStats; }
            }

            public bool PremiumOnly {
                get { return CustomBuild == null ? Car.PremiumOnly : CustomBuild.PremiumOnly; }
            }
        }
    }
}
