/*
 * Holds a test-drive request made of a car id, a Price and a custom build id string, and converts
 * it to and from a Thrift protocol stream. Each property setter raises a matching flag in __isset,
 * and those flags, not the stored values, decide what Write sends, what Equals compares, what
 * GetHashCode mixes in and what ToString prints. Read walks the incoming fields by ID until the
 * stop marker and routes each known one through its setter, so the flag is raised as the value
 * arrives. The nested Price is read and written by that type's own Read and Write.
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
  public partial class TestDriveRequest : TBase
  {
    private int _carId;
    private Price _testDrivePrice;
    private string _carCustomBuildId;

    public TestDriveRequest() {
    }

    public int CarId {
      get { return _carId; }
      // Assigning any value, including 0, marks the field present; only writing __isset.carId =
      // false directly makes it absent again.
      set { __isset.carId = true; this._carId = value; }
    }

    public Price TestDrivePrice {
      get { return _testDrivePrice; }
      set { __isset.testDrivePrice = true; this._testDrivePrice = value; }
    }

    public string CarCustomBuildId {
      get { return _carCustomBuildId; }
      set { __isset.carCustomBuildId = true; this._carCustomBuildId = value; }
    }


    /// <summary>
    /// Public so callers can check or clear presence directly; a new instance has every flag false,
    /// so Write then emits an empty struct.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool testDrivePrice;
      public bool carCustomBuildId;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order; the loop ends only on a Stop field, and ReadFieldEnd
      // follows every field, skipped ones included.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with the right ID but an unexpected wire type is skipped, not read, so CarId
            // and its flag keep whatever they held before.
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Price is assigned before it reads, which raises the flag and replaces any
              // earlier instance instead of changing it.
              TestDrivePrice = new Price();
              TestDrivePrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              CarCustomBuildId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so extra fields from a peer do not stop decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TestDriveRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a raised flag and a non-null value; a null assigned through the
      // setter is left out.
      if (TestDrivePrice != null && __isset.testDrivePrice) {
        field.Name = "testDrivePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        TestDrivePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarCustomBuildId != null && __isset.carCustomBuildId) {
        field.Name = "carCustomBuildId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarCustomBuildId);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's loop, so it is always written, even for an empty
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TestDriveRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field is compared only when both sides agree on its flag; when both flags are false the
      // stored values are ignored, so two new instances are equal.
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.testDrivePrice == other.__isset.testDrivePrice) && ((!__isset.testDrivePrice) || (System.Object.Equals(TestDrivePrice, other.TestDrivePrice))))
        && ((__isset.carCustomBuildId == other.__isset.carCustomBuildId) && ((!__isset.carCustomBuildId) || (System.Object.Equals(CarCustomBuildId, other.CarCustomBuildId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Starts at 0, and for each field multiplies by 397 and XORs in the field's hash, using 0
        // for unset fields; unchecked lets the multiplication wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.testDrivePrice ? 0 : TestDrivePrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carCustomBuildId ? 0 : CarCustomBuildId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TestDriveRequest(");
      // __first keeps the comma off the first printed field; with nothing set the result is just
      // "TestDriveRequest()".
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (TestDrivePrice != null && __isset.testDrivePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TestDrivePrice: ");
        __sb.Append(TestDrivePrice== null ? "<null>" : TestDrivePrice.ToString());
      }
      if (CarCustomBuildId != null && __isset.carCustomBuildId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarCustomBuildId: ");
        __sb.Append(CarCustomBuildId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
