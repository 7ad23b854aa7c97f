/*
 * Holds a GiftType and an integer OpenTime as a Thrift struct. Both are optional and both travel
 * as 32-bit integers on the wire. Read fills them from fields 1 and 2 until the Stop marker, and
 * Write, Equals, GetHashCode and ToString include only fields whose __isset flag is up. Both are
 * value types and read as 0 when unset, so the flag is the only way to tell an unset field from an
 * explicit 0.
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
  public partial class Gift : TBase
  {
    private GiftType _type;
    private int _openTime;

    public Gift() {
    }

    public GiftType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public int OpenTime {
      get { return _openTime; }
      set { __isset.openTime = true; this._openTime = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool type;
      public bool openTime;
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
              // Any 32-bit value is cast to GiftType without a range check, so an unknown number
              // is kept as an enum value with no named member.
              Type = (GiftType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // OpenTime is stored as received, with no conversion or bounds applied.
              OpenTime = iprot.ReadI32();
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
      TStruct struc = new TStruct("Gift");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The enum is sent as its underlying int, matching the cast in Read.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.openTime) {
        field.Name = "openTime";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpenTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Gift;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Type is compared as an enum value and OpenTime as an int, each only when both sides have
      // it set.
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.openTime == other.__isset.openTime) && ((!__isset.openTime) || (System.Object.Equals(OpenTime, other.OpenTime))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only OpenTime = 5 set, the first step gives (0 * 397) ^ 0 = 0 and the second gives
        // (0 * 397) ^ 5 = 5.
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.openTime ? 0 : OpenTime.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Gift(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.openTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpenTime: ");
        __sb.Append(OpenTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
