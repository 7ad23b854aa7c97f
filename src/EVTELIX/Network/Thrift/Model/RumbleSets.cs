/*
 * Holds a single optional 64-bit LastModified value, exchanged as Thrift field 1 with I64 type.
 * The property setter records presence in __isset.lastModified. Read fills the value from a
 * protocol stream, Write sends it only when that flag is set, and equality, hashing and the text
 * form all follow the same flag.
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
  public partial class RumbleSets : TBase
  {
    /// <summary>
    /// Write this only through LastModified, or the presence flag stays false and Write drops the
    /// value.
    /// </summary>
    private long _lastModified;

    public RumbleSets() {
    }

    public long LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool lastModified;
    }

    /// <summary>
    /// Reads field headers until the Stop marker. Field 1 is taken only when its wire type is I64;
    /// anything else, including field 1 with another type, is skipped, so mismatched or newer peers
    /// do not break parsing. Read never clears __isset, so reading into a reused instance keeps an
    /// earlier value when the stream omits field 1.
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
            if (field.Type == TType.I64) {
              LastModified = iprot.ReadI64();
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
      TStruct struc = new TStruct("RumbleSets");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastModified);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Presence flags must match before values are compared: an instance with LastModified set
    /// explicitly to 0 is not equal to a fresh one, because only the first has its flag set.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RumbleSets;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // long.GetHashCode folds the high 32 bits into the low 32, so LastModified = 5 hashes to
        // 5. An unset field also gives 0, the same as a set 0, and only Equals tells those two
        // apart.
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RumbleSets(");
      bool __first = true;
      if (__isset.lastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
