/*
 * Carries a customize request as a Thrift struct with four optional fields: a long PlayerCarId, a
 * Name string, and nested Customization and Price structs. Every property setter also raises its
 * flag in __isset. Those flags, not the values, decide what Write sends, what Equals compares,
 * what GetHashCode mixes in and what ToString prints. Read walks the incoming field headers and
 * fills properties through the same setters. A field therefore ends up marked as set exactly when
 * it arrived on the wire with the expected type, or was already set on this instance.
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
  public partial class CustomizeRequest : TBase
  {
    private long _playerCarId;
    private string _name;
    private Customization _customization;
    private Price _customizationPrice;

    public CustomizeRequest() {
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      // Any assignment marks the field as set, including 0, so 0 is still written and compared.
      // The only way to clear it is to set __isset.playerCarId to false directly.
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public Customization Customization {
      get { return _customization; }
      set { __isset.customization = true; this._customization = value; }
    }

    public Price CustomizationPrice {
      get { return _customizationPrice; }
      set { __isset.customizationPrice = true; this._customizationPrice = value; }
    }


    /// <summary>
    /// This is a public mutable struct field, so callers can reset a flag in place. For example,
    /// req.__isset.name = false drops Name from the next Write without touching its stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool name;
      public bool customization;
      public bool customizationPrice;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops over field headers until the Stop marker that Write emits at the end of every
      // struct.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields are matched by numeric ID and expected type. A known ID with a wrong type, or an
        // unknown ID, is skipped whole so differing peers can still exchange messages. Fields
        // absent from the stream keep the value and flag this instance already had, since nothing
        // is reset first.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The new instance is assigned before Read runs, which marks the field set. The
              // nested Read then consumes its own struct begin, fields and end.
              Customization = new Customization();
              Customization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CustomizationPrice = new Price();
              CustomizationPrice.Read(iprot);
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
      TStruct struc = new TStruct("CustomizeRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every header; each block overwrites its name, type and ID before
      // calling WriteFieldBegin.
      TField field = new TField();
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and a raised flag. Setting Name = null marks
      // it set, but it is still left out of the output.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Customization != null && __isset.customization) {
        field.Name = "customization";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Customization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CustomizationPrice != null && __isset.customizationPrice) {
        field.Name = "customizationPrice";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        CustomizationPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the peer's Read loop; without it the reader would keep
      // consuming bytes as field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CustomizeRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests are equal when all four flags match and every field set on both holds equal
      // values. Values of unset fields are ignored.
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.customization == other.__isset.customization) && ((!__isset.customization) || (System.Object.Equals(Customization, other.Customization))))
        && ((__isset.customizationPrice == other.__isset.customizationPrice) && ((!__isset.customizationPrice) || (System.Object.Equals(CustomizationPrice, other.CustomizationPrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running total by 397 and XORs in the field hash, or 0 when the
        // field is unset. With only PlayerCarId = 7 set, the total runs 7, 2779, 1103263 and ends
        // at 437995411.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customization ? 0 : Customization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customizationPrice ? 0 : CustomizationPrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CustomizeRequest(");
      // __first puts ", " only between printed fields, so a request with nothing set prints
      // CustomizeRequest().
      bool __first = true;
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Customization != null && __isset.customization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customization: ");
        __sb.Append(Customization== null ? "<null>" : Customization.ToString());
      }
      if (CustomizationPrice != null && __isset.customizationPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomizationPrice: ");
        __sb.Append(CustomizationPrice== null ? "<null>" : CustomizationPrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
