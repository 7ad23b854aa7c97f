/*
 * Stores per-profile flags, counters, timestamps and id lists in PlayerPrefs under keys made of a
 * profile prefix followed by the name of the calling property or method, which CallerMemberName
 * supplies. Simple values are read and written straight through on every access. Lists and the
 * crew racer arrays are loaded once in the constructor, kept in memory and written back as
 * comma-separated text when they change. Most writes only reach PlayerPrefs' cache; Save flushes
 * it and also writes the two racer arrays that callers edit in place. Server info popup values use
 * keys built from player and popup ids instead of the profile prefix.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// Per-profile values kept across sessions in PlayerPrefs, each under the profile id and the member's name.
public class CrossSessionData
{
    public static class EventType
    {
        public const int DuelWithAI = 1;
    }

    private const string RocketbunnyAssetName = "subaru_brz_a";
    /// <summary>
    /// Id of the cars desktop tile in desktopNewTiles.
    /// </summary>
    private const int MyCarsDesktop = 0;

    /// <summary>
    /// Raised by the LastPlayedEventType setter with the new value, after it has been stored.
    /// </summary>
    public event Action<int> OnlastPlayedEventType;

    private readonly string prefix;

    private readonly List<int> carSeriesSeen;
    private readonly List<int> seenNewDecals;
    private readonly List<int> seenNewRims;
    private readonly List<int> eventsPlayedTime;
    private readonly List<int> leagueLeaderboardFinalStatsNotInTopTickersShownEventIds;
    private readonly List<long> realPrizePopupShown;
    private readonly List<long> selectedPlayerCarIds;
    private readonly List<int> openedEventBriefings;
    private readonly List<int> desktopNewTiles;
    private readonly int[] crewRacerLastWorkState;
    private readonly int[] crewRacerRaceBg;
    private readonly int[] crewRacerRaceName;

    public CrossSessionData(long profileId)
    {
        // For example, profile 42 gives keys such as CrossSessionData_42_UsedNitro.
        prefix = "CrossSessionData_" + profileId + "_";
        // Names are passed explicitly here because CallerMemberName inside a constructor would
        // supply the constructor's name.
        carSeriesSeen = LoadList<int>("CarSeriesSeen");
        seenNewDecals = LoadList<int>("SeenNewDecals");
        seenNewRims = LoadList<int>("SeenNewRims");
        eventsPlayedTime = LoadList<int>("EventsPlayedTime");
        leagueLeaderboardFinalStatsNotInTopTickersShownEventIds = LoadList<int>("LeagueLeaderboardFinalStatsNotInTopTickersShownEventIds");
        realPrizePopupShown = LoadList<long>("RealPrizePopupShown");
        selectedPlayerCarIds = LoadList<long>("SelectedPlayerCarIds");
        openedEventBriefings = LoadList<int>("OpenedEventBriefings");
        desktopNewTiles = LoadList<int>("DesktopNewTiles");
        crewRacerLastWorkState = LoadWorkArray("CrewRacerLastWorkState");
        crewRacerRaceBg = LoadWorkArray("CrewRacerRaceBg");
        crewRacerRaceName = LoadWorkArray("CrewRacerRaceName");
    }

    public static int RocketbunnyCarId
    {
        get
        {
            // Searches the settings on every read; -1 when no configured car has that asset name.
            var car = DependencyInjector.Resolve<Settings>().Cars.FirstOrDefault(c => c.AssetName == RocketbunnyAssetName);
            return car != null ? car.Id : -1;
        }
    }

    // A negative value means no event was played yet.
    public int LastPlayedEventType
    {
        get { return GetInt(-1); }
        set
        {
            SetInt(value);
            // Holds event type values, each added once, in the order they were first played.
            if (!eventsPlayedTime.Contains(value))
            {
                eventsPlayedTime.Add(value);
                SaveList(eventsPlayedTime, "EventsPlayedTime");
            }
            if (OnlastPlayedEventType != null)
            {
                OnlastPlayedEventType(value);
            }
        }
    }

    /// <summary>
    /// Each bool is stored as an int of 0 or 1 under the property's own name; any non-zero value
    /// reads as true and a missing key reads as false.
    /// </summary>
    public bool CarIntroFirstWildCardHelpShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CarRocketbunnyBRZUnlocked { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CrewMemberManagerReadyMark { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CrewMemberPromoterReadyMark { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CrewMemberRacerReadyMark { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CustomPartsButtonShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CustomPartsViewShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool CustomSavedDraftPopupShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool IsRateLaterPressed { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool LeagueLeaderboardPresentationPopupShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool MechanicScheduleIconNotification { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool OverdriveGiftCarReceived { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool OverdriveUnlocked { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool OverdriveUnlockedTickerShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool ShortTermPresentationPopupShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool SubscriptionPresented { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool TECRimsUnlockTickerShown { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool TECRimsUnlocked { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool TapjoyInProgress { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }
    public bool UsedNitro { get { return GetInt() != 0; } set { SetInt(value ? 1 : 0); } }

    /// <summary>
    /// A missing key reads as 0.
    /// </summary>
    public int CarIntroFinalStatsShownId { get { return GetInt(); } set { SetInt(value); } }
    public int CarIntroFinalStatsTopShownId { get { return GetInt(); } set { SetInt(value); } }
    public int LeagueFinalStatsShownEventId { get { return GetInt(); } set { SetInt(value); } }
    public int ShortTermFinalStatsShownEventId { get { return GetInt(); } set { SetInt(value); } }
    public int JoinTeamPopupRacesCount { get { return GetInt(); } set { SetInt(value); } }
    public int ManagerRacesMaximum { get { return GetInt(); } set { SetInt(value); } }
    public int PromoterRacesMaximum { get { return GetInt(); } set { SetInt(value); } }
    public int RateUsPopupRacesCount { get { return GetInt(); } set { SetInt(value); } }
    public int SeasonValidTimestamp { get { return GetInt(); } set { SetInt(value); } }
    public int SuspensionTutorialStage { get { return GetInt(); } set { SetInt(value); } }
    public int CrewRacerLastSelectedWork { get { return GetInt(); } set { SetInt(value); } }

    /// <summary>
    /// Longs are stored as invariant-culture strings because PlayerPrefs has no long type; missing
    /// or unparsable text gives the default.
    /// </summary>
    public long CrewRacerLastSelectedCarId { get { return GetLong(0L); } set { SetLong(value); } }
    public long LastSubscriptionRewardTimestamp { get { return GetLong(0L); } set { SetLong(value); } }

    /// <summary>
    /// A missing key gives DISTANCE_1_4; a stored int is cast back to Distance without a range
    /// check.
    /// </summary>
    public Distance LastDistance { get { return (Distance)GetInt((int)Distance.DISTANCE_1_4); } set { SetInt((int)value); } }
    public Distance LastRatingLadderDistance { get { return (Distance)GetInt((int)Distance.DISTANCE_1_4); } set { SetInt((int)value); } }
    public DateTime LastRateUsShowDT
    {
        // Stored as ticks; a value that was never set reads as DateTime.MinValue.
        get { return new DateTime(GetLong(DateTime.MinValue.Ticks)); }
        set { SetLong(value.Ticks); }
    }

    /// <summary>
    /// Unlike the cached lists, these are read from PlayerPrefs on every get, and each set
    /// overwrites the whole stored list.
    /// </summary>
    public long[] SeasonStageLeaderboardQualification { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonStageLeaderboardPlayerLeague { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonStageLeaderboardLeagueUp { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonStageLeaderboardLeagueDown { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonDriftStageLeaderboardQualification { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonDriftStageLeaderboardPlayerLeague { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonDriftStageLeaderboardLeagueUp { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }
    public long[] SeasonDriftStageLeaderboardLeagueDown { get { return LoadList<long>().ToArray(); } set { SaveList(value); } }

    // Indexed by CrewRacerWorkType; the setter stores a copy.
    public int[] CrewRacerLastWorkState
    {
        // Returns a copy, so changes made by the caller do not stick until the array is assigned
        // back.
        get { return (int[])crewRacerLastWorkState.Clone(); }
        set
        {
            // Copies at most the stored length; a shorter value leaves the remaining entries as
            // they were, and extra entries are dropped.
            Array.Copy(value, crewRacerLastWorkState, Math.Min(value.Length, crewRacerLastWorkState.Length));
            SaveList(crewRacerLastWorkState, "CrewRacerLastWorkState");
        }
    }

    // Indexed by CrewRacerWorkType and changed in place; written by Save.
    public int[] CrewRacerRaceBg
    {
        get { return crewRacerRaceBg; }
    }

    /// <summary>
    /// Behaves like CrewRacerRaceBg: changed in place and written by Save.
    /// </summary>
    public int[] CrewRacerRaceName
    {
        get { return crewRacerRaceName; }
    }

    /// <summary>
    /// Read-only wrappers over the cached lists; they show later additions but cannot be changed
    /// through.
    /// </summary>
    public IList<int> CarSeriesSeen { get { return carSeriesSeen.AsReadOnly(); } }
    public IList<int> SeenNewDecals { get { return seenNewDecals.AsReadOnly(); } }
    public IList<int> SeenNewRims { get { return seenNewRims.AsReadOnly(); } }
    public IList<int> EventsPlayedTime { get { return eventsPlayedTime.AsReadOnly(); } }
    public IList<int> LeagueLeaderboardFinalStatsNotInTopTickersShownEventIds { get { return leagueLeaderboardFinalStatsNotInTopTickersShownEventIds.AsReadOnly(); } }
    public IList<long> RealPrizePopupShown { get { return realPrizePopupShown.AsReadOnly(); } }
    public IList<long> SelectedPlayerCarIds { get { return selectedPlayerCarIds.AsReadOnly(); } }

    /// <summary>
    /// Each add ignores a value that is already present and saves only when the list actually
    /// changes.
    /// </summary>
    public void AddCarSeriesNewSeriesShown(int value) { AddToList("CarSeriesSeen", carSeriesSeen, value); }
    public void AddToSeenNewDecals(int value) { AddToList("SeenNewDecals", seenNewDecals, value); }
    public void AddToSeenNewRims(int value) { AddToList("SeenNewRims", seenNewRims, value); }
    public void AddEventIdToLeagueLeaderboardNotInTopTickersShownEventIds(int value) { AddToList("LeagueLeaderboardFinalStatsNotInTopTickersShownEventIds", leagueLeaderboardFinalStatsNotInTopTickersShownEventIds, value); }
    public void AddToRealPrizePopupShown(long value) { AddToList("RealPrizePopupShown", realPrizePopupShown, value); }
    public void AddPlayerCarIdToSelectedList(long value) { AddToList("SelectedPlayerCarIds", selectedPlayerCarIds, value); }
    public void AddEventTypeIntToOpenedEventBriefings(int value) { AddToList("OpenedEventBriefings", openedEventBriefings, value); }
    public void AddDesktopNewTile(int value) { AddToList("DesktopNewTiles", desktopNewTiles, value); }

    public void RemoveDesktopNewTile(int desktop)
    {
        // Saves only if the tile was present.
        if (desktopNewTiles.Remove(desktop))
        {
            SaveList(desktopNewTiles, "DesktopNewTiles");
        }
    }

    // The cars desktop is marked while some player car was never selected.
    public void UpdateMyCarsDesktopNewTileFromPlayerCars(EVTELIX.PlayerCars playerCars)
    {
        // An empty car collection makes Any return false, which clears the mark.
        if (playerCars.Any(car => !selectedPlayerCarIds.Contains(car.Id)))
        {
            AddDesktopNewTile(MyCarsDesktop);
        }
        else
        {
            RemoveDesktopNewTile(MyCarsDesktop);
        }
    }

    public int GetServerInfoPopupShowingCnt(long playerId, string id)
    {
        // For example, player 7 and popup id "news" use the key ServerInfoPopup_7_news_Cnt.
        return PlayerPrefs.GetInt(ServerInfoPopupKey(playerId, id) + "Cnt", 0);
    }

    public void SaveServerInfoPopupShowingCnt(long playerId, string id, int count)
    {
        PlayerPrefs.SetInt(ServerInfoPopupKey(playerId, id) + "Cnt", count);
    }

    // Never shown: the current time, so no cooldown applies.
    public int GetServerInfoPopupShowingTime(long playerId, string id, int currentTimestamp)
    {
        return PlayerPrefs.GetInt(ServerInfoPopupKey(playerId, id) + "Time", currentTimestamp);
    }

    public void SaveServerInfoPopupShowingTime(long playerId, string id, int timestamp)
    {
        PlayerPrefs.SetInt(ServerInfoPopupKey(playerId, id) + "Time", timestamp);
    }

    public void Save()
    {
        // Writes the racer arrays that callers change in place, then flushes all pending
        // PlayerPrefs writes to disk.
        SaveList(crewRacerRaceBg, "CrewRacerRaceBg");
        SaveList(crewRacerRaceName, "CrewRacerRaceName");
        PlayerPrefs.Save();
    }

    private static string ServerInfoPopupKey(long playerId, string id)
    {
        return "ServerInfoPopup_" + playerId + "_" + id + "_";
    }

    private int GetInt(int defaultValue = 0, [CallerMemberName] string name = null)
    {
        // CallerMemberName fills name with the calling member's name, so each property gets its
        // own key without spelling it out.
        return PlayerPrefs.GetInt(prefix + name, defaultValue);
    }

    private void SetInt(int value, [CallerMemberName] string name = null)
    {
        PlayerPrefs.SetInt(prefix + name, value);
    }

    private long GetLong(long defaultValue, [CallerMemberName] string name = null)
    {
        long value;
        return long.TryParse(PlayerPrefs.GetString(prefix + name, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    private void SetLong(long value, [CallerMemberName] string name = null)
    {
        PlayerPrefs.SetString(prefix + name, value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// T must be IConvertible so that SaveList can format values in invariant culture.
    /// </summary>
    private void AddToList<T>(string name, List<T> list, T value) where T : IConvertible
    {
        if (!list.Contains(value))
        {
            list.Add(value);
            SaveList(list, name);
        }
    }

    private List<T> LoadList<T>([CallerMemberName] string name = null) where T : IConvertible
    {
        var text = PlayerPrefs.GetString(prefix + name, string.Empty);
        // Empty entries are dropped, so a missing key loads an empty list, and "3,7" loads [3, 7];
        // text that does not convert to T makes Convert.ChangeType throw.
        return text.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => (T)Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture)).ToList();
    }

    private void SaveList<T>(IEnumerable<T> values, [CallerMemberName] string name = null) where T : IConvertible
    {
        // For example, [3, 7] saves "3,7" and an empty list saves an empty string.
        PlayerPrefs.SetString(prefix + name, string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture))));
    }

    private int[] LoadWorkArray(string name)
    {
        // Sized to the largest CrewRacerWorkType value plus one so every work type can index it;
        // values 0 to 3 would give length 4.
        var array = new int[Enum.GetValues(typeof(CrewRacerWorkType)).Cast<int>().Max() + 1];
        var stored = LoadList<int>(name);
        // A shorter stored list leaves the remaining slots at 0, and extra stored entries are
        // ignored.
        for (int i = 0; i < array.Length && i < stored.Count; i++)
        {
            array[i] = stored[i];
        }
        return array;
    }
}
