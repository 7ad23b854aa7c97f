/*
 * Holds three integer settings named GroupSize, TopPercent and TailPercent as Thrift I32 fields 1
 * to 3. SeasonConfig carries one of these for qualification and one per league in its map, reading
 * and writing each through the Read and Write here. The setters mark fields present, and only
 * present fields are written, compared, hashed and printed. No range is checked, so any int,
 * including negatives or values above 100, passes through unchanged.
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
  public partial class SeasonLeagueConfig : TBase
  {
    private int _groupSize;
    private int _topPercent;
    private int _tailPercent;

    public SeasonLeagueConfig() {
    }

    public int GroupSize {
      get { return _groupSize; }
      set { __isset.groupSize = true; this._groupSize = value; }
    }

    public int TopPercent {
      get { return _topPercent; }
      set { __isset.topPercent = true; this._topPercent = value; }
    }

    public int TailPercent {
      get { return _tailPercent; }
      set { __isset.tailPercent = true; this._tailPercent = value; }
    }


    /// <summary>
    /// Presence flags for the three int fields, which can't be null; they separate an unset field
    /// from one explicitly set to 0.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool groupSize;
      public bool topPercent;
      public bool tailPercent;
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
        // Each ID maps to one property; fields not in the stream keep their earlier value and
        // flag, because Read resets nothing.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // An I32 under ID 1 is stored as-is; any other type under this ID is skipped and
              // GroupSize stays unset.
              GroupSize = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TopPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TailPercent = iprot.ReadI32();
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
      TStruct struc = new TStruct("SeasonLeagueConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag guards each field, so a set 0 is written and an unset field is left out
      // entirely.
      if (__isset.groupSize) {
        field.Name = "groupSize";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GroupSize);
        oprot.WriteFieldEnd();
      }
      if (__isset.topPercent) {
        field.Name = "topPercent";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TopPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.tailPercent) {
        field.Name = "tailPercent";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TailPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonLeagueConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Configs match only when the same fields are set and the set values are equal; backing
      // values of unset fields play no part.
      return ((__isset.groupSize == other.__isset.groupSize) && ((!__isset.groupSize) || (System.Object.Equals(GroupSize, other.GroupSize))))
        && ((__isset.topPercent == other.__isset.topPercent) && ((!__isset.topPercent) || (System.Object.Equals(TopPercent, other.TopPercent))))
        && ((__isset.tailPercent == other.__isset.tailPercent) && ((!__isset.tailPercent) || (System.Object.Equals(TailPercent, other.TailPercent))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: GroupSize 50, TopPercent 10, TailPercent unset gives 50, then (50*397)^10 =
        // 19850^10 = 19840, then 19840*397 = 7876480.
        hashcode = (hashcode * 397) ^ (!__isset.groupSize ? 0 : GroupSize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.topPercent ? 0 : TopPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tailPercent ? 0 : TailPercent.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonLeagueConfig(");
      bool __first = true;
      // With GroupSize 50 and TopPercent 10 set, the text is SeasonLeagueConfig(GroupSize: 50,
      // TopPercent: 10); unset fields don't appear.
      if (__isset.groupSize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupSize: ");
        __sb.Append(GroupSize);
      }
      if (__isset.topPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TopPercent: ");
        __sb.Append(TopPercent);
      }
      if (__isset.tailPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TailPercent: ");
        __sb.Append(TailPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
