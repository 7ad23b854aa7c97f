/*
 * Holds a car purchase request with six optional fields: a car ID, a nested price, three strings
 * and a nested customization. The class serializes the request to and from a Thrift protocol.
 * Setters raise per-field flags in __isset, and Read assigns through those setters. Write then
 * emits fields 1 to 6 in order, but only when a field is flagged and, for reference types, also
 * non-null. Equals, GetHashCode and ToString follow the same flags, so unset fields never
 * influence comparison, hashing or printing.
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
  public partial class PurchaseCarRequest : TBase
  {
    /// <summary>
    /// Backing fields. Set them only through the properties, or the matching __isset flag stays
    /// false and the value is dropped by Write.
    /// </summary>
    private int _carId;
    private Price _purchasePrice;
    private string _name;
    private string _customBuildId;
    private Customization _customization;
    private string _specialOfferId;

    public PurchaseCarRequest() {
    }

    /// <summary>
    /// CarId is a value type, so its flag alone decides whether it is sent. An explicitly assigned
    /// 0 is still written.
    /// </summary>
    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public Price PurchasePrice {
      get { return _purchasePrice; }
      set { __isset.purchasePrice = true; this._purchasePrice = value; }
    }

    /// <summary>
    /// Assigning null to a string property still raises its flag. Write and ToString also require a
    /// non-null value, so such a field is not sent or printed, yet Equals still treats it as set.
    /// </summary>
    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public string CustomBuildId {
      get { return _customBuildId; }
      set { __isset.customBuildId = true; this._customBuildId = value; }
    }

    public Customization Customization {
      get { return _customization; }
      set { __isset.customization = true; this._customization = value; }
    }

    public string SpecialOfferId {
      get { return _specialOfferId; }
      set { __isset.specialOfferId = true; this._specialOfferId = value; }
    }


    /// <summary>
    /// Presence flags, all false on construction. They are public, and clearing one hides the field
    /// from Write, Equals and the hash without erasing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool purchasePrice;
      public bool name;
      public bool customBuildId;
      public bool customization;
      public bool specialOfferId;
    }

    public void Read (TProtocol iprot)
    {
      // Loops over field headers until Stop, dispatching on numeric ID. Fields absent from the
      // input are left untouched, so reusing an instance keeps its older values.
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
            // A matching ID with a different wire type is skipped, and CarId keeps its prior value
            // and flag.
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Price is created and parses itself from the same protocol, reading the
              // nested struct through its own Stop marker.
              PurchasePrice = new Price();
              PurchasePrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Strings are accepted only with the String wire type. A field 3 sent as another type
            // is skipped and Name is left unchanged.
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              CustomBuildId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // Same nested pattern as PurchasePrice: a new Customization reads its own struct
              // from the stream.
              Customization = new Customization();
              Customization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              SpecialOfferId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised IDs are skipped whole, so extra fields do not stop parsing.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseCarRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields go out in ID order 1 to 6, each behind its flag check. A reader that matches by ID
      // does not depend on this order.
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      // Reference-typed fields need both a non-null value and the flag. A flagged null is simply
      // omitted.
      if (PurchasePrice != null && __isset.purchasePrice) {
        field.Name = "purchasePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PurchasePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (CustomBuildId != null && __isset.customBuildId) {
        field.Name = "customBuildId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomBuildId);
        oprot.WriteFieldEnd();
      }
      if (Customization != null && __isset.customization) {
        field.Name = "customization";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Customization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SpecialOfferId != null && __isset.specialOfferId) {
        field.Name = "specialOfferId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialOfferId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the struct, and the Read loop needs it to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseCarRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only if each of the six fields has the same presence on both sides and, where
      // present, equal values. Strings compare by content, and nested structs use their own
      // Equals.
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.purchasePrice == other.__isset.purchasePrice) && ((!__isset.purchasePrice) || (System.Object.Equals(PurchasePrice, other.PurchasePrice))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.customBuildId == other.__isset.customBuildId) && ((!__isset.customBuildId) || (System.Object.Equals(CustomBuildId, other.CustomBuildId))))
        && ((__isset.customization == other.__isset.customization) && ((!__isset.customization) || (System.Object.Equals(Customization, other.Customization))))
        && ((__isset.specialOfferId == other.__isset.specialOfferId) && ((!__isset.specialOfferId) || (System.Object.Equals(SpecialOfferId, other.SpecialOfferId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each line multiplies the running hash by 397 and XORs in the next set field's hash,
        // wrapping on overflow. Unset fields add 0. For example, with only SpecialOfferId set, the
        // first five steps stay at 0*397^0 = 0, so the result is just that string's hash.
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchasePrice ? 0 : PurchasePrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customBuildId ? 0 : CustomBuildId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customization ? 0 : Customization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOfferId ? 0 : SpecialOfferId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseCarRequest(");
      bool __first = true;
      // Prints only present, non-null fields, comma-separated in ID order. The __first flag
      // suppresses the separator before the first printed field.
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (PurchasePrice != null && __isset.purchasePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchasePrice: ");
        __sb.Append(PurchasePrice== null ? "<null>" : PurchasePrice.ToString());
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (CustomBuildId != null && __isset.customBuildId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomBuildId: ");
        __sb.Append(CustomBuildId);
      }
      if (Customization != null && __isset.customization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customization: ");
        __sb.Append(Customization== null ? "<null>" : Customization.ToString());
      }
      if (SpecialOfferId != null && __isset.specialOfferId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialOfferId: ");
        __sb.Append(SpecialOfferId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
