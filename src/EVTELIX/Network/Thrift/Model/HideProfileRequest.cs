/*
 * Carries a boolean Hide and an optional nested Price as a Thrift struct. Read assigns field 1
 * from a Bool and builds a new Price for field 2 through that type's own Read. Write sends Hide
 * whenever its flag is set, and sends Price only when it is set and non-null. Hide defaults to
 * false, so its flag is what separates an explicit false from an absent value, and Equals,
 * GetHashCode and ToString all respect that flag.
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
  public partial class HideProfileRequest : TBase
  {
    private bool _hide;
    private Price _price;

    public HideProfileRequest() {
    }

    public bool Hide {
      get { return _hide; }
      // Setting false still raises the flag, so false is then written.
      set { __isset.hide = true; this._hide = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool hide;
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
            if (field.Type == TType.Bool) {
              // A Hide field of any other type is skipped and leaves the flag down.
              Hide = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Any earlier Price is replaced, and the nested Read consumes its fields up to its
              // own Stop marker.
              Price = new Price();
              Price.Read(iprot);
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
      TStruct struc = new TStruct("HideProfileRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.hide) {
        field.Name = "hide";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Hide);
        oprot.WriteFieldEnd();
      }
      // A Price that is set but null is left out of the stream.
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as HideProfileRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Hide is compared as a bool, and Price through its own Equals, when both sides have the
      // field.
      return ((__isset.hide == other.__isset.hide) && ((!__isset.hide) || (System.Object.Equals(Hide, other.Hide))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only Hide = true set, the bool hashes as 1, giving (0 * 397) ^ 1 = 1 and then 1 *
        // 397 ^ 0 = 397.
        hashcode = (hashcode * 397) ^ (!__isset.hide ? 0 : Hide.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("HideProfileRequest(");
      bool __first = true;
      if (__isset.hide) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Hide: ");
        __sb.Append(Hide);
      }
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
