/*
 * Carries a clan's rank and point total as two optional I32 fields, with IDs 1 and 2, encoded and
 * decoded through a Thrift protocol. Setters mark presence in __isset. Read populates only the
 * fields whose ID and wire type both match. Write, Equals, GetHashCode and ToString use the flags
 * to decide which values exist.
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
  public partial class ClanRank : TBase
  {
    private int _rank;
    private int _points;

    public ClanRank() {
    }

    public int Rank {
      get { return _rank; }
      set { __isset.rank = true; this._rank = value; }
    }

    public int Points {
      get { return _points; }
      set { __isset.points = true; this._points = value; }
    }


    /// <summary>
    /// A newly constructed ClanRank has both flags false, so Write emits an empty struct and
    /// ToString returns "ClanRank()".
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool rank;
      public bool points;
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
        // Unknown IDs fall to the default branch and are skipped, so a sender that adds new fields
        // does not break this reader.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Points = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClanRank");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in ID order. Each header reuses the same TField instance, with its
      // name, type and ID overwritten for every field.
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.points) {
        field.Name = "points";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Points);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClanRank;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.rank == other.__isset.rank) && ((!__isset.rank) || (System.Object.Equals(Rank, other.Rank))))
        && ((__isset.points == other.__isset.points) && ((!__isset.points) || (System.Object.Equals(Points, other.Points))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example with rank 3 and points 10 both set: the first step gives (0*397)^3 = 3.
        // The next step gives (3*397)^10 = 1191^10 = 1197.
        hashcode = (hashcode * 397) ^ (!__isset.rank ? 0 : Rank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.points ? 0 : Points.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClanRank(");
      bool __first = true;
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      // The comma is added only after an earlier field has printed, so an instance without a rank
      // shows "ClanRank(Points: 10)".
      if (__isset.points) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Points: ");
        __sb.Append(Points);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
