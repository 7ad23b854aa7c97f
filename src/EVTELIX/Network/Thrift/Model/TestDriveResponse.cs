/*
 * Wraps a single CarDetails value as a Thrift response and moves it to and from a protocol stream.
 * The Details setter raises __isset.details, and Read, Write, Equals, GetHashCode and ToString all
 * consult that flag, while Write and ToString also leave out a null value. The nested struct is
 * decoded and encoded by CarDetails' own Read and Write, so this type only frames it as field 1.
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
  public partial class TestDriveResponse : TBase
  {
    private CarDetails _details;

    public TestDriveResponse() {
    }

    public CarDetails Details {
      get { return _details; }
      set { __isset.details = true; this._details = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool details;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads until the Stop field; anything other than a struct under ID 1 is skipped.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A new instance on each read replaces any CarDetails held before instead of
              // changing it.
              Details = new CarDetails();
              Details.Read(iprot);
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
      TStruct struc = new TStruct("TestDriveResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // With details never set, or set to null, only the stop marker is written, giving an empty
      // struct.
      if (Details != null && __isset.details) {
        field.Name = "details";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Details.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TestDriveResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two responses whose details flags are both false are equal whatever _details holds.
      return ((__isset.details == other.__isset.details) && ((!__isset.details) || (System.Object.Equals(Details, other.Details))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.details ? 0 : Details.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TestDriveResponse(");
      bool __first = true;
      if (Details != null && __isset.details) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Details: ");
        __sb.Append(Details== null ? "<null>" : Details.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
