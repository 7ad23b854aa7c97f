/*
 * Carries the disassemble funds amount, an I32, as field 1 of the query-car-disassemble response.
 * The DisassembleFunds setter flags the field, and Write sends it only when it is flagged. Read
 * sets it only from an I32 field with id 1 and skips anything else until the stop marker.
 * Equality, hashing and ToString ignore the value while its flag is off.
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
  public partial class CrewMechanicQueryCarDisassembleResponse : TBase
  {
    private int _disassembleFunds;

    public CrewMechanicQueryCarDisassembleResponse() {
    }

    public int DisassembleFunds {
      get { return _disassembleFunds; }
      set { __isset.disassembleFunds = true; this._disassembleFunds = value; }
    }


    /// <summary>
    /// Because the amount is an int, a flagged 0 is a real result. An unflagged 0 means the field
    /// was never set or received.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool disassembleFunds;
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
            // A field 1 sent as another type, such as I64, is skipped and leaves the funds
            // unflagged rather than truncated.
            if (field.Type == TType.I32) {
              DisassembleFunds = iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewMechanicQueryCarDisassembleResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.disassembleFunds) {
        field.Name = "disassembleFunds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DisassembleFunds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicQueryCarDisassembleResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.disassembleFunds == other.__isset.disassembleFunds) && ((!__isset.disassembleFunds) || (System.Object.Equals(DisassembleFunds, other.DisassembleFunds))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // int.GetHashCode returns the value itself, so a flagged amount of 250 hashes to 250 and
        // an unflagged one hashes to 0.
        hashcode = (hashcode * 397) ^ (!__isset.disassembleFunds ? 0 : DisassembleFunds.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicQueryCarDisassembleResponse(");
      bool __first = true;
      if (__isset.disassembleFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisassembleFunds: ");
        __sb.Append(DisassembleFunds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
