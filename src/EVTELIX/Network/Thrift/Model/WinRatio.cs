/*
 * Holds a Thrift struct with two optional 32-bit counters, TotalRaces and WonRaces, and moves them
 * through a TProtocol under field IDs 1 and 2. Setters flag each field in __isset, and the flags
 * decide what is written, compared, hashed and printed. The struct stores the two numbers as
 * given: it computes no ratio and does not check that WonRaces stays within TotalRaces.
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
  public partial class WinRatio : TBase
  {
    /// <summary>
    /// Both counters default to 0 and are sent only once flagged.
    /// </summary>
    private int _totalRaces;
    private int _wonRaces;

    public WinRatio() {
    }

    public int TotalRaces {
      get { return _totalRaces; }
      // No range check is made, so negative values are stored and sent as they are.
      set { __isset.totalRaces = true; this._totalRaces = value; }
    }

    public int WonRaces {
      get { return _wonRaces; }
      set { __isset.wonRaces = true; this._wonRaces = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool totalRaces;
      public bool wonRaces;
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
            // Each counter is taken only when its wire type is I32; otherwise it is skipped and
            // remains unset.
            if (field.Type == TType.I32) {
              TotalRaces = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              WonRaces = iprot.ReadI32();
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
      TStruct struc = new TStruct("WinRatio");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.totalRaces) {
        field.Name = "totalRaces";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalRaces);
        oprot.WriteFieldEnd();
      }
      // The two fields are independent, so either one may be written without the other.
      if (__isset.wonRaces) {
        field.Name = "wonRaces";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WonRaces);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as WinRatio;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both the flag and the value of each counter must match on both sides, and an unset
      // counter's stored value is ignored.
      return ((__isset.totalRaces == other.__isset.totalRaces) && ((!__isset.totalRaces) || (System.Object.Equals(TotalRaces, other.TotalRaces))))
        && ((__isset.wonRaces == other.__isset.wonRaces) && ((!__isset.wonRaces) || (System.Object.Equals(WonRaces, other.WonRaces))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // TotalRaces = 10 and WonRaces = 4 give 0*397 ^ 10 = 10, then 10*397 = 3970 and 3970 ^ 4 =
        // 3974.
        hashcode = (hashcode * 397) ^ (!__isset.totalRaces ? 0 : TotalRaces.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wonRaces ? 0 : WonRaces.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("WinRatio(");
      bool __first = true;
      if (__isset.totalRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalRaces: ");
        __sb.Append(TotalRaces);
      }
      if (__isset.wonRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WonRaces: ");
        __sb.Append(WonRaces);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
