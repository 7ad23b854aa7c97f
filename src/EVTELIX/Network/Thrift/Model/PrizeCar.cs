/*
 * Carries two optional 32-bit integers, a car id and a potential rank, to and from a Thrift
 * protocol stream. Every setter also raises the matching flag in __isset, and those flags rather
 * than the values decide what Write emits, what Equals compares, what GetHashCode mixes in and
 * what ToString prints. Read fills fields through the same setters, so only fields that are
 * present on the wire become flagged.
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
  public partial class PrizeCar : TBase
  {
    private int _carId;
    private int _potentialRank;

    public PrizeCar() {
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public int PotentialRank {
      get { return _potentialRank; }
      set { __isset.potentialRank = true; this._potentialRank = value; }
    }


    /// <summary>
    /// Public field so a flag can be cleared in place; clearing it hides the stored value from
    /// Write, Equals, GetHashCode and ToString without zeroing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool potentialRank;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Ids 1 and 2 must match the ids Write uses; a known id with the wrong wire type, or an
        // unknown id, is skipped so its bytes are consumed and the next header is read in step.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PotentialRank = iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeCar");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.potentialRank) {
        field.Name = "potentialRank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PotentialRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCar;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field that is unset on one side and set to 0 on the other makes the two instances
      // unequal.
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.potentialRank == other.__isset.potentialRank) && ((!__isset.potentialRank) || (System.Object.Equals(PotentialRank, other.PotentialRank))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Int32 hashes to itself, so CarId 5 and PotentialRank 2 give 0^5 = 5, then 5*397 = 1985
        // and 1985^2 = 1987; an unset field contributes 0.
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.potentialRank ? 0 : PotentialRank.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCar(");
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (__isset.potentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PotentialRank: ");
        __sb.Append(PotentialRank);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
