/*
 * Describes one tuning level together with an install Price and a sale Price, and converts them to
 * and from a Thrift stream. SuspensionTuningAttributes uses these as its leaf values. Level is an
 * enum value type, so only its __isset flag guards it, while each Price reference is written only
 * when it is flagged and non-null. Read assigns through the setters, so every field found in the
 * stream becomes flagged, and the prices are parsed and written by Price's own Read and Write.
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
  public partial class SuspensionTuningAttribute : TBase
  {
    /// <summary>
    /// This defaults to the enum's zero value until it is set, so whether a level was supplied is
    /// told by __isset.level and not by this value.
    /// </summary>
    private SuspensionTuningLevel _level;
    private Price _installPrice;
    private Price _salePrice;

    public SuspensionTuningAttribute() {
    }

    public SuspensionTuningLevel Level {
      get { return _level; }
      set { __isset.level = true; this._level = value; }
    }

    public Price InstallPrice {
      get { return _installPrice; }
      set { __isset.installPrice = true; this._installPrice = value; }
    }

    public Price SalePrice {
      get { return _salePrice; }
      set { __isset.salePrice = true; this._salePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool level;
      public bool installPrice;
      public bool salePrice;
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
              // Any integer is accepted and cast to the enum without a range check.
              Level = (SuspensionTuningLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Price replaces the reference instead of being read into the old object, so
              // other holders of the previous Price are unaffected.
              InstallPrice = new Price();
              InstallPrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              SalePrice = new Price();
              SalePrice.Read(iprot);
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
      TStruct struc = new TStruct("SuspensionTuningAttribute");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag is checked because Level cannot be null.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Level);
        oprot.WriteFieldEnd();
      }
      // A Price that is flagged but null is left out, so a round trip turns "set to null" into
      // "absent".
      if (InstallPrice != null && __isset.installPrice) {
        field.Name = "installPrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        InstallPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SalePrice != null && __isset.salePrice) {
        field.Name = "salePrice";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SalePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuningAttribute;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Level is compared by boxed enum equality. The prices go through System.Object.Equals,
      // which returns true for two nulls and otherwise calls Price's Equals.
      return ((__isset.level == other.__isset.level) && ((!__isset.level) || (System.Object.Equals(Level, other.Level))))
        && ((__isset.installPrice == other.__isset.installPrice) && ((!__isset.installPrice) || (System.Object.Equals(InstallPrice, other.InstallPrice))))
        && ((__isset.salePrice == other.__isset.salePrice) && ((!__isset.salePrice) || (System.Object.Equals(SalePrice, other.SalePrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Three fields fold as ((l*397) ^ i)*397 ^ s, where l, i and s are the field hashes, or 0
        // when a field is unflagged.
        hashcode = (hashcode * 397) ^ (!__isset.level ? 0 : Level.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.installPrice ? 0 : InstallPrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.salePrice ? 0 : SalePrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuningAttribute(");
      bool __first = true;
      // Level prints whenever it is flagged, while each price must also be non-null to appear.
      if (__isset.level) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Level: ");
        __sb.Append(Level);
      }
      if (InstallPrice != null && __isset.installPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstallPrice: ");
        __sb.Append(InstallPrice== null ? "<null>" : InstallPrice.ToString());
      }
      if (SalePrice != null && __isset.salePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalePrice: ");
        __sb.Append(SalePrice== null ? "<null>" : SalePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
