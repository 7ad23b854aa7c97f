/*
 * Describes one player-owned car: ids and name, version, two CarDetails, customization, rank,
 * engine damage and repair price, per-distance records, nested upgrade maps, gearbox and
 * suspension tuning, rev limiter and creation time. Each setter raises a flag in __isset, and only
 * flagged fields are written, compared, hashed or printed. Read walks field headers until the stop
 * marker and rebuilds every map level from its header count. Write mirrors that layout with I32
 * keys and counts taken from each dictionary. Equals and GetHashCode handle the dictionaries
 * through TCollections.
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
  public partial class PlayerCar : TBase
  {
    /// <summary>
    /// The plain value fields (ids, version, rank, engine flag, limiter, creation time) are written
    /// whenever flagged. Every other field is a reference and is also left out of the output while
    /// null.
    /// </summary>
    private long _id;
    private int _carId;
    private string _name;
    private long _version;
    private CarDetails _details;
    private CarDetails _driftCarDetails;
    private Customization _customization;
    private int _potentialRank;
    private bool _engineBlown;
    private Price _engineBlownRepairCost;
    /// <summary>
    /// Maps a Distance to one PlayerCarRecords. On the wire the key travels as its I32 number.
    /// </summary>
    private Dictionary<Distance, PlayerCarRecords> _records;
    /// <summary>
    /// Three levels: UpgradeCategory, then UpgradeUnit, then an int key, ending in one
    /// PlayerCarUpgrade. Read and Write walk the levels in that order, and each level is framed by
    /// its own map header and map end.
    /// </summary>
    private Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>> _purchasedUpgrades;
    /// <summary>
    /// Has the same first two levels as PurchasedUpgrades, but each unit maps straight to an int
    /// instead of to a further map.
    /// </summary>
    private Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>> _activeUpgrades;
    private GearboxTuning _activeTuning;
    private Dictionary<GearboxTuningPreset, GearboxTuning> _tuningPresets;
    /// <summary>
    /// Keyed by a plain int rather than an enum, so the key is written and read as I32 with no
    /// cast.
    /// </summary>
    private Dictionary<int, SuspensionTuningUpgrade> _suspensionActiveUpgrades;
    private int _overRevLimiter;
    private long _timeCreated;

    public PlayerCar() {
    }

    /// <summary>
    /// Setters raise the flag even for 0, false or null. This is what lets Write tell an assigned
    /// default apart from an absent field.
    /// </summary>
    public long Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public long Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public CarDetails Details {
      get { return _details; }
      set { __isset.details = true; this._details = value; }
    }

    public CarDetails DriftCarDetails {
      get { return _driftCarDetails; }
      set { __isset.driftCarDetails = true; this._driftCarDetails = value; }
    }

    public Customization Customization {
      get { return _customization; }
      set { __isset.customization = true; this._customization = value; }
    }

    public int PotentialRank {
      get { return _potentialRank; }
      set { __isset.potentialRank = true; this._potentialRank = value; }
    }

    public bool EngineBlown {
      get { return _engineBlown; }
      set { __isset.engineBlown = true; this._engineBlown = value; }
    }

    public Price EngineBlownRepairCost {
      get { return _engineBlownRepairCost; }
      set { __isset.engineBlownRepairCost = true; this._engineBlownRepairCost = value; }
    }

    /// <summary>
    /// The setter keeps the dictionary instance it is given. Later changes to that dictionary show
    /// up in the next Write, Equals and GetHashCode.
    /// </summary>
    public Dictionary<Distance, PlayerCarRecords> Records {
      get { return _records; }
      set { __isset.records = true; this._records = value; }
    }

    public Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>> PurchasedUpgrades {
      get { return _purchasedUpgrades; }
      set { __isset.purchasedUpgrades = true; this._purchasedUpgrades = value; }
    }

    public Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>> ActiveUpgrades {
      get { return _activeUpgrades; }
      set { __isset.activeUpgrades = true; this._activeUpgrades = value; }
    }

    public GearboxTuning ActiveTuning {
      get { return _activeTuning; }
      set { __isset.activeTuning = true; this._activeTuning = value; }
    }

    public Dictionary<GearboxTuningPreset, GearboxTuning> TuningPresets {
      get { return _tuningPresets; }
      set { __isset.tuningPresets = true; this._tuningPresets = value; }
    }

    public Dictionary<int, SuspensionTuningUpgrade> SuspensionActiveUpgrades {
      get { return _suspensionActiveUpgrades; }
      set { __isset.suspensionActiveUpgrades = true; this._suspensionActiveUpgrades = value; }
    }

    public int OverRevLimiter {
      get { return _overRevLimiter; }
      set { __isset.overRevLimiter = true; this._overRevLimiter = value; }
    }

    public long TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }


    /// <summary>
    /// There is one flag per field, in ID order. Clearing one hides the field from every method
    /// below without resetting its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool carId;
      public bool name;
      public bool version;
      public bool details;
      public bool driftCarDetails;
      public bool customization;
      public bool potentialRank;
      public bool engineBlown;
      public bool engineBlownRepairCost;
      public bool records;
      public bool purchasedUpgrades;
      public bool activeUpgrades;
      public bool activeTuning;
      public bool tuningPresets;
      public bool suspensionActiveUpgrades;
      public bool overRevLimiter;
      public bool timeCreated;
    }

    /// <summary>
    /// Fields may arrive in any order, and each is applied through its setter. Fields missing from
    /// the input keep this instance's earlier value and flag, so reading into a new PlayerCar gives
    /// a clean result.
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
        switch (field.ID)
        {
          case 1:
            // Id, Version and TimeCreated must arrive as I64. An I32 under those IDs is not
            // widened; it is skipped.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // Details and DriftCarDetails both decode as CarDetails, each into its own new
              // instance.
              Details = new CarDetails();
              Details.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              DriftCarDetails = new CarDetails();
              DriftCarDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Customization = new Customization();
              Customization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              PotentialRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              // EngineBlown must arrive as Bool. It is read independently of
              // EngineBlownRepairCost, so either one can be present without the other.
              EngineBlown = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              EngineBlownRepairCost = new Price();
              EngineBlownRepairCost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            // A map field replaces the whole dictionary rather than adding to one held from
            // earlier.
            if (field.Type == TType.Map) {
              Records = new Dictionary<Distance, PlayerCarRecords>();
              {
                // The header's count drives the loop. A count of 0 leaves an empty dictionary that
                // is still flagged as set. The key and value types in the header are not
                // consulted, so each entry must be an I32 key followed by a struct.
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // The I32 is cast to Distance without a range check, so a number with no named
                  // member still becomes a key.
                  Distance _key3 = (Distance)iprot.ReadI32();
                  PlayerCarRecords _val4 = new PlayerCarRecords();
                  _val4.Read(iprot);
                  // This uses indexer assignment rather than Add, so a key repeated in the input
                  // keeps the last value instead of throwing.
                  Records[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Map) {
              PurchasedUpgrades = new Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>>();
              {
                // Example of the wire layout: a header with count 1 and a category number, then an
                // inner header with count 2. Then, for each of the two units, its number, a third
                // header and its (int, PlayerCarUpgrade) pairs follow. Every header is closed by a
                // matching ReadMapEnd.
                TMap _map5 = iprot.ReadMapBegin();
                for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  UpgradeCategory _key7 = (UpgradeCategory)iprot.ReadI32();
                  Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>> _val8 = new Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>();
                  {
                    TMap _map9 = iprot.ReadMapBegin();
                    for(int _i10 = 0; _i10 < _map9.Count; ++_i10)
                    {
                      UpgradeUnit _key11 = (UpgradeUnit)iprot.ReadI32();
                      // A new innermost dictionary is made for each unit, so units never share
                      // one.
                      Dictionary<int, PlayerCarUpgrade> _val12 = new Dictionary<int, PlayerCarUpgrade>();
                      {
                        TMap _map13 = iprot.ReadMapBegin();
                        for(int _i14 = 0; _i14 < _map13.Count; ++_i14)
                        {
                          int _key15 = iprot.ReadI32();
                          PlayerCarUpgrade _val16 = new PlayerCarUpgrade();
                          _val16.Read(iprot);
                          // A repeated int key within one unit overwrites the earlier upgrade
                          // rather than failing.
                          _val12[_key15] = _val16;
                        }
                        iprot.ReadMapEnd();
                      }
                      _val8[_key11] = _val12;
                    }
                    iprot.ReadMapEnd();
                  }
                  // The category's dictionary is stored only after all of its nested maps have
                  // been read, so a read that fails partway leaves that category out.
                  PurchasedUpgrades[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Map) {
              // Built like PurchasedUpgrades but only two levels deep, with an I32 value read
              // directly after each unit key.
              ActiveUpgrades = new Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>>();
              {
                TMap _map17 = iprot.ReadMapBegin();
                for(int _i18 = 0; _i18 < _map17.Count; ++_i18)
                {
                  UpgradeCategory _key19 = (UpgradeCategory)iprot.ReadI32();
                  Dictionary<UpgradeUnit, int> _val20 = new Dictionary<UpgradeUnit, int>();
                  {
                    TMap _map21 = iprot.ReadMapBegin();
                    for(int _i22 = 0; _i22 < _map21.Count; ++_i22)
                    {
                      UpgradeUnit _key23 = (UpgradeUnit)iprot.ReadI32();
                      int _val24 = iprot.ReadI32();
                      _val20[_key23] = _val24;
                    }
                    iprot.ReadMapEnd();
                  }
                  ActiveUpgrades[_key19] = _val20;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // The active tuning is read into a new GearboxTuning, kept apart from any preset in
              // TuningPresets.
              ActiveTuning = new GearboxTuning();
              ActiveTuning.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Map) {
              // Preset keys are cast from I32, and each GearboxTuning is read into its own new
              // instance.
              TuningPresets = new Dictionary<GearboxTuningPreset, GearboxTuning>();
              {
                TMap _map25 = iprot.ReadMapBegin();
                for(int _i26 = 0; _i26 < _map25.Count; ++_i26)
                {
                  GearboxTuningPreset _key27 = (GearboxTuningPreset)iprot.ReadI32();
                  GearboxTuning _val28 = new GearboxTuning();
                  _val28.Read(iprot);
                  TuningPresets[_key27] = _val28;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Map) {
              SuspensionActiveUpgrades = new Dictionary<int, SuspensionTuningUpgrade>();
              {
                TMap _map29 = iprot.ReadMapBegin();
                for(int _i30 = 0; _i30 < _map29.Count; ++_i30)
                {
                  int _key31 = iprot.ReadI32();
                  SuspensionTuningUpgrade _val32 = new SuspensionTuningUpgrade();
                  _val32.Read(iprot);
                  // Integer keys are stored as read, and a repeated key keeps the last
                  // SuspensionTuningUpgrade.
                  SuspensionActiveUpgrades[_key31] = _val32;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              OverRevLimiter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I64) {
              TimeCreated = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed by their type and ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd pairs with ReadFieldBegin for every field, including the ones that were
        // skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Flagged fields are written in ascending ID order, followed by the stop marker that Read
    /// waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCar");
      oprot.WriteStructBegin(struc);
      // One TField is reused, because each block sets Name, Type and ID before writing the header.
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      // A name set to null is left out, so the reader gets no name and its flag stays false.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      if (Details != null && __isset.details) {
        field.Name = "details";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Details.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // DriftCarDetails is written independently of Details; either one may be absent.
      if (DriftCarDetails != null && __isset.driftCarDetails) {
        field.Name = "driftCarDetails";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        DriftCarDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Customization != null && __isset.customization) {
        field.Name = "customization";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Customization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.potentialRank) {
        field.Name = "potentialRank";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PotentialRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.engineBlown) {
        field.Name = "engineBlown";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EngineBlown);
        oprot.WriteFieldEnd();
      }
      if (EngineBlownRepairCost != null && __isset.engineBlownRepairCost) {
        field.Name = "engineBlownRepairCost";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        EngineBlownRepairCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Each map is written as a header with I32 keys and a count, then the entries, then a map
      // end. The count comes from the dictionary itself, so it matches the number of entries
      // written.
      if (Records != null && __isset.records) {
        field.Name = "records";
        field.Type = TType.Map;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Records.Count));
          // Keys are taken in the dictionary's enumeration order, and each value is looked up by
          // its key.
          foreach (Distance _iter33 in Records.Keys)
          {
            oprot.WriteI32((int)_iter33);
            Records[_iter33].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchasedUpgrades != null && __isset.purchasedUpgrades) {
        field.Name = "purchasedUpgrades";
        field.Type = TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares Map as its value type, because every category carries a
          // complete unit map.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, PurchasedUpgrades.Count));
          foreach (UpgradeCategory _iter34 in PurchasedUpgrades.Keys)
          {
            oprot.WriteI32((int)_iter34);
            {
              // The middle header also declares Map; its count is the number of units within this
              // one category.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, PurchasedUpgrades[_iter34].Count));
              foreach (UpgradeUnit _iter35 in PurchasedUpgrades[_iter34].Keys)
              {
                oprot.WriteI32((int)_iter35);
                {
                  // The innermost header declares Struct, and each int key is followed by the
                  // PlayerCarUpgrade body.
                  oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, PurchasedUpgrades[_iter34][_iter35].Count));
                  foreach (int _iter36 in PurchasedUpgrades[_iter34][_iter35].Keys)
                  {
                    oprot.WriteI32(_iter36);
                    PurchasedUpgrades[_iter34][_iter35][_iter36].Write(oprot);
                  }
                  oprot.WriteMapEnd();
                }
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActiveUpgrades != null && __isset.activeUpgrades) {
        field.Name = "activeUpgrades";
        field.Type = TType.Map;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, ActiveUpgrades.Count));
          foreach (UpgradeCategory _iter37 in ActiveUpgrades.Keys)
          {
            oprot.WriteI32((int)_iter37);
            {
              // Entries here are I32 to I32, so each value is written directly with no nested
              // struct.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, ActiveUpgrades[_iter37].Count));
              foreach (UpgradeUnit _iter38 in ActiveUpgrades[_iter37].Keys)
              {
                oprot.WriteI32((int)_iter38);
                oprot.WriteI32(ActiveUpgrades[_iter37][_iter38]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActiveTuning != null && __isset.activeTuning) {
        field.Name = "activeTuning";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ActiveTuning.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TuningPresets != null && __isset.tuningPresets) {
        field.Name = "tuningPresets";
        field.Type = TType.Map;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          // Each preset key is written as its enum number, followed by that preset's GearboxTuning
          // body.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, TuningPresets.Count));
          foreach (GearboxTuningPreset _iter39 in TuningPresets.Keys)
          {
            oprot.WriteI32((int)_iter39);
            TuningPresets[_iter39].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SuspensionActiveUpgrades != null && __isset.suspensionActiveUpgrades) {
        field.Name = "suspensionActiveUpgrades";
        field.Type = TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, SuspensionActiveUpgrades.Count));
          foreach (int _iter40 in SuspensionActiveUpgrades.Keys)
          {
            oprot.WriteI32(_iter40);
            // Integer keys need no cast, and each SuspensionTuningUpgrade writes its own struct
            // body.
            SuspensionActiveUpgrades[_iter40].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // OverRevLimiter and TimeCreated are value types, so only their flags decide whether they
      // are written.
      if (__isset.overRevLimiter) {
        field.Name = "overRevLimiter";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OverRevLimiter);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I64;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeCreated);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags must match field by field. Dictionaries are compared through TCollections.Equals,
    /// because a Dictionary's own Equals compares references. Other fields go through
    /// Object.Equals, which also handles nulls.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PlayerCar;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.details == other.__isset.details) && ((!__isset.details) || (System.Object.Equals(Details, other.Details))))
        && ((__isset.driftCarDetails == other.__isset.driftCarDetails) && ((!__isset.driftCarDetails) || (System.Object.Equals(DriftCarDetails, other.DriftCarDetails))))
        && ((__isset.customization == other.__isset.customization) && ((!__isset.customization) || (System.Object.Equals(Customization, other.Customization))))
        && ((__isset.potentialRank == other.__isset.potentialRank) && ((!__isset.potentialRank) || (System.Object.Equals(PotentialRank, other.PotentialRank))))
        && ((__isset.engineBlown == other.__isset.engineBlown) && ((!__isset.engineBlown) || (System.Object.Equals(EngineBlown, other.EngineBlown))))
        && ((__isset.engineBlownRepairCost == other.__isset.engineBlownRepairCost) && ((!__isset.engineBlownRepairCost) || (System.Object.Equals(EngineBlownRepairCost, other.EngineBlownRepairCost))))
        && ((__isset.records == other.__isset.records) && ((!__isset.records) || (TCollections.Equals(Records, other.Records))))
        && ((__isset.purchasedUpgrades == other.__isset.purchasedUpgrades) && ((!__isset.purchasedUpgrades) || (TCollections.Equals(PurchasedUpgrades, other.PurchasedUpgrades))))
        && ((__isset.activeUpgrades == other.__isset.activeUpgrades) && ((!__isset.activeUpgrades) || (TCollections.Equals(ActiveUpgrades, other.ActiveUpgrades))))
        && ((__isset.activeTuning == other.__isset.activeTuning) && ((!__isset.activeTuning) || (System.Object.Equals(ActiveTuning, other.ActiveTuning))))
        && ((__isset.tuningPresets == other.__isset.tuningPresets) && ((!__isset.tuningPresets) || (TCollections.Equals(TuningPresets, other.TuningPresets))))
        && ((__isset.suspensionActiveUpgrades == other.__isset.suspensionActiveUpgrades) && ((!__isset.suspensionActiveUpgrades) || (TCollections.Equals(SuspensionActiveUpgrades, other.SuspensionActiveUpgrades))))
        && ((__isset.overRevLimiter == other.__isset.overRevLimiter) && ((!__isset.overRevLimiter) || (System.Object.Equals(OverRevLimiter, other.OverRevLimiter))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))));
    }

    /// <summary>
    /// Combines the 18 fields as hash * 397 XOR fieldHash, with 0 for unflagged ones. Example: with
    /// only OverRevLimiter 7 set, the hash is 7 after step 17, then 7 * 397 ^ 0 = 2779 after the
    /// unflagged TimeCreated.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.details ? 0 : Details.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftCarDetails ? 0 : DriftCarDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customization ? 0 : Customization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.potentialRank ? 0 : PotentialRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineBlown ? 0 : EngineBlown.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineBlownRepairCost ? 0 : EngineBlownRepairCost.GetHashCode());
        // Dictionaries are hashed through TCollections.GetHashCode rather than through the
        // Dictionary's own GetHashCode, which matches how Equals compares them.
        hashcode = (hashcode * 397) ^ (!__isset.records ? 0 : TCollections.GetHashCode(Records));
        hashcode = (hashcode * 397) ^ (!__isset.purchasedUpgrades ? 0 : TCollections.GetHashCode(PurchasedUpgrades));
        hashcode = (hashcode * 397) ^ (!__isset.activeUpgrades ? 0 : TCollections.GetHashCode(ActiveUpgrades));
        hashcode = (hashcode * 397) ^ (!__isset.activeTuning ? 0 : ActiveTuning.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tuningPresets ? 0 : TCollections.GetHashCode(TuningPresets));
        hashcode = (hashcode * 397) ^ (!__isset.suspensionActiveUpgrades ? 0 : TCollections.GetHashCode(SuspensionActiveUpgrades));
        hashcode = (hashcode * 397) ^ (!__isset.overRevLimiter ? 0 : OverRevLimiter.GetHashCode());
        // A long hashes as its low 32 bits XOR its high 32 bits. So TimeCreated 4294967297 alone
        // hashes to 1 ^ 1 = 0, the same as an instance with nothing set.
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Flagged fields are printed in ID order. Nested structs use their own ToString, while
    /// dictionaries are appended as objects, without walking their entries.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCar(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (Details != null && __isset.details) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Details: ");
        __sb.Append(Details== null ? "<null>" : Details.ToString());
      }
      if (DriftCarDetails != null && __isset.driftCarDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftCarDetails: ");
        __sb.Append(DriftCarDetails== null ? "<null>" : DriftCarDetails.ToString());
      }
      if (Customization != null && __isset.customization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customization: ");
        __sb.Append(Customization== null ? "<null>" : Customization.ToString());
      }
      if (__isset.potentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PotentialRank: ");
        __sb.Append(PotentialRank);
      }
      if (__isset.engineBlown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineBlown: ");
        __sb.Append(EngineBlown);
      }
      if (EngineBlownRepairCost != null && __isset.engineBlownRepairCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineBlownRepairCost: ");
        __sb.Append(EngineBlownRepairCost== null ? "<null>" : EngineBlownRepairCost.ToString());
      }
      if (Records != null && __isset.records) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Records: ");
        __sb.Append(Records);
      }
      if (PurchasedUpgrades != null && __isset.purchasedUpgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchasedUpgrades: ");
        __sb.Append(PurchasedUpgrades);
      }
      if (ActiveUpgrades != null && __isset.activeUpgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveUpgrades: ");
        __sb.Append(ActiveUpgrades);
      }
      if (ActiveTuning != null && __isset.activeTuning) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveTuning: ");
        __sb.Append(ActiveTuning== null ? "<null>" : ActiveTuning.ToString());
      }
      if (TuningPresets != null && __isset.tuningPresets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TuningPresets: ");
        __sb.Append(TuningPresets);
      }
      if (SuspensionActiveUpgrades != null && __isset.suspensionActiveUpgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionActiveUpgrades: ");
        __sb.Append(SuspensionActiveUpgrades);
      }
      if (__isset.overRevLimiter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OverRevLimiter: ");
        __sb.Append(OverRevLimiter);
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
