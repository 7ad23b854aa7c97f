/*
 * Carries a single optional Price value across a Thrift protocol as field 1 of a struct. Assigning
 * Price through its property turns on __isset.price. That flag, together with a non-null value,
 * decides whether Write emits the field, whether Equals compares it and whether ToString shows it.
 * Read fills the object from a stream and skips unknown or mistyped fields, so the rest of the
 * struct still parses.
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
  public partial class CrewMechanicResetCooldownRequest : TBase
  {
    private Price _price;

    public CrewMechanicResetCooldownRequest() {
    }

    public Price Price {
      get { return _price; }
      // Setting the property marks the field present even when the value is null; Write and
      // ToString still leave a null Price out.
      set { __isset.price = true; this._price = value; }
    }


    /// <summary>
    /// Presence flags; a field whose backing value was never assigned through its setter counts as
    /// absent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool price;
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
              // A new Price is created for each occurrence of field 1, so a repeated field in the
              // stream replaces the earlier value rather than merging into it.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // A field with an unknown ID is consumed and dropped the same way as a field whose wire
          // type does not match.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrewMechanicResetCooldownRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicResetCooldownRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests are equal only when their presence flags match and, if set, their Price
      // values are equal; two unset fields match whatever their backing values hold.
      return ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the result is just Price's hash, or 0 when unset, since 0 * 397 ^ h = h.
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicResetCooldownRequest(");
      bool __first = true;
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
