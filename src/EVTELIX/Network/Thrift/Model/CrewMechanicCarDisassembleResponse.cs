/*
 * Wraps the Prize returned after a car is disassembled and serializes it as struct field 1. Read
 * creates a fresh Prize and lets it consume its own nested fields before ReadFieldEnd is called.
 * Write, Equals, GetHashCode and ToString all consult the __isset flag that the Prize setter turns
 * on.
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
  public partial class CrewMechanicCarDisassembleResponse : TBase
  {
    private Prize _prize;

    public CrewMechanicCarDisassembleResponse() {
    }

    public Prize Prize {
      get { return _prize; }
      set { __isset.prize = true; this._prize = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool prize;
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
            if (field.Type == TType.Struct) {
              // A new Prize is made for each occurrence of field 1, so a repeated field replaces
              // the earlier object instead of merging into it.
              Prize = new Prize();
              Prize.Read(iprot);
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
      TStruct struc = new TStruct("CrewMechanicCarDisassembleResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The field is skipped when it is unset or null. The WriteFieldStop that follows is still
      // always written, so the reader's loop can end.
      if (Prize != null && __isset.prize) {
        field.Name = "prize";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Prize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicCarDisassembleResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality checks the flag first. When both sides are flagged, Object.Equals defers to
      // Prize's own Equals, and two null prizes compare equal.
      return ((__isset.prize == other.__isset.prize) && ((!__isset.prize) || (System.Object.Equals(Prize, other.Prize))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.prize ? 0 : Prize.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicCarDisassembleResponse(");
      bool __first = true;
      if (Prize != null && __isset.prize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prize: ");
        __sb.Append(Prize== null ? "<null>" : Prize.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
