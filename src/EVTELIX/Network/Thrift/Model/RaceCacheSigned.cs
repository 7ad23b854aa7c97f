/*
 * Carries one optional byte array, RaceCache, as Thrift field 1 and reads or writes it through a
 * protocol. The __isset.raceCache flag raised by the property decides presence for Equals,
 * GetHashCode and ToString. Write and ToString also require the array to be non-null.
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
  public partial class RaceCacheSigned : TBase
  {
    private byte[] _raceCache;

    public RaceCacheSigned() {
    }

    public byte[] RaceCache {
      get { return _raceCache; }
      // Assigning null still raises the flag; Write then omits field 1, but Equals still treats
      // the field as set.
      set { __isset.raceCache = true; this._raceCache = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceCache;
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
            // Binary data travels under the String wire type, so that is the type accepted here;
            // any other type for id 1 is skipped and leaves the flag as it was.
            if (field.Type == TType.String) {
              RaceCache = iprot.ReadBinary();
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
      TStruct struc = new TStruct("RaceCacheSigned");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RaceCache != null && __isset.raceCache) {
        field.Name = "raceCache";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(RaceCache);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when field 1 is omitted, giving an empty struct that the
      // reader's loop can still end on.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceCacheSigned;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.raceCache == other.__isset.raceCache) && ((!__isset.raceCache) || (System.Object.Equals(RaceCache, other.RaceCache))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.raceCache ? 0 : RaceCache.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceCacheSigned(");
      bool __first = true;
      if (RaceCache != null && __isset.raceCache) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCache: ");
        __sb.Append(RaceCache);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
