/*
 * Represents a Thrift struct describing an opponent's car. It has seven optional fields: two ids,
 * a name, a rank, nested CarDetails and Customization, and a set of CarBooster values. Setters
 * mark __isset, Read assigns through the setters, and Write, Equals, GetHashCode and ToString
 * ignore unset fields. CarBooster values travel as 32-bit integers and are cast to and from
 * CarBooster when read and written.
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
  public partial class OpponentCar : TBase
  {
    private long _playerCarId;
    private int _carId;
    private string _name;
    private int _potentialRank;
    private CarDetails _details;
    private Customization _customization;
    /// <summary>
    /// The boosters are held in a THashSet, so a value that appears twice in the incoming set is
    /// stored once.
    /// </summary>
    private THashSet<CarBooster> _carBoosters;

    public OpponentCar() {
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public int PotentialRank {
      get { return _potentialRank; }
      set { __isset.potentialRank = true; this._potentialRank = value; }
    }

    public CarDetails Details {
      get { return _details; }
      set { __isset.details = true; this._details = value; }
    }

    public Customization Customization {
      get { return _customization; }
      set { __isset.customization = true; this._customization = value; }
    }

    public THashSet<CarBooster> CarBoosters {
      get { return _carBoosters; }
      set { __isset.carBoosters = true; this._carBoosters = value; }
    }


    /// <summary>
    /// Every flag starts false, so a fresh OpponentCar writes nothing but the struct header and the
    /// Stop marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool carId;
      public bool name;
      public bool potentialRank;
      public bool details;
      public bool customization;
      public bool carBoosters;
    }

    /// <summary>
    /// Fields are dispatched by ID in whatever order they arrive. An unknown ID, or a known ID with
    /// a mismatched type, is skipped, leaving that property untouched and its flag false unless it
    /// was set earlier.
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
          // PlayerCarId is accepted only as I64, while CarId and PotentialRank are accepted only
          // as I32.
          case 1:
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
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
            if (field.Type == TType.I32) {
              PotentialRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A new CarDetails replaces any earlier one before its own Read fills it.
              // Customization follows the same pattern.
              Details = new CarDetails();
              Details.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Customization = new Customization();
              Customization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // Field 7 must be tagged as a Set. The count from ReadSetBegin bounds the loop, and a
            // new set replaces any earlier one.
            if (field.Type == TType.Set) {
              {
                CarBoosters = new THashSet<CarBooster>();
                TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  CarBooster _elem3;
                  // Each element is read as an I32 and cast to CarBooster as is. An integer with
                  // no named CarBooster member is kept unchanged.
                  _elem3 = (CarBooster)iprot.ReadI32();
                  // Duplicates are ignored on insert. Incoming elements [2, 2, 5] produce a
                  // two-entry set, but the loop still consumes all three integers.
                  CarBoosters.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ID order, each only when its flag is set. The reference-typed name,
    /// details, customization and carBoosters also require a non-null value. The TField object is
    /// reused, with its properties overwritten for every field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OpponentCar");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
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
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.potentialRank) {
        field.Name = "potentialRank";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PotentialRank);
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
      if (Customization != null && __isset.customization) {
        field.Name = "customization";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Customization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarBoosters != null && __isset.carBoosters) {
        field.Name = "carBoosters";
        field.Type = TType.Set;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The set header declares I32 elements and the current count. Elements are then written
          // in the set's enumeration order.
          oprot.WriteSetBegin(new TSet(TType.I32, CarBoosters.Count));
          foreach (CarBooster _iter4 in CarBoosters)
          {
            // This cast back to int mirrors the cast in Read, so a value survives a round trip
            // unchanged.
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Stop ends the receiver's read loop, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For each field, both sides must agree on the flag, and values are compared only where it is
    /// set. CarBoosters is compared through TCollections.Equals, while Details and Customization
    /// use their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as OpponentCar;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.potentialRank == other.__isset.potentialRank) && ((!__isset.potentialRank) || (System.Object.Equals(PotentialRank, other.PotentialRank))))
        && ((__isset.details == other.__isset.details) && ((!__isset.details) || (System.Object.Equals(Details, other.Details))))
        && ((__isset.customization == other.__isset.customization) && ((!__isset.customization) || (System.Object.Equals(Customization, other.Customization))))
        && ((__isset.carBoosters == other.__isset.carBoosters) && ((!__isset.carBoosters) || (TCollections.Equals(CarBoosters, other.CarBoosters))));
    }

    /// <summary>
    /// The hash follows the same multiply-by-397-and-XOR chain as Opponent, with unset fields
    /// contributing 0. Example: with only CarId = 3 set, the hash is 0 after the first step and 3
    /// after the second. The five later steps each multiply by 397 and XOR 0, giving 3·397^5
    /// wrapped to 32 bits.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.potentialRank ? 0 : PotentialRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.details ? 0 : Details.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customization ? 0 : Customization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carBoosters ? 0 : TCollections.GetHashCode(CarBoosters));
      }
      return hashcode;
    }

    /// <summary>
    /// Only fields that are set and non-null are listed, joined by ", ". For example, with only
    /// PlayerCarId 10 and PotentialRank 4 set, the result is "OpponentCar(PlayerCarId: 10,
    /// PotentialRank: 4)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("OpponentCar(");
      bool __first = true;
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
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
      if (__isset.potentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PotentialRank: ");
        __sb.Append(PotentialRank);
      }
      if (Details != null && __isset.details) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Details: ");
        __sb.Append(Details== null ? "<null>" : Details.ToString());
      }
      if (Customization != null && __isset.customization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customization: ");
        __sb.Append(Customization== null ? "<null>" : Customization.ToString());
      }
      if (CarBoosters != null && __isset.carBoosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBoosters: ");
        __sb.Append(CarBoosters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
