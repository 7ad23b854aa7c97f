/*
 * Wraps one optional ClanRaceStats value and moves it to and from a Thrift protocol as field 1.
 * Setting Stats also raises __isset.stats, and Write, Equals, GetHashCode and ToString all check
 * that flag. A value therefore counts as present only after it has been assigned through the
 * property or read from the wire.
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
  public partial class ClanStatsResponse : TBase
  {
    private ClanRaceStats _stats;

    public ClanStatsResponse() {
    }

    public ClanRaceStats Stats {
      get { return _stats; }
      set { __isset.stats = true; this._stats = value; }
    }


    /// <summary>
    /// Presence flag for the single field. It starts false, and only the Stats setter turns it on.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stats;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop marker that Write always appends ends the field list; without this exit the
        // loop would keep reading past the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Stats = new ClanRaceStats();
              Stats.Read(iprot);
            } else { 
              // Id 1 arriving with a non-struct wire type is consumed and dropped, so Stats and
              // its flag keep whatever they held before.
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
      TStruct struc = new TStruct("ClanStatsResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Field 1 is written only when the flag is set and the reference is non-null; either
      // condition failing leaves it out.
      if (Stats != null && __isset.stats) {
        field.Name = "stats";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Stats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClanStatsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances with Stats unset on both sides are equal whatever the stored values are; one
      // set and one unset never is.
      return ((__isset.stats == other.__isset.stats) && ((!__isset.stats) || (System.Object.Equals(Stats, other.Stats))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field, multiplying the starting 0 by 397 has no effect, so the result is
        // Stats' own hash, or 0 when unset.
        hashcode = (hashcode * 397) ^ (!__isset.stats ? 0 : Stats.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClanStatsResponse(");
      bool __first = true;
      if (Stats != null && __isset.stats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Stats: ");
        __sb.Append(Stats== null ? "<null>" : Stats.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
