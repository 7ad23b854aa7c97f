/*
 * Describes a scene as a RaceTrack enum value plus three lists of points (car start, car recovery,
 * bonus) and serialises them under field IDs 1 to 4. Each property setter raises its own flag in
 * __isset, and every other member consults those flags. Write emits only flagged fields, and lists
 * must also be non-null. Read sets fields as they arrive, and Equals, GetHashCode and ToString
 * ignore unflagged ones. The lists travel as struct lists whose elements serialise themselves
 * through their own Write and Read.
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
  public partial class DriftScene : TBase
  {
    /// <summary>
    /// Holds the enum's default until it is set, and only __isset.raceTrack tells an explicit value
    /// from that default.
    /// </summary>
    private RaceTrack _raceTrack;
    private List<DriftRaceCarPoint> _carStartPoints;
    private List<DriftRaceCarPoint> _carRecoveryPoints;
    private List<DriftRaceBonusPoint> _bonusPoints;

    public DriftScene() {
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public List<DriftRaceCarPoint> CarStartPoints {
      get { return _carStartPoints; }
      set { __isset.carStartPoints = true; this._carStartPoints = value; }
    }

    public List<DriftRaceCarPoint> CarRecoveryPoints {
      get { return _carRecoveryPoints; }
      set { __isset.carRecoveryPoints = true; this._carRecoveryPoints = value; }
    }

    public List<DriftRaceBonusPoint> BonusPoints {
      get { return _bonusPoints; }
      set { __isset.bonusPoints = true; this._bonusPoints = value; }
    }


    /// <summary>
    /// The flags are public and mutable. Clearing one by hand makes its field vanish from Write,
    /// Equals and ToString even though the backing value remains.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceTrack;
      public bool carStartPoints;
      public bool carRecoveryPoints;
      public bool bonusPoints;
    }

    /// <summary>
    /// Read never resets the instance. Fields missing from the input keep the values and flags they
    /// already had, so reading into a reused object mixes old and new data.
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
        // Fields are matched by ID, not by position. An unknown ID lands in default and is skipped
        // whole, so a sender may add fields this reader does not know.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The int is cast to RaceTrack without a range check, so a number the enum does not
              // name is stored as it arrived.
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              // A known ID with an unexpected wire type is skipped rather than misread, leaving
              // the property and its flag untouched.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list is created before any element is read, so a second occurrence of
                // field 2 replaces the first. An empty list on the wire still sets the flag and
                // yields Count 0.
                CarStartPoints = new List<DriftRaceCarPoint>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DriftRaceCarPoint _elem;
                  _elem = new DriftRaceCarPoint();
                  _elem.Read(iprot);
                  CarStartPoints.Add(_elem);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                CarRecoveryPoints = new List<DriftRaceCarPoint>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DriftRaceCarPoint _elem;
                  _elem = new DriftRaceCarPoint();
                  _elem.Read(iprot);
                  CarRecoveryPoints.Add(_elem);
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
                BonusPoints = new List<DriftRaceBonusPoint>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DriftRaceBonusPoint _elem;
                  _elem = new DriftRaceBonusPoint();
                  _elem.Read(iprot);
                  BonusPoints.Add(_elem);
                }
                iprot.ReadListEnd();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DriftScene");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceTrack);
        oprot.WriteFieldEnd();
      }
      // A list is written only when it has both a non-null reference and its flag. A flagged null
      // list is simply omitted.
      if (CarStartPoints != null && __isset.carStartPoints) {
        field.Name = "carStartPoints";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes element type Struct and the count before the loop runs, so the list
          // must not change until WriteListEnd.
          oprot.WriteListBegin(new TList(TType.Struct, CarStartPoints.Count));
          foreach (DriftRaceCarPoint _iter in CarStartPoints)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarRecoveryPoints != null && __isset.carRecoveryPoints) {
        field.Name = "carRecoveryPoints";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CarRecoveryPoints.Count));
          foreach (DriftRaceCarPoint _iter in CarRecoveryPoints)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BonusPoints != null && __isset.bonusPoints) {
        field.Name = "bonusPoints";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BonusPoints.Count));
          foreach (DriftRaceBonusPoint _iter in BonusPoints)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Read's loop stops only at this Stop marker. Without it, Read would go on reading fields
      // beyond this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftScene;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two scenes match only if every field's flag agrees and, where set, the values agree. The
      // lists go through TCollections.Equals, which compares contents rather than references.
      return ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.carStartPoints == other.__isset.carStartPoints) && ((!__isset.carStartPoints) || (TCollections.Equals(CarStartPoints, other.CarStartPoints))))
        && ((__isset.carRecoveryPoints == other.__isset.carRecoveryPoints) && ((!__isset.carRecoveryPoints) || (TCollections.Equals(CarRecoveryPoints, other.CarRecoveryPoints))))
        && ((__isset.bonusPoints == other.__isset.bonusPoints) && ((!__isset.bonusPoints) || (TCollections.Equals(BonusPoints, other.BonusPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next field, and unset fields add 0.
        // unchecked lets the product wrap on overflow. Example: with only RaceTrack set, hashing
        // to h, the result is h after step one, then h*397, h*397², and h*397³ (wrapped) after the
        // remaining three steps.
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carStartPoints ? 0 : TCollections.GetHashCode(CarStartPoints));
        hashcode = (hashcode * 397) ^ (!__isset.carRecoveryPoints ? 0 : TCollections.GetHashCode(CarRecoveryPoints));
        hashcode = (hashcode * 397) ^ (!__isset.bonusPoints ? 0 : TCollections.GetHashCode(BonusPoints));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftScene(");
      bool __first = true;
      // __first puts ", " before every printed field except the first. With only lists 2 and 4
      // set, the output reads "DriftScene(CarStartPoints: …, BonusPoints: …)".
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        __sb.Append(RaceTrack);
      }
      if (CarStartPoints != null && __isset.carStartPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarStartPoints: ");
        __sb.Append(CarStartPoints);
      }
      if (CarRecoveryPoints != null && __isset.carRecoveryPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarRecoveryPoints: ");
        __sb.Append(CarRecoveryPoints);
      }
      if (BonusPoints != null && __isset.bonusPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPoints: ");
        __sb.Append(BonusPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
