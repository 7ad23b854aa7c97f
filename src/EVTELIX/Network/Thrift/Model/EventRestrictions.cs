/*
 * Describes a group of restrictions (a license value, class tiers, several integer ID lists, a
 * rank window and two IntRange structs) and reads and writes them over a Thrift protocol. As in
 * EventAwardStats, every setter sets a matching __isset flag and Read fills the properties through
 * those setters. Write, Equals, GetHashCode and ToString then check the flags to decide which
 * fields exist. Nested CarClassTier and IntRange values do their own encoding through their Read
 * and Write methods, so this class only frames them as set elements or struct fields. Read does
 * not reset the object, so callers that reuse an instance keep any field the stream omits.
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
  public partial class EventRestrictions : TBase
  {
    /// <summary>
    /// Sent as an I32. Read casts the incoming integer to License and Write casts it back.
    /// </summary>
    private License _playerLicense;
    /// <summary>
    /// A set of nested structs. Membership and duplicate handling depend on CarClassTier's own
    /// Equals and GetHashCode.
    /// </summary>
    private THashSet<CarClassTier> _carClassTiers;
    /// <summary>
    /// Plain integer lists that keep the order and duplicates exactly as read.
    /// </summary>
    private List<int> _carModels;
    private List<int> _carBrands;
    private List<int> _carCountries;
    private List<int> _carEngines;
    private List<int> _carTuningAteliers;
    /// <summary>
    /// Min and max are separate optional fields with their own flags. Either can be present without
    /// the other, and this class enforces no ordering between them.
    /// </summary>
    private int _carPotentialRankMin;
    private int _carPotentialRankMax;
    private IntRange _carPower;
    private IntRange _carWeight;

    public EventRestrictions() {
    }

    /// <summary>
    /// Every setter marks its field present. Assigning null to a reference-typed property counts as
    /// present for Equals and GetHashCode, but Write and ToString drop it.
    /// </summary>
    public License PlayerLicense {
      get { return _playerLicense; }
      set { __isset.playerLicense = true; this._playerLicense = value; }
    }

    public THashSet<CarClassTier> CarClassTiers {
      get { return _carClassTiers; }
      set { __isset.carClassTiers = true; this._carClassTiers = value; }
    }

    public List<int> CarModels {
      get { return _carModels; }
      set { __isset.carModels = true; this._carModels = value; }
    }

    public List<int> CarBrands {
      get { return _carBrands; }
      set { __isset.carBrands = true; this._carBrands = value; }
    }

    public List<int> CarCountries {
      get { return _carCountries; }
      set { __isset.carCountries = true; this._carCountries = value; }
    }

    public List<int> CarEngines {
      get { return _carEngines; }
      set { __isset.carEngines = true; this._carEngines = value; }
    }

    public List<int> CarTuningAteliers {
      get { return _carTuningAteliers; }
      set { __isset.carTuningAteliers = true; this._carTuningAteliers = value; }
    }

    public int CarPotentialRankMin {
      get { return _carPotentialRankMin; }
      set { __isset.carPotentialRankMin = true; this._carPotentialRankMin = value; }
    }

    public int CarPotentialRankMax {
      get { return _carPotentialRankMax; }
      set { __isset.carPotentialRankMax = true; this._carPotentialRankMax = value; }
    }

    public IntRange CarPower {
      get { return _carPower; }
      set { __isset.carPower = true; this._carPower = value; }
    }

    public IntRange CarWeight {
      get { return _carWeight; }
      set { __isset.carWeight = true; this._carWeight = value; }
    }


    /// <summary>
    /// Presence flags, false by default and never cleared here. A setter call marks its field
    /// present even when the value is 0 or null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerLicense;
      public bool carClassTiers;
      public bool carModels;
      public bool carBrands;
      public bool carCountries;
      public bool carEngines;
      public bool carTuningAteliers;
      public bool carPotentialRankMin;
      public bool carPotentialRankMax;
      public bool carPower;
      public bool carWeight;
    }

    /// <summary>
    /// Loops field by field until the Stop marker, dispatching on ID. Both a known ID with the
    /// wrong wire type and an unknown ID are passed to TProtocolUtil.Skip, which consumes the value
    /// so the next field starts at the right place.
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
            if (field.Type == TType.I32) {
              PlayerLicense = (License)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Set) {
              {
                // A new set replaces any earlier one before elements are read. Each element is a
                // fresh CarClassTier that reads its own struct encoding from the same protocol.
                // The loop runs exactly the count given in the set header.
                CarClassTiers = new THashSet<CarClassTier>();
                TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  CarClassTier _elem3;
                  _elem3 = new CarClassTier();
                  _elem3.Read(iprot);
                  CarClassTiers.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // Each list field is rebuilt from scratch. An empty list on the wire yields a
                // present but empty list, not null, which differs from a field that was absent.
                CarModels = new List<int>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  CarModels.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                CarBrands = new List<int>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  CarBrands.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                CarCountries = new List<int>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  int _elem12;
                  _elem12 = iprot.ReadI32();
                  CarCountries.Add(_elem12);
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
                CarEngines = new List<int>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  int _elem15;
                  _elem15 = iprot.ReadI32();
                  CarEngines.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                CarTuningAteliers = new List<int>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  int _elem18;
                  _elem18 = iprot.ReadI32();
                  CarTuningAteliers.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              // Rank bounds are accepted as any I32 the sender provides, with no range check.
              CarPotentialRankMin = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              CarPotentialRankMax = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              // A new IntRange is allocated and filled by its own Read. Its nested fields are
              // parsed completely before control returns here for ReadFieldEnd.
              CarPower = new IntRange();
              CarPower.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              CarWeight = new IntRange();
              CarWeight.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their declared type, including whole nested structs or
          // containers, so extra fields from a sender do not break parsing.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes present fields in ascending ID order with one reused TField. Reference-typed fields
    /// also need a non-null value, so a flagged null collection or range is omitted rather than
    /// written as empty.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventRestrictions");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerLicense) {
        field.Name = "playerLicense";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // PlayerLicense goes out as its integer value, and Read applies the reverse cast.
        oprot.WriteI32((int)PlayerLicense);
        oprot.WriteFieldEnd();
      }
      if (CarClassTiers != null && __isset.carClassTiers) {
        field.Name = "carClassTiers";
        field.Type = TType.Set;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The set header carries element type Struct and the current count, and Read uses that
          // count as its loop bound. Each tier then writes its own struct body.
          oprot.WriteSetBegin(new TSet(TType.Struct, CarClassTiers.Count));
          foreach (CarClassTier _iter19 in CarClassTiers)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarModels != null && __isset.carModels) {
        field.Name = "carModels";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header records element type I32 and the count taken before iterating. The
          // list must not change while it is being written, or the count and the written elements
          // would disagree.
          oprot.WriteListBegin(new TList(TType.I32, CarModels.Count));
          foreach (int _iter20 in CarModels)
          {
            oprot.WriteI32(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarBrands != null && __isset.carBrands) {
        field.Name = "carBrands";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarBrands.Count));
          foreach (int _iter21 in CarBrands)
          {
            oprot.WriteI32(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarCountries != null && __isset.carCountries) {
        field.Name = "carCountries";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarCountries.Count));
          foreach (int _iter22 in CarCountries)
          {
            oprot.WriteI32(_iter22);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarEngines != null && __isset.carEngines) {
        field.Name = "carEngines";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarEngines.Count));
          foreach (int _iter23 in CarEngines)
          {
            oprot.WriteI32(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarTuningAteliers != null && __isset.carTuningAteliers) {
        field.Name = "carTuningAteliers";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarTuningAteliers.Count));
          foreach (int _iter24 in CarTuningAteliers)
          {
            oprot.WriteI32(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Scalars need only their flag, so a rank explicitly set to 0 is still written.
      if (__isset.carPotentialRankMin) {
        field.Name = "carPotentialRankMin";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarPotentialRankMin);
        oprot.WriteFieldEnd();
      }
      if (__isset.carPotentialRankMax) {
        field.Name = "carPotentialRankMax";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarPotentialRankMax);
        oprot.WriteFieldEnd();
      }
      if (CarPower != null && __isset.carPower) {
        field.Name = "carPower";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        // The nested range writes its own struct body between this field's begin and end calls.
        CarPower.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarWeight != null && __isset.carWeight) {
        field.Name = "carWeight";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        CarWeight.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends Read's loop on the receiving side. Without it the reader would treat
      // the data that follows as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventRestrictions;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Field by field, both flags must agree and, for set fields, the values must match. Scalars
      // and IntRange values are compared through Object.Equals, and collections through
      // TCollections rather than by reference.
      return ((__isset.playerLicense == other.__isset.playerLicense) && ((!__isset.playerLicense) || (System.Object.Equals(PlayerLicense, other.PlayerLicense))))
        && ((__isset.carClassTiers == other.__isset.carClassTiers) && ((!__isset.carClassTiers) || (TCollections.Equals(CarClassTiers, other.CarClassTiers))))
        && ((__isset.carModels == other.__isset.carModels) && ((!__isset.carModels) || (TCollections.Equals(CarModels, other.CarModels))))
        && ((__isset.carBrands == other.__isset.carBrands) && ((!__isset.carBrands) || (TCollections.Equals(CarBrands, other.CarBrands))))
        && ((__isset.carCountries == other.__isset.carCountries) && ((!__isset.carCountries) || (TCollections.Equals(CarCountries, other.CarCountries))))
        && ((__isset.carEngines == other.__isset.carEngines) && ((!__isset.carEngines) || (TCollections.Equals(CarEngines, other.CarEngines))))
        && ((__isset.carTuningAteliers == other.__isset.carTuningAteliers) && ((!__isset.carTuningAteliers) || (TCollections.Equals(CarTuningAteliers, other.CarTuningAteliers))))
        && ((__isset.carPotentialRankMin == other.__isset.carPotentialRankMin) && ((!__isset.carPotentialRankMin) || (System.Object.Equals(CarPotentialRankMin, other.CarPotentialRankMin))))
        && ((__isset.carPotentialRankMax == other.__isset.carPotentialRankMax) && ((!__isset.carPotentialRankMax) || (System.Object.Equals(CarPotentialRankMax, other.CarPotentialRankMax))))
        && ((__isset.carPower == other.__isset.carPower) && ((!__isset.carPower) || (System.Object.Equals(CarPower, other.CarPower))))
        && ((__isset.carWeight == other.__isset.carWeight) && ((!__isset.carWeight) || (System.Object.Equals(CarWeight, other.CarWeight))));
    }

    public override int GetHashCode() {
      // Folds eleven fields in declaration order with multiply-by-397 and XOR, and unset fields
      // add 0. It is gated by the same flags as Equals, so equal instances hash alike. With only
      // CarPotentialRankMin = 3 set, the hash is 3 after step eight, then 1191, 472827 and finally
      // 187712319.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.playerLicense ? 0 : PlayerLicense.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carClassTiers ? 0 : TCollections.GetHashCode(CarClassTiers));
        hashcode = (hashcode * 397) ^ (!__isset.carModels ? 0 : TCollections.GetHashCode(CarModels));
        hashcode = (hashcode * 397) ^ (!__isset.carBrands ? 0 : TCollections.GetHashCode(CarBrands));
        hashcode = (hashcode * 397) ^ (!__isset.carCountries ? 0 : TCollections.GetHashCode(CarCountries));
        hashcode = (hashcode * 397) ^ (!__isset.carEngines ? 0 : TCollections.GetHashCode(CarEngines));
        hashcode = (hashcode * 397) ^ (!__isset.carTuningAteliers ? 0 : TCollections.GetHashCode(CarTuningAteliers));
        hashcode = (hashcode * 397) ^ (!__isset.carPotentialRankMin ? 0 : CarPotentialRankMin.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carPotentialRankMax ? 0 : CarPotentialRankMax.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carPower ? 0 : CarPower.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carWeight ? 0 : CarWeight.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Lists only present fields, with commas placed by __first. Collections are passed straight
      // to TStringBuilder's Append, and IntRange values are rendered by their own ToString.
      var __sb = new TStringBuilder("EventRestrictions(");
      bool __first = true;
      if (__isset.playerLicense) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerLicense: ");
        __sb.Append(PlayerLicense);
      }
      if (CarClassTiers != null && __isset.carClassTiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClassTiers: ");
        __sb.Append(CarClassTiers);
      }
      if (CarModels != null && __isset.carModels) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarModels: ");
        __sb.Append(CarModels);
      }
      if (CarBrands != null && __isset.carBrands) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBrands: ");
        __sb.Append(CarBrands);
      }
      if (CarCountries != null && __isset.carCountries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarCountries: ");
        __sb.Append(CarCountries);
      }
      if (CarEngines != null && __isset.carEngines) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarEngines: ");
        __sb.Append(CarEngines);
      }
      if (CarTuningAteliers != null && __isset.carTuningAteliers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarTuningAteliers: ");
        __sb.Append(CarTuningAteliers);
      }
      if (__isset.carPotentialRankMin) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarPotentialRankMin: ");
        __sb.Append(CarPotentialRankMin);
      }
      if (__isset.carPotentialRankMax) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarPotentialRankMax: ");
        __sb.Append(CarPotentialRankMax);
      }
      if (CarPower != null && __isset.carPower) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarPower: ");
        __sb.Append(CarPower== null ? "<null>" : CarPower.ToString());
      }
      if (CarWeight != null && __isset.carWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarWeight: ");
        __sb.Append(CarWeight== null ? "<null>" : CarWeight.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
