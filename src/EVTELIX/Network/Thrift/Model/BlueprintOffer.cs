/*
 * Holds an offer of an UpgradeBlueprint for one player car id, with a full price, a discounted
 * price and a discount percentage, and moves it to and from a Thrift protocol stream. Every
 * property setter also sets the matching flag in __isset. Those flags decide what Write emits,
 * what Equals compares, what GetHashCode mixes in and what ToString prints. Read fills properties
 * through the setters, so each field found on the wire is marked set, while fields absent from the
 * stream stay unset.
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
  public partial class BlueprintOffer : TBase
  {
    /// <summary>
    /// Backing fields start at 0 or null, and those defaults do not count as present until a setter
    /// has marked them in __isset.
    /// </summary>
    private long _playerCarId;
    private UpgradeBlueprint _upgradeBlueprint;
    private Price _fullPrice;
    private Price _discountPrice;
    private int _discountInPercent;

    public BlueprintOffer() {
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      // Assigning any value, including 0, marks the field present. An explicit 0 is therefore
      // written, while a never-assigned id is left out of Write.
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public UpgradeBlueprint UpgradeBlueprint {
      get { return _upgradeBlueprint; }
      // Assigning null still sets the flag. Write and ToString then skip the field because they
      // also test for null, but Equals treats two set nulls as equal.
      set { __isset.upgradeBlueprint = true; this._upgradeBlueprint = value; }
    }

    public Price FullPrice {
      get { return _fullPrice; }
      set { __isset.fullPrice = true; this._fullPrice = value; }
    }

    public Price DiscountPrice {
      get { return _discountPrice; }
      set { __isset.discountPrice = true; this._discountPrice = value; }
    }

    public int DiscountInPercent {
      get { return _discountInPercent; }
      set { __isset.discountInPercent = true; this._discountInPercent = value; }
    }


    /// <summary>
    /// The flags are public and mutable. Clearing one by hand hides the value from Write, Equals,
    /// GetHashCode and ToString without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool upgradeBlueprint;
      public bool fullPrice;
      public bool discountPrice;
      public bool discountInPercent;
    }

    /// <summary>
    /// Reads fields by ID until the Stop marker. An unknown ID, or a known ID whose wire type
    /// differs from the expected one, is skipped whole by TProtocolUtil.Skip, leaving that property
    /// and its flag unchanged. Flags are never cleared here, so a reused instance keeps values from
    /// an earlier read when the new stream omits them.
    /// </summary>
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
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh UpgradeBlueprint is attached before it reads its own struct from the
              // current stream position. If the same field ID appears again, the earlier object is
              // replaced.
              UpgradeBlueprint = new UpgradeBlueprint();
              UpgradeBlueprint.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              FullPrice = new Price();
              FullPrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              DiscountPrice = new Price();
              DiscountPrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              DiscountInPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd follows every field, whether read or skipped, so the protocol's field
        // framing stays in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, in ID order 1 to 5, and the struct fields also need a non-null
    /// value. One TField is reused, with each block setting Name, Type and ID before
    /// WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BlueprintOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      if (UpgradeBlueprint != null && __isset.upgradeBlueprint) {
        field.Name = "upgradeBlueprint";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        UpgradeBlueprint.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FullPrice != null && __isset.fullPrice) {
        field.Name = "fullPrice";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        FullPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DiscountPrice != null && __isset.discountPrice) {
        field.Name = "discountPrice";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        DiscountPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.discountInPercent) {
        field.Name = "discountInPercent";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DiscountInPercent);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when each field is either unset on both sides or set on both with equal values. A
    /// value stored behind an unset flag is ignored, and a field set on only one side makes them
    /// unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as BlueprintOffer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.upgradeBlueprint == other.__isset.upgradeBlueprint) && ((!__isset.upgradeBlueprint) || (System.Object.Equals(UpgradeBlueprint, other.UpgradeBlueprint))))
        && ((__isset.fullPrice == other.__isset.fullPrice) && ((!__isset.fullPrice) || (System.Object.Equals(FullPrice, other.FullPrice))))
        && ((__isset.discountPrice == other.__isset.discountPrice) && ((!__isset.discountPrice) || (System.Object.Equals(DiscountPrice, other.DiscountPrice))))
        && ((__isset.discountInPercent == other.__isset.discountInPercent) && ((!__isset.discountInPercent) || (System.Object.Equals(DiscountInPercent, other.DiscountInPercent))));
    }

    /// <summary>
    /// Mixes the fields in order by multiplying by 397 and then XORing, with unset fields counting
    /// as 0. Unchecked arithmetic lets overflow wrap instead of throwing. With only
    /// DiscountInPercent = 10 set, the first four steps leave 0 and the last gives 0*397 ^ 10 = 10.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeBlueprint ? 0 : UpgradeBlueprint.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.fullPrice ? 0 : FullPrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountPrice ? 0 : DiscountPrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountInPercent ? 0 : DiscountInPercent.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Shows only present fields, with __first deciding whether a comma separator is needed. With
    /// nothing set the text is BlueprintOffer().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("BlueprintOffer(");
      bool __first = true;
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (UpgradeBlueprint != null && __isset.upgradeBlueprint) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeBlueprint: ");
        __sb.Append(UpgradeBlueprint== null ? "<null>" : UpgradeBlueprint.ToString());
      }
      if (FullPrice != null && __isset.fullPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FullPrice: ");
        __sb.Append(FullPrice== null ? "<null>" : FullPrice.ToString());
      }
      if (DiscountPrice != null && __isset.discountPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountPrice: ");
        __sb.Append(DiscountPrice== null ? "<null>" : DiscountPrice.ToString());
      }
      if (__isset.discountInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountInPercent: ");
        __sb.Append(DiscountInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
