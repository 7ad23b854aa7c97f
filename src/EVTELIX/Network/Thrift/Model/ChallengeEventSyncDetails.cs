/*
 * Carries a sync result for challenge events. It holds a version number, the full and updated
 * Event lists, a map of replacement events keyed by int, a list of removed int IDs, locked event
 * types, several statistics structs, earned clan points and two tournament flags. These fourteen
 * optional fields move to and from a Thrift protocol, with IDs 1 to 14 used in the same order by
 * Read and Write. Every property setter raises its own __isset flag, and the serializer, equality,
 * hashing and text output consult those flags to decide what is present. Int and bool fields are
 * written whenever flagged, while reference fields must also be non-null.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class ChallengeEventSyncDetails : TBase
  {
    /// <summary>
    /// These are the backing values for the fourteen wire fields. Assign them through the
    /// properties so that the matching presence flag is raised.
    /// </summary>
    private int _version;
    private List<Event> _allEvents;
    /// <summary>
    /// UpdatedEvents and AllEvents share the Event element type but are separate fields, with IDs 3
    /// and 2.
    /// </summary>
    private List<Event> _updatedEvents;
    /// <summary>
    /// The map is keyed by int. Read overwrites an existing key, so the map never holds two entries
    /// for one key.
    /// </summary>
    private Dictionary<int, Event> _replacedEvents;
    /// <summary>
    /// RemovedEvents holds plain int values, not Event objects.
    /// </summary>
    private List<int> _removedEvents;
    private List<LockedEventType> _lockedEventTypes;
    /// <summary>
    /// The stats structs are held by reference and are written only when they are both set and
    /// non-null.
    /// </summary>
    private CarIntroStats _carIntroFinalStats;
    private LeagueLeaderboardStats _leagueLeaderboardStats;
    private ShortTermLeaderboardStats _shortTermLeaderboardFinalStats;
    private int _earnedClanPoints;
    private ClanRaceStats _finalClanRaceStats;
    private ClanMemberStats _finalClanMemberStats;
    /// <summary>
    /// A plain bool cannot tell false from unassigned, which is why the separate flags in __isset
    /// are consulted.
    /// </summary>
    private bool _teamTournamentStateChanged;
    private bool _teamTournamentInIntermediateState;

    public ChallengeEventSyncDetails() {
    }

    public int Version {
      get { return _version; }
      // Assigning 0 still raises the flag, so Write sends version 0 rather than omitting it.
      set { __isset.version = true; this._version = value; }
    }

    public List<Event> AllEvents {
      get { return _allEvents; }
      // The setter stores the caller's list, not a copy, so later edits to it change what Write
      // sends.
      set { __isset.allEvents = true; this._allEvents = value; }
    }

    public List<Event> UpdatedEvents {
      get { return _updatedEvents; }
      set { __isset.updatedEvents = true; this._updatedEvents = value; }
    }

    public Dictionary<int, Event> ReplacedEvents {
      get { return _replacedEvents; }
      // Assigning null raises the flag, but Write and ToString still leave the map out.
      set { __isset.replacedEvents = true; this._replacedEvents = value; }
    }

    public List<int> RemovedEvents {
      get { return _removedEvents; }
      set { __isset.removedEvents = true; this._removedEvents = value; }
    }

    public List<LockedEventType> LockedEventTypes {
      get { return _lockedEventTypes; }
      set { __isset.lockedEventTypes = true; this._lockedEventTypes = value; }
    }

    public CarIntroStats CarIntroFinalStats {
      get { return _carIntroFinalStats; }
      set { __isset.carIntroFinalStats = true; this._carIntroFinalStats = value; }
    }

    /// <summary>
    /// The property and its type share a name. In Read, C# resolves the assignment target to the
    /// property and the new expression to the type.
    /// </summary>
    public LeagueLeaderboardStats LeagueLeaderboardStats {
      get { return _leagueLeaderboardStats; }
      set { __isset.leagueLeaderboardStats = true; this._leagueLeaderboardStats = value; }
    }

    public ShortTermLeaderboardStats ShortTermLeaderboardFinalStats {
      get { return _shortTermLeaderboardFinalStats; }
      set { __isset.shortTermLeaderboardFinalStats = true; this._shortTermLeaderboardFinalStats = value; }
    }

    public int EarnedClanPoints {
      get { return _earnedClanPoints; }
      set { __isset.earnedClanPoints = true; this._earnedClanPoints = value; }
    }

    public ClanRaceStats FinalClanRaceStats {
      get { return _finalClanRaceStats; }
      set { __isset.finalClanRaceStats = true; this._finalClanRaceStats = value; }
    }

    public ClanMemberStats FinalClanMemberStats {
      get { return _finalClanMemberStats; }
      set { __isset.finalClanMemberStats = true; this._finalClanMemberStats = value; }
    }

    public bool TeamTournamentStateChanged {
      get { return _teamTournamentStateChanged; }
      // Assigning false still counts as set and is written; only a flag that was never assigned is
      // absent.
      set { __isset.teamTournamentStateChanged = true; this._teamTournamentStateChanged = value; }
    }

    public bool TeamTournamentInIntermediateState {
      get { return _teamTournamentInIntermediateState; }
      set { __isset.teamTournamentInIntermediateState = true; this._teamTournamentInIntermediateState = value; }
    }


    /// <summary>
    /// The flags are public, one per field, and all false on construction. The setters only ever
    /// raise them, and no shown member lowers them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool allEvents;
      public bool updatedEvents;
      public bool replacedEvents;
      public bool removedEvents;
      public bool lockedEventTypes;
      public bool carIntroFinalStats;
      public bool leagueLeaderboardStats;
      public bool shortTermLeaderboardFinalStats;
      public bool earnedClanPoints;
      public bool finalClanRaceStats;
      public bool finalClanMemberStats;
      public bool teamTournamentStateChanged;
      public bool teamTournamentInIntermediateState;
    }

    /// <summary>
    /// Read does not reset the object first. Fields absent from the stream keep their earlier
    /// values, and a field that appears twice keeps its last value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by numeric ID. A matching ID with an unexpected wire type falls to the else
        // branch and is skipped.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Each arrival of field 2 allocates a new list, so it replaces an earlier
                // AllEvents rather than extending it.
                AllEvents = new List<Event>();
                TList _list1 = iprot.ReadListBegin();
                // The loop runs exactly the header count, reading one Event struct per pass. A
                // count of 0 leaves an empty list that is marked as set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Event _elem3;
                  _elem3 = new Event();
                  // Each Event reads its own fields from the same protocol. If that read throws,
                  // this Read stops partway, and fields assigned before that point stay assigned.
                  _elem3.Read(iprot);
                  AllEvents.Add(_elem3);
                }
                // Every ReadListBegin is closed by ReadListEnd before ReadFieldEnd, which keeps
                // the begin and end calls nested.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // Field 3 follows the same pattern as field 2 but fills UpdatedEvents.
                UpdatedEvents = new List<Event>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  Event _elem6;
                  _elem6 = new Event();
                  _elem6.Read(iprot);
                  UpdatedEvents.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                ReplacedEvents = new Dictionary<int, Event>();
                // The map header carries the entry count. Each entry is an I32 key followed by an
                // Event value, read in that order.
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  int _key9;
                  Event _val10;
                  _key9 = iprot.ReadI32();
                  _val10 = new Event();
                  _val10.Read(iprot);
                  // The indexer overwrites on duplicate keys instead of throwing. A stream that
                  // sends key 7 twice stores one entry, holding the second Event.
                  ReplacedEvents[_key9] = _val10;
                }
                // ReadMapEnd closes the map in the same nested order.
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // Removed events arrive as bare I32 values, not structs, so no Event objects are
                // built here.
                RemovedEvents = new List<int>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  int _elem13;
                  _elem13 = iprot.ReadI32();
                  RemovedEvents.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // LockedEventType elements are structs that read themselves from the same
                // protocol.
                LockedEventTypes = new List<LockedEventType>();
                TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  LockedEventType _elem16;
                  _elem16 = new LockedEventType();
                  _elem16.Read(iprot);
                  LockedEventTypes.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // Fields 7 to 12 each allocate a new nested struct per occurrence and let it read
              // its own content.
              CarIntroFinalStats = new CarIntroStats();
              CarIntroFinalStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              LeagueLeaderboardStats = new LeagueLeaderboardStats();
              LeagueLeaderboardStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              ShortTermLeaderboardFinalStats = new ShortTermLeaderboardStats();
              ShortTermLeaderboardFinalStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              // Zero and negative values are stored as read, with no range check.
              EarnedClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FinalClanRaceStats = new ClanRaceStats();
              FinalClanRaceStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              FinalClanMemberStats = new ClanMemberStats();
              FinalClanMemberStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              // Bool fields 13 and 14 are accepted only with the Bool wire type.
              TeamTournamentStateChanged = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Bool) {
              TeamTournamentInIntermediateState = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, including nested structs and collections, so a stream
            // with extra fields still parses.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd closes each field before the next header is read, including fields that
        // were skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChallengeEventSyncDetails");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field. Name, type and ID are reassigned before
      // each WriteFieldBegin, so nothing carries over from the previous field.
      TField field = new TField();
      // Value fields need only the flag. The reference fields below also need a non-null value
      // before they are written.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (AllEvents != null && __isset.allEvents) {
        field.Name = "allEvents";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header records Struct elements and the count taken now. The list must stay
          // unchanged during the loop, since List enumeration throws if it is modified.
          oprot.WriteListBegin(new TList(TType.Struct, AllEvents.Count));
          foreach (Event _iter17 in AllEvents)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UpdatedEvents != null && __isset.updatedEvents) {
        field.Name = "updatedEvents";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UpdatedEvents.Count));
          foreach (Event _iter18 in UpdatedEvents)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ReplacedEvents != null && __isset.replacedEvents) {
        field.Name = "replacedEvents";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ReplacedEvents.Count));
          // Keys come in the dictionary's enumeration order, which is not sorted. Each value is
          // looked up and written right after its key, so the pairs stay together.
          foreach (int _iter19 in ReplacedEvents.Keys)
          {
            oprot.WriteI32(_iter19);
            ReplacedEvents[_iter19].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RemovedEvents != null && __isset.removedEvents) {
        field.Name = "removedEvents";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // Removed IDs are written as I32 elements, matching how Read collects them into
          // RemovedEvents.
          oprot.WriteListBegin(new TList(TType.I32, RemovedEvents.Count));
          foreach (int _iter20 in RemovedEvents)
          {
            oprot.WriteI32(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LockedEventTypes != null && __isset.lockedEventTypes) {
        field.Name = "lockedEventTypes";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LockedEventTypes.Count));
          foreach (LockedEventType _iter21 in LockedEventTypes)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Fields 7, 8, 9, 11 and 12 are nested structs, and each is skipped if null even when
      // flagged.
      if (CarIntroFinalStats != null && __isset.carIntroFinalStats) {
        field.Name = "carIntroFinalStats";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        CarIntroFinalStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LeagueLeaderboardStats != null && __isset.leagueLeaderboardStats) {
        field.Name = "leagueLeaderboardStats";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        LeagueLeaderboardStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ShortTermLeaderboardFinalStats != null && __isset.shortTermLeaderboardFinalStats) {
        field.Name = "shortTermLeaderboardFinalStats";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ShortTermLeaderboardFinalStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Like Version, EarnedClanPoints is written whenever it is flagged, including when it is 0
      // or negative.
      if (__isset.earnedClanPoints) {
        field.Name = "earnedClanPoints";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EarnedClanPoints);
        oprot.WriteFieldEnd();
      }
      if (FinalClanRaceStats != null && __isset.finalClanRaceStats) {
        field.Name = "finalClanRaceStats";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        FinalClanRaceStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FinalClanMemberStats != null && __isset.finalClanMemberStats) {
        field.Name = "finalClanMemberStats";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        FinalClanMemberStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A flagged false is written as false. Leaving the flag down omits the field, and Read then
      // leaves it at its previous value.
      if (__isset.teamTournamentStateChanged) {
        field.Name = "teamTournamentStateChanged";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TeamTournamentStateChanged);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamTournamentInIntermediateState) {
        field.Name = "teamTournamentInIntermediateState";
        field.Type = TType.Bool;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TeamTournamentInIntermediateState);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct and is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ChallengeEventSyncDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field needs matching flags and, when set, equal values. List and map fields go
      // through TCollections.Equals, so distinct collections with the same content can match,
      // while the stats structs use their own Equals.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.allEvents == other.__isset.allEvents) && ((!__isset.allEvents) || (TCollections.Equals(AllEvents, other.AllEvents))))
        && ((__isset.updatedEvents == other.__isset.updatedEvents) && ((!__isset.updatedEvents) || (TCollections.Equals(UpdatedEvents, other.UpdatedEvents))))
        && ((__isset.replacedEvents == other.__isset.replacedEvents) && ((!__isset.replacedEvents) || (TCollections.Equals(ReplacedEvents, other.ReplacedEvents))))
        && ((__isset.removedEvents == other.__isset.removedEvents) && ((!__isset.removedEvents) || (TCollections.Equals(RemovedEvents, other.RemovedEvents))))
        && ((__isset.lockedEventTypes == other.__isset.lockedEventTypes) && ((!__isset.lockedEventTypes) || (TCollections.Equals(LockedEventTypes, other.LockedEventTypes))))
        && ((__isset.carIntroFinalStats == other.__isset.carIntroFinalStats) && ((!__isset.carIntroFinalStats) || (System.Object.Equals(CarIntroFinalStats, other.CarIntroFinalStats))))
        && ((__isset.leagueLeaderboardStats == other.__isset.leagueLeaderboardStats) && ((!__isset.leagueLeaderboardStats) || (System.Object.Equals(LeagueLeaderboardStats, other.LeagueLeaderboardStats))))
        && ((__isset.shortTermLeaderboardFinalStats == other.__isset.shortTermLeaderboardFinalStats) && ((!__isset.shortTermLeaderboardFinalStats) || (System.Object.Equals(ShortTermLeaderboardFinalStats, other.ShortTermLeaderboardFinalStats))))
        && ((__isset.earnedClanPoints == other.__isset.earnedClanPoints) && ((!__isset.earnedClanPoints) || (System.Object.Equals(EarnedClanPoints, other.EarnedClanPoints))))
        && ((__isset.finalClanRaceStats == other.__isset.finalClanRaceStats) && ((!__isset.finalClanRaceStats) || (System.Object.Equals(FinalClanRaceStats, other.FinalClanRaceStats))))
        && ((__isset.finalClanMemberStats == other.__isset.finalClanMemberStats) && ((!__isset.finalClanMemberStats) || (System.Object.Equals(FinalClanMemberStats, other.FinalClanMemberStats))))
        && ((__isset.teamTournamentStateChanged == other.__isset.teamTournamentStateChanged) && ((!__isset.teamTournamentStateChanged) || (System.Object.Equals(TeamTournamentStateChanged, other.TeamTournamentStateChanged))))
        && ((__isset.teamTournamentInIntermediateState == other.__isset.teamTournamentInIntermediateState) && ((!__isset.teamTournamentInIntermediateState) || (System.Object.Equals(TeamTournamentInIntermediateState, other.TeamTournamentInIntermediateState))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields are mixed in ID order, so an earlier field's contribution is multiplied by 397
        // once per later field, and the unchecked block lets the product wrap.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.allEvents ? 0 : TCollections.GetHashCode(AllEvents));
        hashcode = (hashcode * 397) ^ (!__isset.updatedEvents ? 0 : TCollections.GetHashCode(UpdatedEvents));
        // Map and list hashes come from TCollections.GetHashCode, matching the content comparison
        // in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.replacedEvents ? 0 : TCollections.GetHashCode(ReplacedEvents));
        hashcode = (hashcode * 397) ^ (!__isset.removedEvents ? 0 : TCollections.GetHashCode(RemovedEvents));
        hashcode = (hashcode * 397) ^ (!__isset.lockedEventTypes ? 0 : TCollections.GetHashCode(LockedEventTypes));
        hashcode = (hashcode * 397) ^ (!__isset.carIntroFinalStats ? 0 : CarIntroFinalStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueLeaderboardStats ? 0 : LeagueLeaderboardStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shortTermLeaderboardFinalStats ? 0 : ShortTermLeaderboardFinalStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.earnedClanPoints ? 0 : EarnedClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalClanRaceStats ? 0 : FinalClanRaceStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalClanMemberStats ? 0 : FinalClanMemberStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamTournamentStateChanged ? 0 : TeamTournamentStateChanged.GetHashCode());
        // Example with only TeamTournamentInIntermediateState = true set: every earlier step
        // yields 0, and the last gives 0*397 ^ 1 = 1. Set to false, it contributes 0, the same as
        // unset.
        hashcode = (hashcode * 397) ^ (!__isset.teamTournamentInIntermediateState ? 0 : TeamTournamentInIntermediateState.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ChallengeEventSyncDetails(");
      // __first puts the comma separator only between printed fields, so an object with nothing
      // set prints ChallengeEventSyncDetails().
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (AllEvents != null && __isset.allEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AllEvents: ");
        // Collections are passed to TStringBuilder.Append whole, so their text form depends on
        // that method, not on this class.
        __sb.Append(AllEvents);
      }
      if (UpdatedEvents != null && __isset.updatedEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpdatedEvents: ");
        __sb.Append(UpdatedEvents);
      }
      if (ReplacedEvents != null && __isset.replacedEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReplacedEvents: ");
        __sb.Append(ReplacedEvents);
      }
      if (RemovedEvents != null && __isset.removedEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemovedEvents: ");
        __sb.Append(RemovedEvents);
      }
      if (LockedEventTypes != null && __isset.lockedEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LockedEventTypes: ");
        __sb.Append(LockedEventTypes);
      }
      if (CarIntroFinalStats != null && __isset.carIntroFinalStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarIntroFinalStats: ");
        __sb.Append(CarIntroFinalStats== null ? "<null>" : CarIntroFinalStats.ToString());
      }
      if (LeagueLeaderboardStats != null && __isset.leagueLeaderboardStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueLeaderboardStats: ");
        __sb.Append(LeagueLeaderboardStats== null ? "<null>" : LeagueLeaderboardStats.ToString());
      }
      if (ShortTermLeaderboardFinalStats != null && __isset.shortTermLeaderboardFinalStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShortTermLeaderboardFinalStats: ");
        __sb.Append(ShortTermLeaderboardFinalStats== null ? "<null>" : ShortTermLeaderboardFinalStats.ToString());
      }
      if (__isset.earnedClanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EarnedClanPoints: ");
        __sb.Append(EarnedClanPoints);
      }
      if (FinalClanRaceStats != null && __isset.finalClanRaceStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalClanRaceStats: ");
        __sb.Append(FinalClanRaceStats== null ? "<null>" : FinalClanRaceStats.ToString());
      }
      if (FinalClanMemberStats != null && __isset.finalClanMemberStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalClanMemberStats: ");
        __sb.Append(FinalClanMemberStats== null ? "<null>" : FinalClanMemberStats.ToString());
      }
      if (__isset.teamTournamentStateChanged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamTournamentStateChanged: ");
        // Booleans are appended whether true or false, as long as their flag is set.
        __sb.Append(TeamTournamentStateChanged);
      }
      if (__isset.teamTournamentInIntermediateState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamTournamentInIntermediateState: ");
        __sb.Append(TeamTournamentInIntermediateState);
      }
      // The closing parenthesis is added even when no field was printed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
