/*
 * Holds a store catalogue snapshot: a version number, three product lists, a list of prize boxes,
 * prize-box lists keyed by Tier, an int per License and a flag, each tracked by an is-set flag in
 * __isset. Read fills the fields from a Thrift protocol stream, and Write sends them back in the
 * same field-ID layout. Every property setter raises its flag, and the flags then decide what
 * Write sends, what Equals and GetHashCode compare and what ToString prints. A field whose flag is
 * false is treated as absent even if its backing field holds a value.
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
  public partial class PurchaseProducts : TBase
  {
    /// <summary>
    /// Backing fields count only together with their __isset flag; a stale value behind a false
    /// flag is never written, compared or printed.
    /// </summary>
    private long _version;
    private List<PurchaseProduct> _products;
    private List<PurchaseProduct> _featuredProducts;
    private List<PurchaseProduct> _vipOnlyProducts;
    private List<PurchasePrizeBox> _prizeBoxes;
    /// <summary>
    /// Keys travel as 32-bit integers and are cast to and from Tier; each key maps to its own list
    /// of prize boxes.
    /// </summary>
    private Dictionary<Tier, List<PurchasePrizeBox>> _featuredPrizeBoxes;
    /// <summary>
    /// Both the License key and the int value are sent as I32 on the wire.
    /// </summary>
    private Dictionary<License, int> _cashMultiplier;
    private bool _specialTabEnabled;

    public PurchaseProducts() {
    }

    /// <summary>
    /// Each setter raises the flag even for a default or null value, so assigning null to a
    /// collection marks it set; only writing to __isset directly can lower a flag again.
    /// </summary>
    public long Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public List<PurchaseProduct> Products {
      get { return _products; }
      set { __isset.products = true; this._products = value; }
    }

    public List<PurchaseProduct> FeaturedProducts {
      get { return _featuredProducts; }
      set { __isset.featuredProducts = true; this._featuredProducts = value; }
    }

    public List<PurchaseProduct> VipOnlyProducts {
      get { return _vipOnlyProducts; }
      set { __isset.vipOnlyProducts = true; this._vipOnlyProducts = value; }
    }

    public List<PurchasePrizeBox> PrizeBoxes {
      get { return _prizeBoxes; }
      set { __isset.prizeBoxes = true; this._prizeBoxes = value; }
    }

    public Dictionary<Tier, List<PurchasePrizeBox>> FeaturedPrizeBoxes {
      get { return _featuredPrizeBoxes; }
      set { __isset.featuredPrizeBoxes = true; this._featuredPrizeBoxes = value; }
    }

    public Dictionary<License, int> CashMultiplier {
      get { return _cashMultiplier; }
      set { __isset.cashMultiplier = true; this._cashMultiplier = value; }
    }

    public bool SpecialTabEnabled {
      get { return _specialTabEnabled; }
      set { __isset.specialTabEnabled = true; this._specialTabEnabled = value; }
    }


    /// <summary>
    /// Isset is a struct stored in a field, so code such as __isset.products = false on this object
    /// changes it, while changing a copied-out Isset changes nothing here.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool products;
      public bool featuredProducts;
      public bool vipOnlyProducts;
      public bool prizeBoxes;
      public bool featuredPrizeBoxes;
      public bool cashMultiplier;
      public bool specialTabEnabled;
    }

    /// <summary>
    /// Reads fields until the Stop marker and assigns only those present with the expected type.
    /// Fields missing from the stream keep whatever value and flag the object already had, so
    /// reading into a reused instance can leave older data flagged as set.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop field ends the struct before ReadFieldEnd, matching the single WriteFieldStop
        // that Write emits last.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields are matched by numeric ID, not by name, so the IDs here must stay in step with
        // those in Write.
        switch (field.ID)
        {
          case 1:
            // On a type mismatch the value is skipped and the property is not assigned, so its
            // flag is not raised by this field.
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so if field 2 appears twice in a stream
              // only the last copy survives.
              Products = new List<PurchaseProduct>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, and the loop reads exactly that
                // many nested structs, each consuming its own fields up to its own Stop.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PurchaseProduct _elem3 = new PurchaseProduct();
                  _elem3.Read(iprot);
                  Products.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              FeaturedProducts = new List<PurchaseProduct>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  PurchaseProduct _elem6 = new PurchaseProduct();
                  _elem6.Read(iprot);
                  FeaturedProducts.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              VipOnlyProducts = new List<PurchaseProduct>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  PurchaseProduct _elem9 = new PurchaseProduct();
                  _elem9.Read(iprot);
                  VipOnlyProducts.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              PrizeBoxes = new List<PurchasePrizeBox>();
              {
                TList _list10 = iprot.ReadListBegin();
                for(int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  PurchasePrizeBox _elem12 = new PurchasePrizeBox();
                  _elem12.Read(iprot);
                  PrizeBoxes.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              // The outer map holds, for each entry, an I32 key followed by a whole nested list,
              // read in that order.
              FeaturedPrizeBoxes = new Dictionary<Tier, List<PurchasePrizeBox>>();
              {
                TMap _map13 = iprot.ReadMapBegin();
                for(int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  // The wire integer is cast to Tier as it stands.
                  Tier _key15 = (Tier)iprot.ReadI32();
                  List<PurchasePrizeBox> _val16 = new List<PurchasePrizeBox>();
                  {
                    TList _list17 = iprot.ReadListBegin();
                    for(int _i18 = 0; _i18 < _list17.Count; ++_i18)
                    {
                      PurchasePrizeBox _elem19 = new PurchasePrizeBox();
                      _elem19.Read(iprot);
                      _val16.Add(_elem19);
                    }
                    iprot.ReadListEnd();
                  }
                  // The indexer assignment means a repeated key overwrites the earlier entry
                  // instead of throwing, so the last list for a Tier wins.
                  FeaturedPrizeBoxes[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              CashMultiplier = new Dictionary<License, int>();
              {
                TMap _map20 = iprot.ReadMapBegin();
                for(int _i21 = 0; _i21 < _map20.Count; ++_i21)
                {
                  // Key and value are both read as I32, in the same order Write emits them.
                  License _key22 = (License)iprot.ReadI32();
                  int _val23 = iprot.ReadI32();
                  // As with the Tier map, a duplicate License key keeps only the last value.
                  CashMultiplier[_key22] = _val23;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              SpecialTabEnabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so a stream carrying extra fields still reads without
          // error.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits flagged fields in ascending ID order from 1 to 8, then a Stop marker; fields with a
    /// false flag leave no trace in the output.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseProducts");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The scalars Version and SpecialTabEnabled need only their flag, since a value type has no
      // null case.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      // Collections need both a raised flag and a non-null value; a collection set to null is
      // omitted, so the reader sees it as absent.
      if (Products != null && __isset.products) {
        field.Name = "products";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The count goes into the header before the elements, so the list must not change while
          // it is being written or the header would not match the elements that follow.
          oprot.WriteListBegin(new TList(TType.Struct, Products.Count));
          foreach (PurchaseProduct _iter24 in Products)
          {
            _iter24.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FeaturedProducts != null && __isset.featuredProducts) {
        field.Name = "featuredProducts";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FeaturedProducts.Count));
          foreach (PurchaseProduct _iter25 in FeaturedProducts)
          {
            _iter25.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VipOnlyProducts != null && __isset.vipOnlyProducts) {
        field.Name = "vipOnlyProducts";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, VipOnlyProducts.Count));
          foreach (PurchaseProduct _iter26 in VipOnlyProducts)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PrizeBoxes != null && __isset.prizeBoxes) {
        field.Name = "prizeBoxes";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PrizeBoxes.Count));
          foreach (PurchasePrizeBox _iter27 in PrizeBoxes)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FeaturedPrizeBoxes != null && __isset.featuredPrizeBoxes) {
        field.Name = "featuredPrizeBoxes";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and List values; each value then gets its own list
          // header with Struct elements and its own count.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, FeaturedPrizeBoxes.Count));
          // Entries follow the dictionary's enumeration order; Read rebuilds them by key, so the
          // order does not matter to it.
          foreach (Tier _iter28 in FeaturedPrizeBoxes.Keys)
          {
            oprot.WriteI32((int)_iter28);
            {
              oprot.WriteListBegin(new TList(TType.Struct, FeaturedPrizeBoxes[_iter28].Count));
              foreach (PurchasePrizeBox _iter29 in FeaturedPrizeBoxes[_iter28])
              {
                _iter29.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CashMultiplier != null && __isset.cashMultiplier) {
        field.Name = "cashMultiplier";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // Both key and value go out as I32, matching the two ReadI32 calls in Read.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, CashMultiplier.Count));
          foreach (License _iter30 in CashMultiplier.Keys)
          {
            oprot.WriteI32((int)_iter30);
            oprot.WriteI32(CashMultiplier[_iter30]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.specialTabEnabled) {
        field.Name = "specialTabEnabled";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SpecialTabEnabled);
        oprot.WriteFieldEnd();
      }
      // Without this Stop marker the Read loop on the other side would not know where the struct
      // ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when all eight flags match and, for each raised flag, the values
    /// match; fields whose flag is false on both sides are ignored. Collections are compared with
    /// TCollections.Equals and scalars with Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PurchaseProducts;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.products == other.__isset.products) && ((!__isset.products) || (TCollections.Equals(Products, other.Products))))
        && ((__isset.featuredProducts == other.__isset.featuredProducts) && ((!__isset.featuredProducts) || (TCollections.Equals(FeaturedProducts, other.FeaturedProducts))))
        && ((__isset.vipOnlyProducts == other.__isset.vipOnlyProducts) && ((!__isset.vipOnlyProducts) || (TCollections.Equals(VipOnlyProducts, other.VipOnlyProducts))))
        && ((__isset.prizeBoxes == other.__isset.prizeBoxes) && ((!__isset.prizeBoxes) || (TCollections.Equals(PrizeBoxes, other.PrizeBoxes))))
        && ((__isset.featuredPrizeBoxes == other.__isset.featuredPrizeBoxes) && ((!__isset.featuredPrizeBoxes) || (TCollections.Equals(FeaturedPrizeBoxes, other.FeaturedPrizeBoxes))))
        && ((__isset.cashMultiplier == other.__isset.cashMultiplier) && ((!__isset.cashMultiplier) || (TCollections.Equals(CashMultiplier, other.CashMultiplier))))
        && ((__isset.specialTabEnabled == other.__isset.specialTabEnabled) && ((!__isset.specialTabEnabled) || (System.Object.Equals(SpecialTabEnabled, other.SpecialTabEnabled))));
    }

    /// <summary>
    /// Mixes each field as hash times 397 XOR field hash, with 0 for an unset field, so unset
    /// fields still shift the result. With only Version set to 5, the first step gives 5, and each
    /// of the seven later steps multiplies by 397 and XORs in 0, giving 5 times 397 to the seventh
    /// power, wrapped to 32 bits by the unchecked block.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.products ? 0 : TCollections.GetHashCode(Products));
        hashcode = (hashcode * 397) ^ (!__isset.featuredProducts ? 0 : TCollections.GetHashCode(FeaturedProducts));
        hashcode = (hashcode * 397) ^ (!__isset.vipOnlyProducts ? 0 : TCollections.GetHashCode(VipOnlyProducts));
        hashcode = (hashcode * 397) ^ (!__isset.prizeBoxes ? 0 : TCollections.GetHashCode(PrizeBoxes));
        hashcode = (hashcode * 397) ^ (!__isset.featuredPrizeBoxes ? 0 : TCollections.GetHashCode(FeaturedPrizeBoxes));
        hashcode = (hashcode * 397) ^ (!__isset.cashMultiplier ? 0 : TCollections.GetHashCode(CashMultiplier));
        hashcode = (hashcode * 397) ^ (!__isset.specialTabEnabled ? 0 : SpecialTabEnabled.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the fields Write would send, in ID order and separated by commas; with only
    /// Version and Products set, the text has the form PurchaseProducts(Version: …, Products: …).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseProducts(");
      bool __first = true;
      if (__isset.version) {
        // __first keeps a comma from appearing before the first printed field.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (Products != null && __isset.products) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Products: ");
        __sb.Append(Products);
      }
      if (FeaturedProducts != null && __isset.featuredProducts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FeaturedProducts: ");
        __sb.Append(FeaturedProducts);
      }
      if (VipOnlyProducts != null && __isset.vipOnlyProducts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipOnlyProducts: ");
        __sb.Append(VipOnlyProducts);
      }
      if (PrizeBoxes != null && __isset.prizeBoxes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeBoxes: ");
        __sb.Append(PrizeBoxes);
      }
      if (FeaturedPrizeBoxes != null && __isset.featuredPrizeBoxes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FeaturedPrizeBoxes: ");
        __sb.Append(FeaturedPrizeBoxes);
      }
      if (CashMultiplier != null && __isset.cashMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CashMultiplier: ");
        __sb.Append(CashMultiplier);
      }
      if (__isset.specialTabEnabled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialTabEnabled: ");
        __sb.Append(SpecialTabEnabled);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
