/*
 * Describes one event with 31 optional fields, from scalar counters and enums to nested structs,
 * lists and two-level maps, and moves it across a Thrift protocol. Each property setter raises its
 * own flag in __isset. That flag decides whether Write emits the field, whether Equals and
 * GetHashCode weigh it and whether ToString prints it. Reference-typed fields must also be
 * non-null to be written or printed. Read walks fields until the Stop marker, dispatches on ID,
 * checks the wire type before parsing and skips anything it does not recognise. Maps are written
 * key then value, and nested maps carry their own headers.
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
  public partial class Event : TBase
  {
    /// <summary>
    /// Value-typed fields such as this start at 0 and stay there until set. Only __isset.id tells
    /// an explicit 0 from an absent one, and Write consults the flag, not the value.
    /// </summary>
    private int _id;
    /// <summary>
    /// Enum-typed fields travel as I32 and are cast back without range checks, so values the enum
    /// does not name round-trip unchanged.
    /// </summary>
    private EventType _type;
    private Variant _localizedName;
    private EventState _state;
    /// <summary>
    /// RaceCount, Race, RaceWinsCount, Loss and LossCount are independent ints with their own IDs,
    /// 5 to 9. Nothing in this class relates one to another, so any combination, including Race
    /// above RaceCount, is stored and sent as given.
    /// </summary>
    private int _raceCount;
    private int _race;
    private int _raceWinsCount;
    private int _loss;
    private int _lossCount;
    /// <summary>
    /// A bool defaults to false, so without __isset.useOpponentCar an explicit false and an absent
    /// field look the same through the getter.
    /// </summary>
    private bool _useOpponentCar;
    private Distance _distance;
    private Surface _surface;
    /// <summary>
    /// Holds RaceTrack enum values written as a list of I32 rather than of structs, so the list
    /// header's element type is I32.
    /// </summary>
    private List<RaceTrack> _raceTracks;
    /// <summary>
    /// RaceCost and RaceCosts are separate fields (IDs 14 and 15) with separate flags, so either,
    /// both or neither may be present.
    /// </summary>
    private int _raceCost;
    private List<int> _raceCosts;
    /// <summary>
    /// Struct-typed fields are references. Read gives them fresh instances and Write delegates to
    /// their own Write, so their content rules live in those types.
    /// </summary>
    private Price _participationCost;
    private EventRestrictions _restrictions;
    private List<RestrictionError> _restrictionErrors;
    private CarIntroEventInfo _carIntroInfo;
    private List<int> _eventStagesNumbers;
    private List<PlacePrize> _placePrizes;
    private List<Prize> _racePrizes;
    /// <summary>
    /// ConsumableAward is a single-level map. The next two fields are keyed by an int whose values
    /// are themselves maps, which puts two levels of map headers on the wire.
    /// </summary>
    private Dictionary<Consumable, int> _consumableAward;
    private Dictionary<int, Dictionary<Consumable, int>> _raceConsumableAwards;
    private Dictionary<int, Dictionary<Coupon, int>> _couponAwards;
    /// <summary>
    /// These two maps have int keys and struct values. Each value serialises itself between its key
    /// and the next key.
    /// </summary>
    private Dictionary<int, UpgradeBlueprint> _raceUpgradeBlueprintAwards;
    private Dictionary<int, WildCard> _raceWildcardAwards;
    private LeaderboardEventGroup _leaderboardEventGroup;
    /// <summary>
    /// The two timestamps are plain signed 32-bit ints, and no unit or epoch is applied to them
    /// here.
    /// </summary>
    private int _resyncEventTimestamp;
    private int _raceCooldownExpireTimestsamp;
    /// <summary>
    /// This is the highest field, ID 31. Any later ID in the stream falls to Read's default branch
    /// and is skipped.
    /// </summary>
    private TeamEventInfo _teamEventInfo;

    public Event() {
    }

    /// <summary>
    /// Getters return the backing field whether or not it was set, so reading Id on a fresh Event
    /// gives 0. Check __isset.id to know whether that 0 came from the wire.
    /// </summary>
    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public EventType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public Variant LocalizedName {
      get { return _localizedName; }
      set { __isset.localizedName = true; this._localizedName = value; }
    }

    public EventState State {
      get { return _state; }
      set { __isset.state = true; this._state = value; }
    }

    public int RaceCount {
      get { return _raceCount; }
      set { __isset.raceCount = true; this._raceCount = value; }
    }

    public int Race {
      get { return _race; }
      set { __isset.race = true; this._race = value; }
    }

    public int RaceWinsCount {
      get { return _raceWinsCount; }
      set { __isset.raceWinsCount = true; this._raceWinsCount = value; }
    }

    public int Loss {
      get { return _loss; }
      set { __isset.loss = true; this._loss = value; }
    }

    public int LossCount {
      get { return _lossCount; }
      set { __isset.lossCount = true; this._lossCount = value; }
    }

    public bool UseOpponentCar {
      get { return _useOpponentCar; }
      set { __isset.useOpponentCar = true; this._useOpponentCar = value; }
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public Surface Surface {
      get { return _surface; }
      set { __isset.surface = true; this._surface = value; }
    }

    public List<RaceTrack> RaceTracks {
      get { return _raceTracks; }
      set { __isset.raceTracks = true; this._raceTracks = value; }
    }

    public int RaceCost {
      get { return _raceCost; }
      set { __isset.raceCost = true; this._raceCost = value; }
    }

    public List<int> RaceCosts {
      get { return _raceCosts; }
      set { __isset.raceCosts = true; this._raceCosts = value; }
    }

    public Price ParticipationCost {
      get { return _participationCost; }
      set { __isset.participationCost = true; this._participationCost = value; }
    }

    public EventRestrictions Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public List<RestrictionError> RestrictionErrors {
      get { return _restrictionErrors; }
      set { __isset.restrictionErrors = true; this._restrictionErrors = value; }
    }

    public CarIntroEventInfo CarIntroInfo {
      get { return _carIntroInfo; }
      set { __isset.carIntroInfo = true; this._carIntroInfo = value; }
    }

    public List<int> EventStagesNumbers {
      get { return _eventStagesNumbers; }
      set { __isset.eventStagesNumbers = true; this._eventStagesNumbers = value; }
    }

    public List<PlacePrize> PlacePrizes {
      get { return _placePrizes; }
      set { __isset.placePrizes = true; this._placePrizes = value; }
    }

    public List<Prize> RacePrizes {
      get { return _racePrizes; }
      set { __isset.racePrizes = true; this._racePrizes = value; }
    }

    public Dictionary<Consumable, int> ConsumableAward {
      get { return _consumableAward; }
      set { __isset.consumableAward = true; this._consumableAward = value; }
    }

    public Dictionary<int, Dictionary<Consumable, int>> RaceConsumableAwards {
      get { return _raceConsumableAwards; }
      set { __isset.raceConsumableAwards = true; this._raceConsumableAwards = value; }
    }

    public Dictionary<int, Dictionary<Coupon, int>> CouponAwards {
      get { return _couponAwards; }
      set { __isset.couponAwards = true; this._couponAwards = value; }
    }

    public Dictionary<int, UpgradeBlueprint> RaceUpgradeBlueprintAwards {
      get { return _raceUpgradeBlueprintAwards; }
      set { __isset.raceUpgradeBlueprintAwards = true; this._raceUpgradeBlueprintAwards = value; }
    }

    public Dictionary<int, WildCard> RaceWildcardAwards {
      get { return _raceWildcardAwards; }
      set { __isset.raceWildcardAwards = true; this._raceWildcardAwards = value; }
    }

    public LeaderboardEventGroup LeaderboardEventGroup {
      get { return _leaderboardEventGroup; }
      set { __isset.leaderboardEventGroup = true; this._leaderboardEventGroup = value; }
    }

    public int ResyncEventTimestamp {
      get { return _resyncEventTimestamp; }
      set { __isset.resyncEventTimestamp = true; this._resyncEventTimestamp = value; }
    }

    /// <summary>
    /// Write puts this same spelling into field.Name, but Read matches only on ID 30 and the I32
    /// type, never on the name.
    /// </summary>
    public int RaceCooldownExpireTimestsamp {
      get { return _raceCooldownExpireTimestsamp; }
      set { __isset.raceCooldownExpireTimestsamp = true; this._raceCooldownExpireTimestsamp = value; }
    }

    public TeamEventInfo TeamEventInfo {
      get { return _teamEventInfo; }
      set { __isset.teamEventInfo = true; this._teamEventInfo = value; }
    }


    /// <summary>
    /// All 31 flags start false, so a freshly constructed Event writes only the Stop marker and
    /// prints as "Event()".
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool localizedName;
      public bool state;
      public bool raceCount;
      public bool race;
      public bool raceWinsCount;
      public bool loss;
      public bool lossCount;
      public bool useOpponentCar;
      public bool distance;
      public bool surface;
      public bool raceTracks;
      public bool raceCost;
      public bool raceCosts;
      public bool participationCost;
      public bool restrictions;
      public bool restrictionErrors;
      public bool carIntroInfo;
      public bool eventStagesNumbers;
      public bool placePrizes;
      public bool racePrizes;
      public bool consumableAward;
      public bool raceConsumableAwards;
      public bool couponAwards;
      public bool raceUpgradeBlueprintAwards;
      public bool raceWildcardAwards;
      public bool leaderboardEventGroup;
      public bool resyncEventTimestamp;
      public bool raceCooldownExpireTimestsamp;
      public bool teamEventInfo;
    }

    /// <summary>
    /// Read only adds: it sets the fields it finds and never clears flags. Reusing an Event for a
    /// second message keeps any field that message omits.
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
        // Dispatch is by field ID. IDs outside 1 to 31 and any type mismatch fall to
        // TProtocolUtil.Skip, which consumes the whole value, nested containers included, so the
        // stream stays aligned.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The enum cast accepts any int, so an EventType value this build does not name is
              // kept and written back unchanged.
              Type = (EventType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh Variant is created for each occurrence and filled by its own Read, so a
              // repeated field 3 replaces the earlier one.
              LocalizedName = new Variant();
              LocalizedName.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              State = (EventState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              RaceCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Race = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              RaceWinsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Loss = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              LossCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            // UseOpponentCar is the only bool field. It must arrive as TType.Bool or it is skipped
            // and stays unflagged.
            if (field.Type == TType.Bool) {
              UseOpponentCar = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              // Distance and Surface are cast from I32 just like Type and State, and unknown
              // numbers are kept as they are.
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Surface = (Surface)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                // RaceTracks is reallocated before its header is read, so an element count of 0
                // still flags the field with an empty list, and a repeated field 13 replaces the
                // earlier list.
                RaceTracks = new List<RaceTrack>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  RaceTrack _elem3;
                  // Elements are bare I32 values cast to RaceTrack and appended in wire order, so
                  // the list keeps the sender's order and any duplicates.
                  _elem3 = (RaceTrack)iprot.ReadI32();
                  RaceTracks.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              RaceCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                RaceCosts = new List<int>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6;
                  // RaceCosts keeps the sender's order and any repeated values, since elements are
                  // appended one at a time with no checks.
                  _elem6 = iprot.ReadI32();
                  RaceCosts.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              ParticipationCost = new Price();
              // Price.Read consumes the nested struct from the same protocol. It must read exactly
              // its own fields and Stop marker for this loop to resume at the next outer field.
              ParticipationCost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              Restrictions = new EventRestrictions();
              Restrictions.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                // Each RestrictionError is read fully by its own Read before the next element
                // begins, so a malformed element throws from inside that call.
                RestrictionErrors = new List<RestrictionError>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  RestrictionError _elem9;
                  _elem9 = new RestrictionError();
                  _elem9.Read(iprot);
                  RestrictionErrors.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              CarIntroInfo = new CarIntroEventInfo();
              CarIntroInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.List) {
              {
                EventStagesNumbers = new List<int>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  int _elem12;
                  // Stage numbers are plain ints appended in wire order, and no sorting or
                  // duplicate removal happens here.
                  _elem12 = iprot.ReadI32();
                  EventStagesNumbers.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.List) {
              {
                PlacePrizes = new List<PlacePrize>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  PlacePrize _elem15;
                  // Each PlacePrize gets its own instance, so list entries never share an object
                  // even when their contents match.
                  _elem15 = new PlacePrize();
                  _elem15.Read(iprot);
                  PlacePrizes.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                RacePrizes = new List<Prize>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  Prize _elem18;
                  _elem18 = new Prize();
                  _elem18.Read(iprot);
                  RacePrizes.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Map) {
              {
                // Map entries arrive as key then value. Because the indexer assigns rather than
                // adds, a key repeated within one map keeps the last value instead of throwing as
                // Dictionary.Add would.
                ConsumableAward = new Dictionary<Consumable, int>();
                TMap _map19 = iprot.ReadMapBegin();
                for( int _i20 = 0; _i20 < _map19.Count; ++_i20)
                {
                  Consumable _key21;
                  int _val22;
                  _key21 = (Consumable)iprot.ReadI32();
                  _val22 = iprot.ReadI32();
                  ConsumableAward[_key21] = _val22;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Map) {
              {
                // This is a two-level map. For each outer int key, a fresh inner Dictionary is
                // built from its own map header, so inner maps never share instances and each may
                // be empty.
                RaceConsumableAwards = new Dictionary<int, Dictionary<Consumable, int>>();
                TMap _map23 = iprot.ReadMapBegin();
                for( int _i24 = 0; _i24 < _map23.Count; ++_i24)
                {
                  int _key25;
                  Dictionary<Consumable, int> _val26;
                  _key25 = iprot.ReadI32();
                  {
                    _val26 = new Dictionary<Consumable, int>();
                    // The inner header's count bounds only the inner loop. After the inner
                    // ReadMapEnd, the outer loop moves on to the next outer key.
                    TMap _map27 = iprot.ReadMapBegin();
                    for( int _i28 = 0; _i28 < _map27.Count; ++_i28)
                    {
                      Consumable _key29;
                      int _val30;
                      _key29 = (Consumable)iprot.ReadI32();
                      _val30 = iprot.ReadI32();
                      _val26[_key29] = _val30;
                    }
                    iprot.ReadMapEnd();
                  }
                  // An outer key seen twice keeps the inner map read last, and the earlier inner
                  // map is dropped whole, not merged.
                  RaceConsumableAwards[_key25] = _val26;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Map) {
              {
                // CouponAwards has the same two-level shape as RaceConsumableAwards, with Coupon
                // keys in the inner maps.
                CouponAwards = new Dictionary<int, Dictionary<Coupon, int>>();
                TMap _map31 = iprot.ReadMapBegin();
                for( int _i32 = 0; _i32 < _map31.Count; ++_i32)
                {
                  int _key33;
                  Dictionary<Coupon, int> _val34;
                  _key33 = iprot.ReadI32();
                  {
                    _val34 = new Dictionary<Coupon, int>();
                    TMap _map35 = iprot.ReadMapBegin();
                    for( int _i36 = 0; _i36 < _map35.Count; ++_i36)
                    {
                      Coupon _key37;
                      int _val38;
                      _key37 = (Coupon)iprot.ReadI32();
                      _val38 = iprot.ReadI32();
                      _val34[_key37] = _val38;
                    }
                    iprot.ReadMapEnd();
                  }
                  CouponAwards[_key33] = _val34;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Map) {
              {
                // Values are UpgradeBlueprint structs created one per entry, and a repeated key
                // keeps the struct read last.
                RaceUpgradeBlueprintAwards = new Dictionary<int, UpgradeBlueprint>();
                TMap _map39 = iprot.ReadMapBegin();
                for( int _i40 = 0; _i40 < _map39.Count; ++_i40)
                {
                  int _key41;
                  UpgradeBlueprint _val42;
                  _key41 = iprot.ReadI32();
                  _val42 = new UpgradeBlueprint();
                  _val42.Read(iprot);
                  RaceUpgradeBlueprintAwards[_key41] = _val42;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Map) {
              {
                RaceWildcardAwards = new Dictionary<int, WildCard>();
                TMap _map43 = iprot.ReadMapBegin();
                for( int _i44 = 0; _i44 < _map43.Count; ++_i44)
                {
                  int _key45;
                  WildCard _val46;
                  _key45 = iprot.ReadI32();
                  _val46 = new WildCard();
                  _val46.Read(iprot);
                  RaceWildcardAwards[_key45] = _val46;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Struct) {
              LeaderboardEventGroup = new LeaderboardEventGroup();
              LeaderboardEventGroup.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              // The timestamp is read as a signed 32-bit int, and no conversion to a date happens
              // here.
              ResyncEventTimestamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.I32) {
              RaceCooldownExpireTimestsamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.Struct) {
              TeamEventInfo = new TeamEventInfo();
              TeamEventInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field, keeping the protocol's field
        // framing balanced before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Write walks the fields in ID order 1 to 31. Every block shares one TField and overwrites its
    /// Name, Type and ID before WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Event");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Enums are written as their int value, which is exactly what Read casts back.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // A struct-valued field needs both the flag and a non-null reference. A flagged null is
      // omitted here even though Equals still counts it as set.
      if (LocalizedName != null && __isset.localizedName) {
        field.Name = "localizedName";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        LocalizedName.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)State);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceCount) {
        field.Name = "raceCount";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.race) {
        field.Name = "race";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Race);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceWinsCount) {
        field.Name = "raceWinsCount";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceWinsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.loss) {
        field.Name = "loss";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Loss);
        oprot.WriteFieldEnd();
      }
      if (__isset.lossCount) {
        field.Name = "lossCount";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LossCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.useOpponentCar) {
        field.Name = "useOpponentCar";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        // The bool is written whenever it is flagged, so an explicit false is sent. An unflagged
        // field is absent, and Read on the other side leaves that value alone.
        oprot.WriteBool(UseOpponentCar);
        oprot.WriteFieldEnd();
      }
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.surface) {
        field.Name = "surface";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Surface);
        oprot.WriteFieldEnd();
      }
      if (RaceTracks != null && __isset.raceTracks) {
        field.Name = "raceTracks";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          // The list header records element type I32 and the count taken now, so RaceTracks must
          // not change before WriteListEnd.
          oprot.WriteListBegin(new TList(TType.I32, RaceTracks.Count));
          foreach (RaceTrack _iter47 in RaceTracks)
          {
            oprot.WriteI32((int)_iter47);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.raceCost) {
        field.Name = "raceCost";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceCost);
        oprot.WriteFieldEnd();
      }
      if (RaceCosts != null && __isset.raceCosts) {
        field.Name = "raceCosts";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, RaceCosts.Count));
          foreach (int _iter48 in RaceCosts)
          {
            oprot.WriteI32(_iter48);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ParticipationCost and the other struct fields delegate to the nested type's Write, which
      // emits its own field list and Stop marker inside this field.
      if (ParticipationCost != null && __isset.participationCost) {
        field.Name = "participationCost";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        ParticipationCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RestrictionErrors != null && __isset.restrictionErrors) {
        field.Name = "restrictionErrors";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // Element type Struct tells the reader to parse each entry with RestrictionError.Read.
          // Every element must be non-null, since Write is called on each one.
          oprot.WriteListBegin(new TList(TType.Struct, RestrictionErrors.Count));
          foreach (RestrictionError _iter49 in RestrictionErrors)
          {
            _iter49.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarIntroInfo != null && __isset.carIntroInfo) {
        field.Name = "carIntroInfo";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        CarIntroInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EventStagesNumbers != null && __isset.eventStagesNumbers) {
        field.Name = "eventStagesNumbers";
        field.Type = TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, EventStagesNumbers.Count));
          foreach (int _iter50 in EventStagesNumbers)
          {
            oprot.WriteI32(_iter50);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        field.Name = "placePrizes";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlacePrizes.Count));
          foreach (PlacePrize _iter51 in PlacePrizes)
          {
            _iter51.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RacePrizes != null && __isset.racePrizes) {
        field.Name = "racePrizes";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RacePrizes.Count));
          foreach (Prize _iter52 in RacePrizes)
          {
            _iter52.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConsumableAward != null && __isset.consumableAward) {
        field.Name = "consumableAward";
        field.Type = TType.Map;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and I32 values. Keys come from the dictionary's Keys
          // and each value is looked up by its key, so entries appear in whatever order Keys
          // enumerates, not sorted.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, ConsumableAward.Count));
          foreach (Consumable _iter53 in ConsumableAward.Keys)
          {
            oprot.WriteI32((int)_iter53);
            oprot.WriteI32(ConsumableAward[_iter53]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RaceConsumableAwards != null && __isset.raceConsumableAwards) {
        field.Name = "raceConsumableAwards";
        field.Type = TType.Map;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares I32 keys with Map values. Each outer key is followed at once
          // by a complete inner map with its own header and end marker, matching the nested loop
          // in Read.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, RaceConsumableAwards.Count));
          foreach (int _iter54 in RaceConsumableAwards.Keys)
          {
            oprot.WriteI32(_iter54);
            {
              // Every inner dictionary must be non-null, since its Count and Keys are read
              // directly.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, RaceConsumableAwards[_iter54].Count));
              foreach (Consumable _iter55 in RaceConsumableAwards[_iter54].Keys)
              {
                oprot.WriteI32((int)_iter55);
                oprot.WriteI32(RaceConsumableAwards[_iter54][_iter55]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CouponAwards != null && __isset.couponAwards) {
        field.Name = "couponAwards";
        field.Type = TType.Map;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, CouponAwards.Count));
          foreach (int _iter56 in CouponAwards.Keys)
          {
            oprot.WriteI32(_iter56);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, CouponAwards[_iter56].Count));
              foreach (Coupon _iter57 in CouponAwards[_iter56].Keys)
              {
                oprot.WriteI32((int)_iter57);
                oprot.WriteI32(CouponAwards[_iter56][_iter57]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RaceUpgradeBlueprintAwards != null && __isset.raceUpgradeBlueprintAwards) {
        field.Name = "raceUpgradeBlueprintAwards";
        field.Type = TType.Map;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          // Values are structs, so each entry is the int key followed by the struct's own Write
          // output. No value in this map may be null, since Write is called on each.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, RaceUpgradeBlueprintAwards.Count));
          foreach (int _iter58 in RaceUpgradeBlueprintAwards.Keys)
          {
            oprot.WriteI32(_iter58);
            RaceUpgradeBlueprintAwards[_iter58].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RaceWildcardAwards != null && __isset.raceWildcardAwards) {
        field.Name = "raceWildcardAwards";
        field.Type = TType.Map;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, RaceWildcardAwards.Count));
          foreach (int _iter59 in RaceWildcardAwards.Keys)
          {
            oprot.WriteI32(_iter59);
            RaceWildcardAwards[_iter59].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LeaderboardEventGroup != null && __isset.leaderboardEventGroup) {
        field.Name = "leaderboardEventGroup";
        field.Type = TType.Struct;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        LeaderboardEventGroup.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Timestamps are sent as signed 32-bit ints exactly as stored, with no conversion.
      if (__isset.resyncEventTimestamp) {
        field.Name = "resyncEventTimestamp";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResyncEventTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceCooldownExpireTimestsamp) {
        field.Name = "raceCooldownExpireTimestsamp";
        field.Type = TType.I32;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceCooldownExpireTimestsamp);
        oprot.WriteFieldEnd();
      }
      if (TeamEventInfo != null && __isset.teamEventInfo) {
        field.Name = "teamEventInfo";
        field.Type = TType.Struct;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        TeamEventInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This Stop marker closes the struct for Read's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Event;
      // A null or non-Event argument returns false before any field is compared, and the same
      // instance returns true at once.
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field counts only if both sides agree on its flag. When it is set, scalars and structs
      // compare through Object.Equals, while lists and maps compare through TCollections.Equals,
      // which looks at contents rather than references.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.localizedName == other.__isset.localizedName) && ((!__isset.localizedName) || (System.Object.Equals(LocalizedName, other.LocalizedName))))
        && ((__isset.state == other.__isset.state) && ((!__isset.state) || (System.Object.Equals(State, other.State))))
        && ((__isset.raceCount == other.__isset.raceCount) && ((!__isset.raceCount) || (System.Object.Equals(RaceCount, other.RaceCount))))
        && ((__isset.race == other.__isset.race) && ((!__isset.race) || (System.Object.Equals(Race, other.Race))))
        && ((__isset.raceWinsCount == other.__isset.raceWinsCount) && ((!__isset.raceWinsCount) || (System.Object.Equals(RaceWinsCount, other.RaceWinsCount))))
        && ((__isset.loss == other.__isset.loss) && ((!__isset.loss) || (System.Object.Equals(Loss, other.Loss))))
        && ((__isset.lossCount == other.__isset.lossCount) && ((!__isset.lossCount) || (System.Object.Equals(LossCount, other.LossCount))))
        && ((__isset.useOpponentCar == other.__isset.useOpponentCar) && ((!__isset.useOpponentCar) || (System.Object.Equals(UseOpponentCar, other.UseOpponentCar))))
        && ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.surface == other.__isset.surface) && ((!__isset.surface) || (System.Object.Equals(Surface, other.Surface))))
        && ((__isset.raceTracks == other.__isset.raceTracks) && ((!__isset.raceTracks) || (TCollections.Equals(RaceTracks, other.RaceTracks))))
        && ((__isset.raceCost == other.__isset.raceCost) && ((!__isset.raceCost) || (System.Object.Equals(RaceCost, other.RaceCost))))
        && ((__isset.raceCosts == other.__isset.raceCosts) && ((!__isset.raceCosts) || (TCollections.Equals(RaceCosts, other.RaceCosts))))
        && ((__isset.participationCost == other.__isset.participationCost) && ((!__isset.participationCost) || (System.Object.Equals(ParticipationCost, other.ParticipationCost))))
        && ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (System.Object.Equals(Restrictions, other.Restrictions))))
        && ((__isset.restrictionErrors == other.__isset.restrictionErrors) && ((!__isset.restrictionErrors) || (TCollections.Equals(RestrictionErrors, other.RestrictionErrors))))
        && ((__isset.carIntroInfo == other.__isset.carIntroInfo) && ((!__isset.carIntroInfo) || (System.Object.Equals(CarIntroInfo, other.CarIntroInfo))))
        && ((__isset.eventStagesNumbers == other.__isset.eventStagesNumbers) && ((!__isset.eventStagesNumbers) || (TCollections.Equals(EventStagesNumbers, other.EventStagesNumbers))))
        && ((__isset.placePrizes == other.__isset.placePrizes) && ((!__isset.placePrizes) || (TCollections.Equals(PlacePrizes, other.PlacePrizes))))
        && ((__isset.racePrizes == other.__isset.racePrizes) && ((!__isset.racePrizes) || (TCollections.Equals(RacePrizes, other.RacePrizes))))
        && ((__isset.consumableAward == other.__isset.consumableAward) && ((!__isset.consumableAward) || (TCollections.Equals(ConsumableAward, other.ConsumableAward))))
        && ((__isset.raceConsumableAwards == other.__isset.raceConsumableAwards) && ((!__isset.raceConsumableAwards) || (TCollections.Equals(RaceConsumableAwards, other.RaceConsumableAwards))))
        && ((__isset.couponAwards == other.__isset.couponAwards) && ((!__isset.couponAwards) || (TCollections.Equals(CouponAwards, other.CouponAwards))))
        && ((__isset.raceUpgradeBlueprintAwards == other.__isset.raceUpgradeBlueprintAwards) && ((!__isset.raceUpgradeBlueprintAwards) || (TCollections.Equals(RaceUpgradeBlueprintAwards, other.RaceUpgradeBlueprintAwards))))
        && ((__isset.raceWildcardAwards == other.__isset.raceWildcardAwards) && ((!__isset.raceWildcardAwards) || (TCollections.Equals(RaceWildcardAwards, other.RaceWildcardAwards))))
        && ((__isset.leaderboardEventGroup == other.__isset.leaderboardEventGroup) && ((!__isset.leaderboardEventGroup) || (System.Object.Equals(LeaderboardEventGroup, other.LeaderboardEventGroup))))
        && ((__isset.resyncEventTimestamp == other.__isset.resyncEventTimestamp) && ((!__isset.resyncEventTimestamp) || (System.Object.Equals(ResyncEventTimestamp, other.ResyncEventTimestamp))))
        && ((__isset.raceCooldownExpireTimestsamp == other.__isset.raceCooldownExpireTimestsamp) && ((!__isset.raceCooldownExpireTimestsamp) || (System.Object.Equals(RaceCooldownExpireTimestsamp, other.RaceCooldownExpireTimestsamp))))
        && ((__isset.teamEventInfo == other.__isset.teamEventInfo) && ((!__isset.teamEventInfo) || (System.Object.Equals(TeamEventInfo, other.TeamEventInfo))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each of the 31 rounds multiplies by 397 then XORs in the next field, and unset fields
        // add 0. Example with only Id = 7 set: 7, then 2779, 1103263 and 437995411, and round five
        // overflows and wraps under unchecked.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizedName ? 0 : LocalizedName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.state ? 0 : State.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCount ? 0 : RaceCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.race ? 0 : Race.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceWinsCount ? 0 : RaceWinsCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.loss ? 0 : Loss.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lossCount ? 0 : LossCount.GetHashCode());
        // A bool hashes to 1 for true and 0 for false, so a flagged false adds the same as an
        // unset field here, though Equals still tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.useOpponentCar ? 0 : UseOpponentCar.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.surface ? 0 : Surface.GetHashCode());
        // Collections hash through TCollections.GetHashCode, mirroring the TCollections.Equals
        // that Equals uses for them.
        hashcode = (hashcode * 397) ^ (!__isset.raceTracks ? 0 : TCollections.GetHashCode(RaceTracks));
        hashcode = (hashcode * 397) ^ (!__isset.raceCost ? 0 : RaceCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCosts ? 0 : TCollections.GetHashCode(RaceCosts));
        hashcode = (hashcode * 397) ^ (!__isset.participationCost ? 0 : ParticipationCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : Restrictions.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.restrictionErrors ? 0 : TCollections.GetHashCode(RestrictionErrors));
        hashcode = (hashcode * 397) ^ (!__isset.carIntroInfo ? 0 : CarIntroInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventStagesNumbers ? 0 : TCollections.GetHashCode(EventStagesNumbers));
        hashcode = (hashcode * 397) ^ (!__isset.placePrizes ? 0 : TCollections.GetHashCode(PlacePrizes));
        hashcode = (hashcode * 397) ^ (!__isset.racePrizes ? 0 : TCollections.GetHashCode(RacePrizes));
        hashcode = (hashcode * 397) ^ (!__isset.consumableAward ? 0 : TCollections.GetHashCode(ConsumableAward));
        hashcode = (hashcode * 397) ^ (!__isset.raceConsumableAwards ? 0 : TCollections.GetHashCode(RaceConsumableAwards));
        hashcode = (hashcode * 397) ^ (!__isset.couponAwards ? 0 : TCollections.GetHashCode(CouponAwards));
        hashcode = (hashcode * 397) ^ (!__isset.raceUpgradeBlueprintAwards ? 0 : TCollections.GetHashCode(RaceUpgradeBlueprintAwards));
        hashcode = (hashcode * 397) ^ (!__isset.raceWildcardAwards ? 0 : TCollections.GetHashCode(RaceWildcardAwards));
        hashcode = (hashcode * 397) ^ (!__isset.leaderboardEventGroup ? 0 : LeaderboardEventGroup.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.resyncEventTimestamp ? 0 : ResyncEventTimestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCooldownExpireTimestsamp ? 0 : RaceCooldownExpireTimestsamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamEventInfo ? 0 : TeamEventInfo.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Fields print in ID order with ", " between them. For example, only Id = 7 and Race = 2 set
      // prints "Event(Id: 7, Race: 2)".
      var __sb = new TStringBuilder("Event(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      // Reference fields print only when flagged and non-null, so a flagged null looks the same as
      // an unset field in this output.
      if (LocalizedName != null && __isset.localizedName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedName: ");
        __sb.Append(LocalizedName== null ? "<null>" : LocalizedName.ToString());
      }
      if (__isset.state) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("State: ");
        __sb.Append(State);
      }
      if (__isset.raceCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCount: ");
        __sb.Append(RaceCount);
      }
      if (__isset.race) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Race: ");
        __sb.Append(Race);
      }
      if (__isset.raceWinsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceWinsCount: ");
        __sb.Append(RaceWinsCount);
      }
      if (__isset.loss) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Loss: ");
        __sb.Append(Loss);
      }
      if (__isset.lossCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LossCount: ");
        __sb.Append(LossCount);
      }
      if (__isset.useOpponentCar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseOpponentCar: ");
        __sb.Append(UseOpponentCar);
      }
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.surface) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Surface: ");
        __sb.Append(Surface);
      }
      // Lists and maps are handed to TStringBuilder.Append as objects, and how their contents
      // render is left to that call.
      if (RaceTracks != null && __isset.raceTracks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTracks: ");
        __sb.Append(RaceTracks);
      }
      if (__isset.raceCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCost: ");
        __sb.Append(RaceCost);
      }
      if (RaceCosts != null && __isset.raceCosts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCosts: ");
        __sb.Append(RaceCosts);
      }
      if (ParticipationCost != null && __isset.participationCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ParticipationCost: ");
        __sb.Append(ParticipationCost== null ? "<null>" : ParticipationCost.ToString());
      }
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      if (RestrictionErrors != null && __isset.restrictionErrors) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RestrictionErrors: ");
        __sb.Append(RestrictionErrors);
      }
      if (CarIntroInfo != null && __isset.carIntroInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarIntroInfo: ");
        __sb.Append(CarIntroInfo== null ? "<null>" : CarIntroInfo.ToString());
      }
      if (EventStagesNumbers != null && __isset.eventStagesNumbers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventStagesNumbers: ");
        __sb.Append(EventStagesNumbers);
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlacePrizes: ");
        __sb.Append(PlacePrizes);
      }
      if (RacePrizes != null && __isset.racePrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RacePrizes: ");
        __sb.Append(RacePrizes);
      }
      if (ConsumableAward != null && __isset.consumableAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConsumableAward: ");
        __sb.Append(ConsumableAward);
      }
      if (RaceConsumableAwards != null && __isset.raceConsumableAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceConsumableAwards: ");
        __sb.Append(RaceConsumableAwards);
      }
      if (CouponAwards != null && __isset.couponAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CouponAwards: ");
        __sb.Append(CouponAwards);
      }
      if (RaceUpgradeBlueprintAwards != null && __isset.raceUpgradeBlueprintAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceUpgradeBlueprintAwards: ");
        __sb.Append(RaceUpgradeBlueprintAwards);
      }
      if (RaceWildcardAwards != null && __isset.raceWildcardAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceWildcardAwards: ");
        __sb.Append(RaceWildcardAwards);
      }
      if (LeaderboardEventGroup != null && __isset.leaderboardEventGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeaderboardEventGroup: ");
        __sb.Append(LeaderboardEventGroup== null ? "<null>" : LeaderboardEventGroup.ToString());
      }
      if (__isset.resyncEventTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResyncEventTimestamp: ");
        __sb.Append(ResyncEventTimestamp);
      }
      if (__isset.raceCooldownExpireTimestsamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCooldownExpireTimestsamp: ");
        __sb.Append(RaceCooldownExpireTimestsamp);
      }
      if (TeamEventInfo != null && __isset.teamEventInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamEventInfo: ");
        __sb.Append(TeamEventInfo== null ? "<null>" : TeamEventInfo.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
