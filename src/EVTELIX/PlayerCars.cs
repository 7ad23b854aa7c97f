/*
 * Keeps the player's garage as a sorted list of PlayerCar wrappers, each around one network car
 * record, together with a current-car index and a short favourites list ordered from most recent.
 * Server data comes in through the Update overloads. They add, replace and remove cars, apply
 * modifications, move Version forward and re-sort, and every sort looks the current car up again
 * so the index keeps pointing at the same car. The nested PlayerCar holds one car record plus its
 * challenge events, locked event types and clan stats, and finds its stock data in the Cars
 * catalogue by CarId. It also works out upgrade counts and upgrade influence from the active and
 * purchased upgrade dictionaries. GetThriftData on both classes builds the saved form that the
 * data-taking constructors read back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using ChallengeEventSyncDetails = EVTELIX.Network.Thrift.Model.ChallengeEventSyncDetails;
using Event = EVTELIX.Network.Thrift.Model.Event;
using EventType = EVTELIX.Network.Thrift.Model.EventType;
using RaceDetails = EVTELIX.Network.Thrift.Model.RaceDetails;

namespace EVTELIX
{
    /// <summary>
    /// Enumerating this collection yields cars in the order set by SortCars, not in the order they
    /// were added.
    /// </summary>
    public class PlayerCars : IEnumerable<PlayerCars.PlayerCar>
    {
        /// <summary>
        /// Catalogue passed to every PlayerCar it creates, so each car can resolve its StockCar by
        /// CarId.
        /// </summary>
        private readonly Cars stockCars_;
        /// <summary>
        /// Position in playerCars_, not a car id. It can fall outside the list after removals or a
        /// flush, and the CurrentCar getter clamps it back into range.
        /// </summary>
        private int currentIndex_;
        private readonly List<PlayerCar> playerCars_;
        /// <summary>
        /// Written only through the Version setter, which decides when a value may lower it.
        /// </summary>
        private long version_;

        /// <summary>
        /// Maximum number of ids kept in favouriteCarIds once the current car changes through the
        /// CurrentCar setter.
        /// </summary>
        private const int FAVORITE_CARS_SIZE = 4;

        /// <summary>
        /// Player car ids, most recently selected first. Ids are stored instead of references, so
        /// an id whose car has been removed is skipped when FavouriteCars is built.
        /// </summary>
        private List<long> favouriteCarIds = new List<long>();
        /// <summary>
        /// One list is reused for every FavouriteCars read, so its contents are replaced on each
        /// read and callers should not hold onto it across reads.
        /// </summary>
        private List<PlayerCar> favouriteCarsCache;

        public PlayerCars(Cars stockCars)
        {
            stockCars_ = stockCars;
            playerCars_ = new List<PlayerCar>();
        }

        /// <summary>
        /// SortCars reads CurrentCar before sorting, which clamps the saved index. The car at that
        /// saved position therefore stays current even if sorting moves it.
        /// </summary>
        public PlayerCars(Cars stockCars, PlayerCarsData playerCarsData)
        {
            stockCars_ = stockCars;
            currentIndex_ = playerCarsData.CurrentIndex;
            // Goes through the setter. version_ starts at 0, so a negative saved version ends up
            // as 0.
            Version = playerCarsData.Version;
            playerCars_ = playerCarsData.PlayerCars
                .Select(a => new PlayerCar(stockCars_, a)).ToList();

            if (playerCarsData.FavouriteCars != null)
            {
                // The list from the data object is kept as the same instance, not copied, so later
                // favourite changes are made in that list.
                favouriteCarIds = playerCarsData.FavouriteCars;
            }

            SortCars();
        }

        public long Version
        {
            get { return version_; }
            // Zero is the only way to lower the version; any other value is kept only if it is
            // higher. Example: at 7, setting 5 leaves 7, setting 9 gives 9, and setting 0 gives 0.
            internal set { version_ = value == 0 ? 0 : Math.Max(version_, value); }
        }

        /// <summary>
        /// Version is narrowed to int by a cast, so a version above int.MaxValue does not survive
        /// the round trip. The favourites list is handed over as the same instance.
        /// </summary>
        public PlayerCarsData GetThriftData()
        {
            return new PlayerCarsData
            {
                CurrentIndex = currentIndex_,
                Version = (int) Version,
                PlayerCars = playerCars_.Select(a => a.GetThriftData()).ToList(),
                FavouriteCars = favouriteCarIds
            };
        }

        /// <summary>
        /// Assumes the id is present, because GetCarById returns null otherwise. The only caller
        /// checks ContainsCar first.
        /// </summary>
        private void Update(Network.Thrift.Model.PlayerCar playerCar)
        {
            var car = GetCarById(playerCar.Id);
            car.Update(playerCar);
            Version = playerCar.Version;
        }

        /// <summary>
        /// Applies one server batch in a fixed order: optional flush, then upserts, then removals,
        /// then the batch version, then one final sort. The flush sets Version to 0 because the
        /// setter would otherwise refuse lower versions from the new full list. The flush does not
        /// reset currentIndex_; the CurrentCar getter clamps it later.
        /// </summary>
        public void Update(Network.Thrift.Model.PlayerCars playerCars)
        {
            if (playerCars.Flush)
            {
                playerCars_.Clear();
                Version = 0;
            }

            if (playerCars.__isset.items)
            {
                if (DebugAsserts.Enabled)
                {
                    foreach (var car in playerCars.Items)
                    {
                    }
                }

                // Known ids have their record replaced in place, which keeps the PlayerCar object.
                // Unknown ids become new PlayerCar objects, and each Add re-sorts the list.
                foreach (var car in playerCars.Items)
                {
                    if (ContainsCar(car.Id))
                    {
                        Update(car);
                    }
                    else
                    {
                        Add(car);
                    }
                }
            }

            // RemoveCar ignores ids that are not in the list, so removing an unknown car is
            // harmless.
            if (playerCars.__isset.removedItems)
            {
                foreach (var carId in playerCars.RemovedItems)
                {
                    RemoveCar(carId);
                }
            }

            // Per-car versions were already applied during the upserts. Because the setter keeps
            // the maximum, the batch version only raises the result.
            Version = playerCars.Version;

            SortCars();
        }

        /// <summary>
        /// Needs a non-empty garage, since CurrentCar returns null when there are no cars.
        /// </summary>
        public void Update(PlayerCarModifications playerCarModifications, RaceDetails raceDetails)
        {
            Update(CurrentCar.Id, playerCarModifications, raceDetails);
        }

        /// <summary>
        /// An unknown id changes nothing except the re-sort. Records are written only when
        /// raceDetails carries a distance, because PlayerCar stores them per distance.
        /// </summary>
        private void Update(long playerCarId, PlayerCarModifications playerCarModifications, RaceDetails raceDetails)
        {
            var carIndex = GetCarIndex(playerCarId);
            if (carIndex >= 0 && carIndex < playerCars_.Count)
            {
                var car = playerCars_[carIndex];
                Distance? distance = null;
                if (raceDetails != null && raceDetails.__isset.distance)
                {
                    distance = raceDetails.Distance;
                }

                car.Update(playerCarModifications, distance);
                Version = playerCarModifications.Version;
            }

            SortCars();
        }

        /// <summary>
        /// Order: higher Tier first, then higher Class, then ModelName ascending by ordinal
        /// comparison, then higher Id. Example: two cars with the same tier, class and model and
        /// ids 5 and 9 end up with 9 first. The current car is captured before sorting and found
        /// again afterwards. With an empty list IndexOf(null) gives -1, which the getter clamps.
        /// </summary>
        private void SortCars()
        {
            var cur = CurrentCar;
            playerCars_.Sort((car1, car2) =>
            {
                if (car2.Tier != car1.Tier)
                {
                    return car2.Tier.CompareTo(car1.Tier);
                }

                if (car2.Class != car1.Class)
                {
                    return car2.Class.CompareTo(car1.Class);
                }

                return !car2.ModelName.Equals(car1.ModelName)
                    ? string.Compare(car1.ModelName, car2.ModelName, StringComparison.Ordinal)
                    : car2.Id.CompareTo(car1.Id);
            });
            currentIndex_ = playerCars_.IndexOf(cur);
        }

        /// <summary>
        /// Linear search by player car id. Returns null when no car matches.
        /// </summary>
        public PlayerCar GetCarById(long id)
        {
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].Id == id)
                {
                    return playerCars_[i];
                }
            }

            return null;
        }

        public bool HasStockCar(int id, long exceptPlayerCarId = -1)
        {
            return GetCarByStockId(id, exceptPlayerCarId) != null;
        }

        /// <summary>
        /// Returns the first match in sorted order whose player car id differs from
        /// exceptPlayerCarId. The default of -1 excludes no car unless some car actually has id -1.
        /// </summary>
        public PlayerCar GetCarByStockId(int id, long exceptPlayerCarId = -1)
        {
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].StockCar.Id == id)
                {
                    if (!playerCars_[i].Id.Equals(exceptPlayerCarId))
                    {
                        return playerCars_[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Compares the stock model name with string.Equals, which is ordinal and case-sensitive.
        /// Returns the first match in sorted order, or null.
        /// </summary>
        public PlayerCar GetCarByStockName(string name)
        {
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].StockCar.ModelName.Equals(name))
                {
                    return playerCars_[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Always returns a new list, empty when no car uses that stock id.
        /// </summary>
        public List<PlayerCar> GetAllCarsByStockId(int id)
        {
            var l = new List<PlayerCar>();
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].StockCar.Id == id)
                {
                    l.Add(playerCars_[i]);
                }
            }

            return l;
        }

        /// <summary>
        /// Same matching as GetCarByStockName, but collects every match into a new list.
        /// </summary>
        public List<PlayerCar> GetAllCarsByModel(string model)
        {
            var l = new List<PlayerCar>();
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].StockCar.ModelName.Equals(model))
                {
                    l.Add(playerCars_[i]);
                }
            }

            return l;
        }


        private bool ContainsCar(long id)
        {
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].Id == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns -1 for an unknown id, which Update and RemoveCar treat as nothing to do.
        /// </summary>
        private int GetCarIndex(long id)
        {
            var s = playerCars_.Count;
            for (var i = 0; i < s; i++)
            {
                if (playerCars_[i].Id == id)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The key is a player car id, not a position, and an unknown id gives null.
        /// </summary>
        public PlayerCar this[long key]
        {
            get { return GetCarById(key); }
        }

        public int Count
        {
            get { return playerCars_.Count; }
        }

        /// <summary>
        /// Counted fresh on each call by scanning every car's stock tier.
        /// </summary>
        public int CountStreet
        {
            get { return playerCars_.Count(c => c.Tier == Tier.STREET); }
        }

        public int CountRace
        {
            get { return playerCars_.Count(c => c.Tier == Tier.RACE); }
        }

        /// <summary>
        /// The getter writes the clamped index back. Example: with 3 cars and an index of 5 it
        /// stores 2 and returns the last car; with 0 cars it returns null and leaves the index
        /// alone.
        /// </summary>
        public PlayerCar CurrentCar
        {
            get
            {
                if (Count <= 0)
                {
                    return null;
                }

                if (currentIndex_ < 0)
                {
                    currentIndex_ = 0;
                }

                if (currentIndex_ >= Count)
                {
                    currentIndex_ = Count - 1;
                }

                return playerCars_[currentIndex_];
            }
            // Selecting the car that is already current returns before the favourites or the
            // switch event are touched.
            set
            {
                if (playerCars_[currentIndex_] == value)
                {
                    return;
                }

                for (var i = 0; i < playerCars_.Count; ++i)
                {
                    if (playerCars_[i] == value)
                    {
                        currentIndex_ = i;
                        break;
                    }
                }

                // Moves the selected id to the front of the favourites and trims the list to
                // FAVORITE_CARS_SIZE. Example: [3,7,9,2] with 5 selected becomes [5,3,7,9]; with 9
                // selected it becomes [9,3,7,2].
                var playerCarId = playerCars_[currentIndex_].Id;
                favouriteCarIds.Remove(playerCarId);
                favouriteCarIds.Insert(0, playerCarId);

                if (favouriteCarIds.Count > FAVORITE_CARS_SIZE)
                {
                    favouriteCarIds.RemoveRange(FAVORITE_CARS_SIZE, favouriteCarIds.Count - FAVORITE_CARS_SIZE);
                }

                // The new current car's events have their race responses cleared before listeners
                // are told about the switch.
                CurrentCar.ClearAllEventsRaceResponces();
                DependencyInjector.Resolve<ApplicationEventDispatcher>().FireOnCarSwitched(CurrentCar);
            }
        }

        /// <summary>
        /// When there are no favourites, this reader adds the current car's id, so the read also
        /// changes stored state and needs a non-empty garage. Ids whose car is no longer present
        /// are skipped but kept in favouriteCarIds.
        /// </summary>
        public List<PlayerCar> FavouriteCars
        {
            get
            {
                if (favouriteCarsCache == null)
                {
                    favouriteCarsCache = new List<PlayerCar>();
                }

                favouriteCarsCache.Clear();
                if (favouriteCarIds.Count == 0)
                {
                    favouriteCarIds.Add(CurrentCar.Id);
                }

                foreach (var carId in favouriteCarIds)
                {
                    var car = playerCars_.FirstOrDefault(c => c.Id == carId);
                    if (car != null)
                    {
                        favouriteCarsCache.Add(car);
                    }
                }

                return favouriteCarsCache;
            }
        }

        /// <summary>
        /// Reads CurrentCar without a null check, so it needs at least one car.
        /// </summary>
        public bool IsTuningAtelierCarSelected()
        {
            return CurrentCar.StockCar.TuningAtelier != null;
        }

        /// <summary>
        /// Debug builds throw for a car that is not in the list. Release builds store -1, which the
        /// CurrentCar getter turns into 0. Unlike the CurrentCar setter, this neither updates
        /// favourites nor fires the switch event.
        /// </summary>
        public PlayerCar SelectCar(PlayerCar car)
        {
            var index = playerCars_.IndexOf(car);
            if (index == -1 && Debug.isDebugBuild)
            {
                throw new IndexOutOfRangeException(car + " not found in player cars");
            }

            currentIndex_ = index;
            return CurrentCar;
        }

        /// <summary>
        /// Moves forward and wraps to the first car after the last. The switch event fires, but the
        /// favourites are left unchanged.
        /// </summary>
        public PlayerCar SelectNextCar()
        {
            currentIndex_++;
            if (currentIndex_ >= playerCars_.Count)
            {
                currentIndex_ = 0;
            }

            DependencyInjector.Resolve<ApplicationEventDispatcher>().FireOnCarSwitched(CurrentCar);
            return CurrentCar;
        }

        /// <summary>
        /// Only looks ahead and does not change the selection. In release builds a car that is not
        /// found gives index -1, which becomes 0, so the first car is returned.
        /// </summary>
        public PlayerCar GetNextCar(PlayerCar current)
        {
            var index = playerCars_.IndexOf(current);
            if (index == -1 && Debug.isDebugBuild)
            {
                throw new IndexOutOfRangeException(current + " is not found in player cars");
            }

            index = (index + 1) % playerCars_.Count;
            return playerCars_[index];
        }

        /// <summary>
        /// Null is ignored. A duplicate id is logged and dropped, so the existing PlayerCar object
        /// is kept. Sorting keeps the current car selected.
        /// </summary>
        public void Add(PlayerCar playerCar)
        {
            if (playerCar == null) return;
            if (ContainsCar(playerCar.Id))
            {
                Log.ReleaseInfoFormat("PlayerCar with Id = {0} already exists.", playerCar.Id);
                return;
            }

            playerCars_.Add(playerCar);
            SortCars();
        }

        private void Add(Network.Thrift.Model.PlayerCar playerCar)
        {
            var pc = new PlayerCar(stockCars_, playerCar);
            // The record's version is applied even when Add dropped the car as a duplicate.
            Add(pc);
            Version = playerCar.Version;
        }

        /// <summary>
        /// When the removed car sits at or before the current index, the index is lowered so it
        /// keeps pointing at the same car. Removing the current car itself selects the car before
        /// it. Example: current at 2, removing index 1 gives 1 (same car), and removing index 2
        /// gives 1 (the previous car).
        /// </summary>
        public void RemoveCar(long playerCarId)
        {
            var index = GetCarIndex(playerCarId);
            if (index >= 0)
            {
                playerCars_.RemoveAt(index);
                if (currentIndex_ >= index)
                {
                    currentIndex_--;
                    if (currentIndex_ < 0)
                    {
                        currentIndex_ = 0;
                    }
                }

                // If the car that ends up current is the crew's active racing car, the selection
                // moves one step further with wrap-around.
                var crewRacerActiveCarId = DependencyInjector.Resolve<CrewManager>().CrewRacerActiveCarId;
                if (CurrentCar.Id.Equals(crewRacerActiveCarId))
                {
                    currentIndex_ = (currentIndex_ + 1) % Count;
                }


                SortCars();
            }
        }

        /// <summary>
        /// Returns the live list enumerator. Adding, removing or sorting cars while enumerating
        /// makes List&lt;T&gt; throw InvalidOperationException.
        /// </summary>
        public IEnumerator<PlayerCar> GetEnumerator()
        {
            return playerCars_.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the first car in sorted order whose class and tier pair appears in classTiers
        /// and whose id is not exceptCarId, or null when none fits.
        /// </summary>
        public PlayerCar GetCarByClassTier(ICollection<CarClassTier> classTiers, long exceptCarId)
        {
            for (var i = 0; i < playerCars_.Count; i++)
            {
                if (!classTiers.Any(ct =>
                    ct.CarClass == playerCars_[i].Class &&
                    ct.Tier == playerCars_[i].Tier))
                {
                    continue;
                }

                if (!playerCars_[i].Id.Equals(exceptCarId))
                {
                    return playerCars_[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps one network car record. Stock attributes are looked up through the catalogue on
        /// each access, and per-car event and clan state is kept beside the record.
        /// </summary>
        public class PlayerCar
        {
            /// <summary>
            /// Keyed by event id, and filled and pruned by the challenge sync Update.
            /// </summary>
            private readonly Dictionary<int, GameEvent> _events = new Dictionary<int, GameEvent>();
            /// <summary>
            /// Event types stored as their int values, replaced as a whole by each sync that
            /// carries locked event types.
            /// </summary>
            private readonly List<int> _lockedEvents = new List<int>();
            private readonly Cars _stockCars;
            /// <summary>
            /// Replaced whole by Update(network PlayerCar). Properties that read or write through
            /// it always see the latest record.
            /// </summary>
            private Network.Thrift.Model.PlayerCar _playerCar;

            public int EarnedClanPoints;
            public ClanRaceStats FinalClanRaceStats;
            public ClanMemberStats FinalClanMemberStats;
            
            /// <summary>
            /// Id reads this field, not the record, so replacing the record through Update does not
            /// change the id that lookups match on.
            /// </summary>
            private readonly long playerCarId; //FB14721 Keep player car id for the session

            public PlayerCar(Cars stockCars, Network.Thrift.Model.PlayerCar playerCar)
            {
                _stockCars = stockCars;
                _playerCar = playerCar;
                playerCarId = _playerCar.Id;
            }

            /// <summary>
            /// Builds a new record from the opponent's name, car, details, customization and
            /// optional rank. The id comes from the opponent when it is set, and a positive
            /// overridePlayerCarId wins over it. Otherwise the id stays 0.
            /// </summary>
            public PlayerCar(Cars stockCars, OpponentCar opponentCar, long overridePlayerCarId = 0)
            {
                _stockCars = stockCars;
                _playerCar = new Network.Thrift.Model.PlayerCar();
                _playerCar.Name = opponentCar.Name;
                _playerCar.CarId = opponentCar.CarId;
                _playerCar.Details = opponentCar.Details;
                _playerCar.Customization = opponentCar.Customization;
                if (opponentCar.__isset.potentialRank)
                {
                    _playerCar.PotentialRank = opponentCar.PotentialRank;
                }

                if (opponentCar.__isset.playerCarId)
                {
                    playerCarId = opponentCar.PlayerCarId;
                }

                if (overridePlayerCarId > 0)
                {
                    playerCarId = overridePlayerCarId;
                }
            }

            public PlayerCar(Cars stockCars, PlayerCarData playerCarData)
            {
                _stockCars = stockCars;
                _playerCar = playerCarData.PlayerCar;
                playerCarId = _playerCar.Id;
                EarnedClanPoints = playerCarData.EarnedClanPoints;
                FinalClanRaceStats = playerCarData.FinalClanRaceStats;
                FinalClanMemberStats = playerCarData.FinalClanMemberStats;
            }

            public PlayerCarData GetThriftData()
            {
                return new PlayerCarData
                {
                    PlayerCar = _playerCar,
                    EarnedClanPoints = EarnedClanPoints,
                    FinalClanRaceStats = FinalClanRaceStats,
                    FinalClanMemberStats = FinalClanMemberStats
                };
            }

            /// <summary>
            /// Swaps only the network record. Events, locked types and clan fields stay as they
            /// are.
            /// </summary>
            public void Update(global::EVTELIX.Network.Thrift.Model.PlayerCar playerCar)
            {
                _playerCar = playerCar;
            }

            /// <summary>
            /// The version is always copied. Engine state changes only when its flags are set.
            /// Records are stored under the race distance only when both the records and a distance
            /// are present, and the records dictionary is created on first use.
            /// </summary>
            public void Update(PlayerCarModifications mods, Distance? distance)
            {
                _playerCar.Version = mods.Version;

                if (mods.__isset.engineBlown)
                {
                    _playerCar.EngineBlown = mods.EngineBlown;
                }

                if (mods.__isset.engineBlownRepairCost)
                {
                    _playerCar.EngineBlownRepairCost = mods.EngineBlownRepairCost;
                }

                if (mods.__isset.records && distance != null)
                {
                    if (_playerCar.Records == null)
                    {
                        _playerCar.Records = new Dictionary<Distance, PlayerCarRecords>();
                    }

                    _playerCar.Records[distance.Value] = mods.Records;
                }
            }

            /// <summary>
            /// Sections run in a fixed order: updated events, full event list, replaced events,
            /// removed events, locked types, clan fields, then the team tournament flag. Setting
            /// finalClanMemberStats resets EarnedClanPoints to 0 after any earnedClanPoints value
            /// from the same sync, so points end at 0 when both are present.
            /// </summary>
            public void Update(ChallengeEventSyncDetails syncDetails)
            {
                if (syncDetails == null) return;

                if (syncDetails.__isset.version)
                {
                    ChallengeEventSyncVersion = syncDetails.Version;
                }

                if (syncDetails.__isset.updatedEvents)
                {
                    // Existing events are merged into their current GameEvent objects, and unknown
                    // ids get new ones. If one batch has the same new id twice, Dictionary.Add
                    // throws.
                    var tmpNewEvents = new List<Event>();
                    foreach (var e in syncDetails.UpdatedEvents)
                    {
                        if (_events.ContainsKey(e.Id))
                        {
                            var gameEvent = _events[e.Id];
                            gameEvent.Update(e);
                        }
                        else
                        {
                            tmpNewEvents.Add(e);
                        }
                    }

                    foreach (var te in tmpNewEvents)
                    {
                        _events.Add(te.Id, new GameEvent(te));
                    }
                }

                // Ids missing from the full list are dropped. Ids still present keep their
                // existing GameEvent objects after merging, so references held elsewhere stay
                // attached.
                if (syncDetails.__isset.allEvents)
                {
                    var tmpUpdatedEvents = new List<GameEvent>();
                    var tmpNewEvents = new List<Event>();
                    foreach (var e in syncDetails.AllEvents)
                    {
                        if (_events.ContainsKey(e.Id))
                        {
                            var gameEvent = _events[e.Id];
                            gameEvent.Update(e);
                            tmpUpdatedEvents.Add(gameEvent);
                        }
                        else
                        {
                            tmpNewEvents.Add(e);
                        }
                    }

                    _events.Clear();

                    foreach (var e in tmpUpdatedEvents)
                    {
                        _events.Add(e.Id, e);
                    }

                    foreach (var e in tmpNewEvents)
                    {
                        _events.Add(e.Id, new GameEvent(e));
                    }
                }

                // Each key is the id being replaced, and a null value simply removes it. Example:
                // {12 -> event 15} removes 12, then merges 15 into an existing event or creates
                // it.
                if (syncDetails.__isset.replacedEvents)
                {
                    var tmpNewEvents = new List<Event>();
                    foreach (var pair in syncDetails.ReplacedEvents)
                    {
                        _events.Remove(pair.Key);

                        if (pair.Value != null)
                        {
                            if (_events.ContainsKey(pair.Value.Id))
                            {
                                var gameEvent = _events[pair.Value.Id];
                                gameEvent.Update(pair.Value);
                            }
                            else
                            {
                                tmpNewEvents.Add(pair.Value);
                            }
                        }
                    }

                    foreach (var e in tmpNewEvents)
                    {
                        _events.Add(e.Id, new GameEvent(e));
                    }
                }

                if (syncDetails.__isset.removedEvents)
                {
                    foreach (var eventId in syncDetails.RemovedEvents)
                    {
                        if (_events.ContainsKey(eventId))
                        {
                            _events.Remove(eventId);
                        }
                    }
                }

                // Replaces the whole locked list, even with an empty one.
                if (syncDetails.__isset.lockedEventTypes)
                {
                    _lockedEvents.Clear();
                    foreach (var removedRaceEvent in syncDetails.LockedEventTypes)
                    {
                        _lockedEvents.Add((int) removedRaceEvent.EventType);
                    }
                }

                if (syncDetails.__isset.earnedClanPoints)
                {
                    EarnedClanPoints = syncDetails.EarnedClanPoints;
                }

                if (syncDetails.__isset.finalClanRaceStats)
                {
                    FinalClanRaceStats = syncDetails.FinalClanRaceStats;
                }

                if (syncDetails.__isset.finalClanMemberStats)
                {
                    FinalClanMemberStats = syncDetails.FinalClanMemberStats;
                    EarnedClanPoints = 0;
                }

                // Runs after all event changes above, so a team tournament event added in this
                // same sync also gets the flag. The flag is copied whether or not the sync set it.
                var teamTournamentGameEvent = Events.GetEvent(EventType.TEAM_TOURNAMENT);
                if (teamTournamentGameEvent != null)
                {
                    teamTournamentGameEvent.TeamTournamentInIntermediateState = syncDetails.TeamTournamentInIntermediateState;
                }
            }

            public Network.Thrift.Model.PlayerCar ThriftPlayerCar
            {
                get { return _playerCar; }
            }

            /// <summary>
            /// Looked up in the catalogue by the record's CarId on every access, so a record swap
            /// that changes CarId changes the stock car.
            /// </summary>
            public Cars.Car StockCar
            {
                get { return _stockCars[_playerCar.CarId]; }
            }

            public long Id
            {
                get { return playerCarId; }
            }

            public string Name
            {
                get { return _playerCar.Name; }
                set { _playerCar.Name = value; }
            }

            public string AssetName
            {
                get { return StockCar.AssetName; }
            }

            public string ModelName
            {
                get { return StockCar.ModelName; }
            }

            /// <summary>
            /// A custom name wins; a null or empty name falls back to the stock model name.
            /// </summary>
            public string VisualName
            {
                get { return !string.IsNullOrEmpty(Name) ? Name : ModelName; }
            }

            public string BrandName
            {
                get { return StockCar.BrandName; }
            }

            public int ClassId
            {
                get { return StockCar.ClassId; }
            }

            /// <summary>
            /// The setter writes to the stock car entry, not to this car's record.
            /// </summary>
            public CarClass Class
            {
                get { return StockCar.Class; }
                set { StockCar.Class = value; }
            }

            public Tier Tier
            {
                get { return StockCar.Tier; }
            }

            public CarClassLevel CarClassLevel
            {
                get { return StockCar.CarClassLevel; }
            }

            public CarClassTier CarClassTier
            {
                get { return StockCar.CarClassTier; }
            }

            public CarClassTierCode CarClassTierCode
            {
                get { return StockCar.CarClassTierCode; }
            }

            /// <summary>
            /// Reads false unless the record marks engineBlown as set.
            /// </summary>
            public bool EngineBlown
            {
                get { return _playerCar.__isset.engineBlown && _playerCar.EngineBlown; }
                set { _playerCar.EngineBlown = value; }
            }

            public CarDetails Details
            {
                // When the record has no details of its own, the stock details are used.
                get { return _playerCar.Details ?? StockCar.Details; }
                set { _playerCar.Details = value; }
            }

            public CarDetails DriftPhysicsDetails
            {
                get { return _playerCar.DriftCarDetails; }
                set { _playerCar.DriftCarDetails = value; }
            }

            public int CarRank
            {
                get { return _playerCar.PotentialRank; }
                set { _playerCar.PotentialRank = value; }
            }

            public PlayerCarRecords GetRecord(Distance distance)
            {
                if (_playerCar != null && _playerCar.Records != null && _playerCar.Records.ContainsKey(distance))
                {
                    return _playerCar.Records[distance];
                }

                return null;
            }

            public Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>>
                PurchasedUpgrades
            {
                get { return _playerCar.PurchasedUpgrades; }
                internal set { _playerCar.PurchasedUpgrades = value; }
            }

            /// <summary>
            /// When nothing matches, it returns a new empty dictionary that is not stored, so
            /// adding to it changes nothing on the car.
            /// </summary>
            public Dictionary<int, PlayerCarUpgrade> GetPurchasedUpgrades(UpgradeCategory category, UpgradeUnit unit)
            {
                var purchased = _playerCar.PurchasedUpgrades;
                if (purchased != null && purchased.ContainsKey(category) && purchased[category].ContainsKey(unit))
                {
                    return purchased[category][unit];
                }

                return new Dictionary<int, PlayerCarUpgrade>();
            }

            public PlayerCarUpgrade GetPurchasedUpgrade(UpgradeCategory category, UpgradeUnit unit, int id)
            {
                var purchased = _playerCar.PurchasedUpgrades;
                if (purchased != null && purchased.ContainsKey(category) && purchased[category].ContainsKey(unit) &&
                    purchased[category][unit].ContainsKey(id))
                {
                    return purchased[category][unit][id];
                }

                return null;
            }

            public bool IsUpgradePurchased(UpgradeCategory category, UpgradeUnit unit, int id)
            {
                return GetPurchasedUpgrade(category, unit, id) != null;
            }

            /// <summary>
            /// Returns the key of the first purchased upgrade with that schema, in dictionary
            /// enumeration order, or null.
            /// </summary>
            public int? GetPurchasedUpgradeId(UpgradeCategory category, UpgradeUnit unit, short schema)
            {
                var purchased = _playerCar.PurchasedUpgrades;
                if (purchased != null && purchased.ContainsKey(category) && purchased[category].ContainsKey(unit))
                {
                    foreach (var u in purchased[category][unit])
                    {
                        if (u.Value.Schema == schema)
                        {
                            return u.Key;
                        }
                    }
                }

                return null;
            }

            public Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>> ActiveUpgrades
            {
                get { return _playerCar.ActiveUpgrades; }
                internal set { _playerCar.ActiveUpgrades = value; }
            }

            /// <summary>
            /// Resolves the active id against the purchased upgrades. An active id with no
            /// purchased entry gives null.
            /// </summary>
            public short? GetActiveUpgradeSchema(UpgradeCategory category, UpgradeUnit unit)
            {
                if (ActiveUpgrades != null && ActiveUpgrades.ContainsKey(category) &&
                    ActiveUpgrades[category].ContainsKey(unit))
                {
                    var id = ActiveUpgrades[category][unit];
                    var purchasedUpgrade = GetPurchasedUpgrade(category, unit, id);
                    if (purchasedUpgrade != null)
                    {
                        return purchasedUpgrade.Schema;
                    }
                }

                return null;
            }

            public PlayerCarUpgrade GetActiveUpgrade(UpgradeCategory category, UpgradeUnit unit)
            {
                if (ActiveUpgrades != null && ActiveUpgrades.ContainsKey(category) &&
                    ActiveUpgrades[category].ContainsKey(unit))
                {
                    var id = ActiveUpgrades[category][unit];
                    return GetPurchasedUpgrade(category, unit, id);
                }

                return null;
            }

            /// <summary>
            /// Checks only the active entry, so this can be true while GetActiveUpgrade returns
            /// null for an id that was never purchased.
            /// </summary>
            public bool HaveActiveUpgrade(UpgradeCategory category, UpgradeUnit unit)
            {
                return ActiveUpgrades != null &&
                    ActiveUpgrades.ContainsKey(category) &&
                    ActiveUpgrades[category].ContainsKey(unit);
            }

            /// <summary>
            /// Returns 0 when no upgrade is active for the pair.
            /// </summary>
            public int GetActiveUpgradeId(UpgradeCategory category, UpgradeUnit unit)
            {
                if (ActiveUpgrades != null && ActiveUpgrades.ContainsKey(category) &&
                    ActiveUpgrades[category].ContainsKey(unit))
                {
                    return ActiveUpgrades[category][unit];
                }

                return 0;
            }

            /// <summary>
            /// Counts every category and unit pair the stock car supports, whether or not an
            /// upgrade is installed there.
            /// </summary>
            public int GetTotalUpgradesCount()
            {
                var count = 0;
                foreach (UpgradeCategory category in Enum.GetValues(typeof(UpgradeCategory)))
                {
                    foreach (UpgradeUnit unit in Enum.GetValues(typeof(UpgradeUnit)))
                    {
                        if (!StockCar.HasUpgrade(category, unit)) continue;
                        count++;
                    }
                }

                return count;
            }

            /// <summary>
            /// Counts the supported pairs whose active upgrade resolves to a purchased schema.
            /// </summary>
            public int GetTotalInstalledUpgradesCount()
            {
                var count = 0;
                foreach (UpgradeCategory category in Enum.GetValues(typeof(UpgradeCategory)))
                {
                    foreach (UpgradeUnit unit in Enum.GetValues(typeof(UpgradeUnit)))
                    {
                        if (!StockCar.HasUpgrade(category, unit)) continue;
                        var schema = GetActiveUpgradeSchema(category, unit);
                        count += schema != null ? 1 : 0;
                    }
                }

                return count;
            }

            /// <summary>
            /// Adds up every purchased entry across all categories and units, without checking
            /// stock support.
            /// </summary>
            public int GetPurchasedUpgradesCount()
            {
                if (PurchasedUpgrades == null) return 0;
                var count = 0;
                foreach (var category in PurchasedUpgrades)
                {
                    foreach (var unit in category.Value)
                    {
                        count += unit.Value.Count;
                    }
                }

                return count;
            }

            /// <summary>
            /// Counts the active entries in the category without checking purchase or stock
            /// support.
            /// </summary>
            public int GetTotalInstalledUpgradesCount(UpgradeCategory category)
            {
                if (ActiveUpgrades != null && ActiveUpgrades.ContainsKey(category))
                {
                    return ActiveUpgrades[category].Values.Count;
                }

                return 0;
            }

            /// <summary>
            /// Walks every category and unit pair. The ignored pair uses
            /// replaceIgnoredUnitWithSchema in place of its active upgrade, where null means
            /// nothing is installed there. Every other pair uses its active purchased schema.
            /// Returns null when no pair contributed, so callers can fall back to stock values.
            /// </summary>
            public virtual Upgrades.UpgradeInfluence CalculateActiveUpgradesInfluence(
                UpgradeCategory? ignoreCategory = null, UpgradeUnit? ignoreUnit = null,
                short? replaceIgnoredUnitWithSchema = null)
            {
                Upgrades.UpgradeInfluence influence = null;

                foreach (UpgradeCategory uc in Enum.GetValues(typeof(UpgradeCategory)))
                {
                    foreach (UpgradeUnit uu in Enum.GetValues(typeof(UpgradeUnit)))
                    {
                        short? schema = null;

                        if (ignoreCategory.HasValue &&
                            ignoreUnit.HasValue &&
                            ignoreCategory.Value == uc &&
                            ignoreUnit.Value == uu)
                        {
                            schema = replaceIgnoredUnitWithSchema;
                        }
                        else
                        {
                            var activeUpgrade = GetActiveUpgrade(uc, uu);
                            if (activeUpgrade != null)
                            {
                                schema = activeUpgrade.Schema;
                            }
                        }

                        if (schema == null)
                        {
                            continue;
                        }

                        if (influence == null)
                        {
                            influence = new Upgrades.UpgradeInfluence();
                        }

                        Upgrades.CalculateInfluence(influence, StockCar.Upgrades, uc, uu, schema.Value);
                    }
                }

                return influence;
            }

            /// <summary>
            /// Passing an ignored pair without a replacement shows the car as if that slot had no
            /// upgrade.
            /// </summary>
            public Upgrades.UpgradeResult GetActiveUpgradesResult(UpgradeCategory? ignoreCategory = null,
                UpgradeUnit? ignoreUnit = null)
            {
                var influence = CalculateActiveUpgradesInfluence(ignoreCategory, ignoreUnit);

                return influence != null ? Upgrades.UpgradeResult.For(this, influence) : Upgrades.UpgradeResult.For(StockCar);
            }

            /// <summary>
            /// Previews the car with one slot set to the given schema and every other slot as
            /// currently installed.
            /// </summary>
            public Upgrades.UpgradeResult GetUpgradedResult(UpgradeCategory category, UpgradeUnit unit, short? schema)
            {
                var influence = CalculateActiveUpgradesInfluence(category, unit, schema);

                return influence != null
                    ? Upgrades.UpgradeResult.For(this, influence)
                    : Upgrades.UpgradeResult.For(StockCar);
            }

            public float CalculateNitroTorqueBonus(float nitroShot)
            {
                return Upgrades.CalculateNitroTorqueBonus(nitroShot, StockCar.Displacement);
            }

            /// <summary>
            /// Also resets the sync version to 0 together with the events and locked types.
            /// </summary>
            public void ClearEvents()
            {
                _events.Clear();
                _lockedEvents.Clear();
                ChallengeEventSyncVersion = 0;
            }

            public void ClearAllEventsRaceResponces()
            {
                foreach (var gameEvent in _events)
                {
                    gameEvent.Value.ClearRaceResponces();
                }
            }

            public int ChallengeEventSyncVersion { get; set; }

            public GameEvent GetGameEvent(int eventId)
            {
                if (_events.ContainsKey(eventId))
                {
                    return _events[eventId];
                }

                return null;
            }

            /// <summary>
            /// The getter exposes the live dictionary values. The setter replaces every event, and
            /// duplicate ids in the value throw from Dictionary.Add.
            /// </summary>
            public ICollection<GameEvent> Events
            {
                get { return _events.Values; }
                internal set
                {
                    _events.Clear();
                    foreach (var e in value)
                    {
                        _events.Add(e.Id, e);
                    }
                }
            }

            /// <summary>
            /// Returns the live list, so callers see later syncs and can change it.
            /// </summary>
            public List<int> LockedEvents
            {
                get { return _lockedEvents; }
            }

            public GameEvent FindEventByType(EventType eventType)
            {
                return Events.GetEvent(eventType);
            }

            public bool HasEventOfType(EventType eventType)
            {
                return Events.GetEvent(eventType) != null;
            }

            public Customization Customization
            {
                get { return _playerCar.Customization; }
                set { _playerCar.Customization = value; }
            }

            /// <summary>
            /// Built from stock details each time. When the car's own details have one gear more
            /// than stock, a final gear of min(UPGRADE_DRIVETRAIN_ADDITIONAL_GEAR, last stock gear)
            /// is added. Example: 5 stock gears and 6 current gears give 6 entries.
            /// </summary>
            public GearboxTuning StockTuning
            {
                get
                {
                    var tuning = new GearboxTuning();
                    tuning.FinalDrive = StockCar.Details.FinalDrive;
                    tuning.Gears = new List<int>(StockCar.Details.Gears);
                    if (Details.Gears.Count == StockCar.Details.Gears.Count + 1)
                    {
                        tuning.Gears.Add(Mathf.Min(network_upgradeConstants.UPGRADE_DRIVETRAIN_ADDITIONAL_GEAR,
                            tuning.Gears[tuning.Gears.Count - 1]));
                    }

                    tuning.OverRevLimiter = StockCar.Details.RevLimiter;
                    return tuning;
                }
            }

            public GearboxTuning ActiveTuning
            {
                get { return _playerCar.ActiveTuning; }
                set { _playerCar.ActiveTuning = value; }
            }

            public Dictionary<int, SuspensionTuningUpgrade> SuspensionActiveUpgrades
            {
                get { return _playerCar.SuspensionActiveUpgrades; }
                set { _playerCar.SuspensionActiveUpgrades = value; }
            }

            /// <summary>
            /// When no presets are stored, a new empty dictionary is returned and not stored, so
            /// changes to it are lost.
            /// </summary>
            public Dictionary<GearboxTuningPreset, GearboxTuning> TuningPresets
            {
                get
                {
                    return _playerCar.TuningPresets == null
                        ? new Dictionary<GearboxTuningPreset, GearboxTuning>()
                        : _playerCar.TuningPresets;
                }
                set { _playerCar.TuningPresets = value; }
            }

            /// <summary>
            /// Stored values from 0 to 20 are converted with MathfUtils.FromPercent100 and applied
            /// to the stock limit. Values from stock up to stock×1.2 rounded are returned as they
            /// are. Anything else falls back to stock. Example: stock 7000 allows 7000–8400, so
            /// 7500 gives 7500 and 9000 gives 7000.
            /// </summary>
            public int OverRevLimiter
            {
                get
                {
                    var revLimiter = _playerCar.OverRevLimiter;
                    if (revLimiter >= 0 && revLimiter <= 20)
                    {
                        return (int) (StockCar.Details.RevLimiter * (1f + MathfUtils.FromPercent100(revLimiter)));
                    }
                    if (revLimiter >= StockCar.Details.RevLimiter
                        && revLimiter <= Mathf.RoundToInt(StockCar.Details.RevLimiter * 1.2f))
                    {
                        return revLimiter;
                    }

                    return StockCar.Details.RevLimiter;
                }
                set { _playerCar.OverRevLimiter = value; }
            }

            /// <summary>
            /// Recomputes the full upgrade influence on every read.
            /// </summary>
            public float Power
            {
                get { return GetActiveUpgradesResult().Power; }
            }

            public float Weight
            {
                get { return GetActiveUpgradesResult().Weight; }
            }

            public long Version
            {
                get { return _playerCar.Version; }
            }

            public SuspensionTuningUpgrade GetActiveSuspensionUpgrade(SuspensionTuningType type)
            {
                if (SuspensionActiveUpgrades == null)
                {
                    return null;
                }

                // Returns the first entry whose Type matches. When none matches, FirstOrDefault
                // yields a default pair whose Value is null.
                return SuspensionActiveUpgrades.FirstOrDefault(u => u.Value.Type == type).Value;
            }
        }
    }
}
