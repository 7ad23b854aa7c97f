/*
 * Wraps a single optional 64-bit SeasonLastModified value and reads and writes it as Thrift field
 * 1. Its setter raises __isset.seasonLastModified, and only that flag decides whether the value is
 * written, compared, hashed or printed.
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
  public partial class SeasonStatusRequest : TBase
  {
    private long _seasonLastModified;

    public SeasonStatusRequest() {
    }

    public long SeasonLastModified {
      get { return _seasonLastModified; }
      // Assigning 0 still marks the field as set, so it is then sent as an explicit 0 instead of
      // being omitted.
      set { __isset.seasonLastModified = true; this._seasonLastModified = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seasonLastModified;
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
            // Only an I64 field is accepted under ID 1. Any other wire type is skipped, and the
            // flag stays as it was.
            if (field.Type == TType.I64) {
              SeasonLastModified = iprot.ReadI64();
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
      TStruct struc = new TStruct("SeasonStatusRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the field is unset, only the stop marker is written, which produces an empty struct.
      if (__isset.seasonLastModified) {
        field.Name = "seasonLastModified";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SeasonLastModified);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonStatusRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.seasonLastModified == other.__isset.seasonLastModified) && ((!__isset.seasonLastModified) || (System.Object.Equals(SeasonLastModified, other.SeasonLastModified))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // long.GetHashCode XORs the high 32 bits into the low ones, so a value of 7 hashes to 7.
        // Because the running hash starts at 0, the result is 7.
        hashcode = (hashcode * 397) ^ (!__isset.seasonLastModified ? 0 : SeasonLastModified.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonStatusRequest(");
      bool __first = true;
      if (__isset.seasonLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonLastModified: ");
        __sb.Append(SeasonLastModified);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
