/*
 * Combines a 64-bit TeamId with a nested Price struct and moves them through a Thrift protocol as
 * fields 1 and 2. Each setter raises its own __isset flag. Write sends TeamId whenever it is
 * flagged, and sends Price only when it is flagged and non-null, delegating the Price fields to
 * Price.Write. Read matches fields by ID, creates a new Price for field 2, lets Price.Read consume
 * the nested struct, and skips anything it does not recognise.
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
  public partial class TeamJoinRequest : TBase
  {
    private long _teamId;
    private Price _price;

    public TeamJoinRequest() {
    }

    public long TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamId;
      public bool price;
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The nested Price reads up to its own Stop marker, so control returns here
              // positioned for this struct's ReadFieldEnd.
              Price = new Price();
              Price.Read(iprot);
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
      TStruct struc = new TStruct("TeamJoinRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      // Setting Price to null raises the flag but writes nothing, so the receiver ends up with
      // Price unset.
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamJoinRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // TeamId is mixed in first and Price second, each step using the 397 multiplier, so two
        // distinct instances holding equal values produce the same hash.
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamJoinRequest(");
      bool __first = true;
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
      }
      // A null or unset Price is left out, so an instance with only TeamId 9 prints as
      // TeamJoinRequest(TeamId: 9).
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
