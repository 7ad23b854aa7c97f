/*
 * Carries one optional error code, sent as Thrift field 1 with I32 type and read back as a
 * ResponseError. Setting Error turns on __isset.error, and that flag alone decides whether Write
 * emits the field, whether Equals and GetHashCode consider it, and whether ToString prints it. A
 * response read from a stream without field 1 keeps the flag false.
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
  public partial class RumbleLeaveResponse : TBase
  {
    /// <summary>
    /// Assign this only through Error; a direct assignment leaves __isset.error false, so the value
    /// would be dropped by Write and ignored by Equals.
    /// </summary>
    private ResponseError _error;

    public RumbleLeaveResponse() {
    }

    public ResponseError Error {
      get { return _error; }
      // Any assignment marks the field present, even the enum's default value, so an explicit
      // default is still written to the wire.
      set { __isset.error = true; this._error = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool error;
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
              // The int is cast to ResponseError without a range check, so a code with no named
              // member still lands in Error as a raw number.
              Error = (ResponseError)iprot.ReadI32();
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
      TStruct struc = new TStruct("RumbleLeaveResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.error) {
        field.Name = "error";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RumbleLeaveResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the combine step gives just Error's hash (0 * 397 ^ h = h), or 0 when the
        // field is unset.
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RumbleLeaveResponse(");
      bool __first = true;
      if (__isset.error) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Error: ");
        __sb.Append(Error);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
