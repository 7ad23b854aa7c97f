/*
 * Holds one priced asset record with three on/off flags and converts it to and from a Thrift
 * protocol stream as a struct with fields 1 to 6. Every property setter also raises a matching
 * flag in __isset. Those flags, not the values, decide what Write emits, what Equals compares,
 * what GetHashCode mixes in and what ToString prints. Read assigns through the same setters, so a
 * decoded field is flagged just as if a caller had set it, and fields absent from the stream keep
 * their earlier value and flag. Write and Read must agree on each field's ID and wire type.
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
  public partial class CustomizationAsset : TBase
  {
    /// <summary>
    /// The backing fields hold only values; whether each one counts as present is tracked
    /// separately in __isset, so a default 0 or false is neither sent nor compared until it is
    /// assigned.
    /// </summary>
    private int _id;
    private Price _price;
    private Price _paintPrice;
    private bool _hidden;
    private bool _vip;
    private bool _buyingUnlockable;

    public CustomizationAsset() {
    }

    public int Id {
      get { return _id; }
      // Assigning any value, even 0, marks the field present, so Write sends it from then on.
      set { __isset.id = true; this._id = value; }
    }

    public Price Price {
      get { return _price; }
      // The flag is raised even when null is assigned; Write and ToString still skip a null Price
      // because they also test for null.
      set { __isset.price = true; this._price = value; }
    }

    public Price PaintPrice {
      get { return _paintPrice; }
      set { __isset.paintPrice = true; this._paintPrice = value; }
    }

    public bool Hidden {
      get { return _hidden; }
      set { __isset.hidden = true; this._hidden = value; }
    }

    public bool Vip {
      get { return _vip; }
      set { __isset.vip = true; this._vip = value; }
    }

    public bool BuyingUnlockable {
      get { return _buyingUnlockable; }
      set { __isset.buyingUnlockable = true; this._buyingUnlockable = value; }
    }


    /// <summary>
    /// This field is public and mutable, so clearing a flag by hand drops that field from Write,
    /// Equals, GetHashCode and ToString without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool price;
      public bool paintPrice;
      public bool hidden;
      public bool vip;
      public bool buyingUnlockable;
    }

    /// <summary>
    /// The loop reads fields until the Stop marker and dispatches on field ID. An unknown ID, or a
    /// known ID with an unexpected wire type, is skipped rather than failing, so the rest of the
    /// struct still decodes.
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
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Price is allocated and assigned first, which raises the flag, and is then
              // filled from the stream by its own Read.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PaintPrice = new Price();
              PaintPrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Hidden = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Vip = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              BuyingUnlockable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every field is closed here, whether it was handled or skipped, so the protocol stays
        // aligned for the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only flagged fields, in ID order, and reuses one TField descriptor for all of them;
    /// the reference-typed price fields also need a non-null value. For example, a new object with
    /// only Vip = false assigned emits just field 5, followed by the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CustomizationAsset");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PaintPrice != null && __isset.paintPrice) {
        field.Name = "paintPrice";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        PaintPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.hidden) {
        field.Name = "hidden";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Hidden);
        oprot.WriteFieldEnd();
      }
      if (__isset.vip) {
        field.Name = "vip";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Vip);
        oprot.WriteFieldEnd();
      }
      if (__isset.buyingUnlockable) {
        field.Name = "buyingUnlockable";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(BuyingUnlockable);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop; without it a reader would take whatever follows
      // as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two objects match only if each field's flag agrees and, where a field is flagged, the values
    /// agree. So an object with Hidden = false assigned differs from one where Hidden was never
    /// set, even though both hold false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CustomizationAsset;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.paintPrice == other.__isset.paintPrice) && ((!__isset.paintPrice) || (System.Object.Equals(PaintPrice, other.PaintPrice))))
        && ((__isset.hidden == other.__isset.hidden) && ((!__isset.hidden) || (System.Object.Equals(Hidden, other.Hidden))))
        && ((__isset.vip == other.__isset.vip) && ((!__isset.vip) || (System.Object.Equals(Vip, other.Vip))))
        && ((__isset.buyingUnlockable == other.__isset.buyingUnlockable) && ((!__isset.buyingUnlockable) || (System.Object.Equals(BuyingUnlockable, other.BuyingUnlockable))));
    }

    /// <summary>
    /// Each flagged field is folded in by multiplying by 397 and then XOR-ing, and unset fields
    /// contribute 0; unchecked lets the product wrap. With only Id = 1 set, the running value is 1,
    /// then 397 and 157609 after the two unset price fields, and later steps wrap past the int
    /// range.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.paintPrice ? 0 : PaintPrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hidden ? 0 : Hidden.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vip ? 0 : Vip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.buyingUnlockable ? 0 : BuyingUnlockable.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the flagged fields in ID order as Name: value, and __first makes sure commas appear
    /// only between entries; with only Id = 7 set the result is CustomizationAsset(Id: 7).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CustomizationAsset(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (PaintPrice != null && __isset.paintPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PaintPrice: ");
        __sb.Append(PaintPrice== null ? "<null>" : PaintPrice.ToString());
      }
      if (__isset.hidden) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Hidden: ");
        __sb.Append(Hidden);
      }
      if (__isset.vip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Vip: ");
        __sb.Append(Vip);
      }
      if (__isset.buyingUnlockable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuyingUnlockable: ");
        __sb.Append(BuyingUnlockable);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
