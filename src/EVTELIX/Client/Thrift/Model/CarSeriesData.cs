/*
 * A Thrift struct that carries the car series sets plus the indexes of the current set and the
 * current serie. Every setter raises a flag in __isset. Write sends only flagged fields, Read sets
 * fields through the setters so their flags rise, and Equals, GetHashCode and ToString look only
 * at flagged fields. Field ids 1 to 3 and their wire types form the contract with the other side.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class CarSeriesData : TBase
  {
    /// <summary>
    /// These keep their default values until a setter or Read assigns them.
    /// </summary>
    private CarSeriesSets _carSeriesSets;
    private int _currentSet;
    private int _currentSerie;

    public CarSeriesData() {
    }

    public CarSeriesSets CarSeriesSets {
      get { return _carSeriesSets; }
      set { __isset.carSeriesSets = true; this._carSeriesSets = value; }
    }

    public int CurrentSet {
      get { return _currentSet; }
      set { __isset.currentSet = true; this._currentSet = value; }
    }

    public int CurrentSerie {
      get { return _currentSerie; }
      set { __isset.currentSerie = true; this._currentSerie = value; }
    }


    /// <summary>
    /// Separates "assigned 0" from "never assigned". CurrentSet = 0 is flagged and sent; a
    /// CurrentSet never set is not sent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carSeriesSets;
      public bool currentSet;
      public bool currentSerie;
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by id and wire type. Unknown ids and
    /// fields with an unexpected type are skipped rather than failing, which leaves that property
    /// unset.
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
            if (field.Type == TType.Struct) {
              // Each read builds a fresh CarSeriesSets, replacing any earlier one instead of
              // merging into it.
              CarSeriesSets = new CarSeriesSets();
              CarSeriesSets.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentSet = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CurrentSerie = iprot.ReadI32();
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
    /// Fields go out in id order. CarSeriesSets is left out unless it is both flagged and non-null,
    /// while the two ints are sent whenever they are flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarSeriesData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (CarSeriesSets != null && __isset.carSeriesSets) {
        field.Name = "carSeriesSets";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CarSeriesSets.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentSet) {
        field.Name = "currentSet";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentSet);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentSerie) {
        field.Name = "currentSerie";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentSerie);
        oprot.WriteFieldEnd();
      }
      // This Stop marker is what ends the loop in Read on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Objects are equal only if the same fields are flagged and every flagged value is equal;
      // values of unset fields are ignored.
      return ((__isset.carSeriesSets == other.__isset.carSeriesSets) && ((!__isset.carSeriesSets) || (System.Object.Equals(CarSeriesSets, other.CarSeriesSets))))
        && ((__isset.currentSet == other.__isset.currentSet) && ((!__isset.currentSet) || (System.Object.Equals(CurrentSet, other.CurrentSet))))
        && ((__isset.currentSerie == other.__isset.currentSerie) && ((!__isset.currentSerie) || (System.Object.Equals(CurrentSerie, other.CurrentSerie))));
    }

    /// <summary>
    /// Each field folds in as hash*397 XOR its own hash, and an unset field adds 0. For example,
    /// with only CurrentSet = 5 set: 0, then 5, then 5*397 = 1985.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesSets ? 0 : CarSeriesSets.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currentSet ? 0 : CurrentSet.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currentSerie ? 0 : CurrentSerie.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields appear, with ", " placed between them. An empty object prints
    /// "CarSeriesData()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesData(");
      bool __first = true;
      if (CarSeriesSets != null && __isset.carSeriesSets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesSets: ");
        __sb.Append(CarSeriesSets== null ? "<null>" : CarSeriesSets.ToString());
      }
      if (__isset.currentSet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentSet: ");
        __sb.Append(CurrentSet);
      }
      if (__isset.currentSerie) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentSerie: ");
        __sb.Append(CurrentSerie);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
