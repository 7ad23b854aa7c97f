/*
 * Carries a single integer setting, StatusRefreshIntervalInMillis, as an Apache Thrift struct with
 * field ID 1. As in the other structs, the setter marks the value as present. Read accepts the
 * value only with wire type I32, and Write, Equals, GetHashCode and ToString act on it only when
 * its flag is set.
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
  public partial class RumbleConfig : TBase
  {
    private int _statusRefreshIntervalInMillis;

    public RumbleConfig() {
    }

    public int StatusRefreshIntervalInMillis {
      get { return _statusRefreshIntervalInMillis; }
      // The setter accepts any int, including 0 or negative numbers; no range is enforced here.
      set { __isset.statusRefreshIntervalInMillis = true; this._statusRefreshIntervalInMillis = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool statusRefreshIntervalInMillis;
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
            if (field.Type == TType.I32) {
              // The integer is stored unchanged. If the field is absent or has the wrong type, the
              // property stays 0 and unset, so a caller can tell the difference only through
              // __isset.statusRefreshIntervalInMillis.
              StatusRefreshIntervalInMillis = iprot.ReadI32();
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
      TStruct struc = new TStruct("RumbleConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The value is written only when flagged, so an explicit 0 is sent while an unset interval
      // is omitted.
      if (__isset.statusRefreshIntervalInMillis) {
        field.Name = "statusRefreshIntervalInMillis";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StatusRefreshIntervalInMillis);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RumbleConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The two are equal when the interval is unset on both sides, or set on both to the same
      // number; a set 0 does not equal an unset field.
      return ((__isset.statusRefreshIntervalInMillis == other.__isset.statusRefreshIntervalInMillis) && ((!__isset.statusRefreshIntervalInMillis) || (System.Object.Equals(StatusRefreshIntervalInMillis, other.StatusRefreshIntervalInMillis))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the interval set to 1000, the hash is (0*397)^1000 = 1000; with it unset, the hash
        // stays 0.
        hashcode = (hashcode * 397) ^ (!__isset.statusRefreshIntervalInMillis ? 0 : StatusRefreshIntervalInMillis.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RumbleConfig(");
      bool __first = true;
      if (__isset.statusRefreshIntervalInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatusRefreshIntervalInMillis: ");
        __sb.Append(StatusRefreshIntervalInMillis);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
