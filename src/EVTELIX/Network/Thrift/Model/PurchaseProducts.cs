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
    private long _version;
    private List<PurchaseProduct> _products;
    private List<PurchaseProduct> _featuredProducts;
    private List<PurchaseProduct> _vipOnlyProducts;
    private List<PrizeBox> _prizeBoxes;
    private Dictionary<Tier, PrizeBox> _featuredPrizeBoxes;
    private int _cashMultiplier;

    public PurchaseProducts() {
    }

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

    public List<PrizeBox> PrizeBoxes {
      get { return _prizeBoxes; }
      set { __isset.prizeBoxes = true; this._prizeBoxes = value; }
    }

    public Dictionary<Tier, PrizeBox> FeaturedPrizeBoxes {
      get { return _featuredPrizeBoxes; }
      set { __isset.featuredPrizeBoxes = true; this._featuredPrizeBoxes = value; }
    }

    public int CashMultiplier {
      get { return _cashMultiplier; }
      set { __isset.cashMultiplier = true; this._cashMultiplier = value; }
    }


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
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              Products = new List<PurchaseProduct>();
              {
                TList _list1 = iprot.ReadListBegin();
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
              PrizeBoxes = new List<PrizeBox>();
              {
                TList _list10 = iprot.ReadListBegin();
                for(int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  PrizeBox _elem12 = new PrizeBox();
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
              FeaturedPrizeBoxes = new Dictionary<Tier, PrizeBox>();
              {
                TMap _map13 = iprot.ReadMapBegin();
                for(int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  Tier _key15 = (Tier)iprot.ReadI32();
                  PrizeBox _val16 = new PrizeBox();
                  _val16.Read(iprot);
                  FeaturedPrizeBoxes[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              CashMultiplier = iprot.ReadI32();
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
      TStruct struc = new TStruct("PurchaseProducts");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      if (Products != null && __isset.products) {
        field.Name = "products";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Products.Count));
          foreach (PurchaseProduct _iter17 in Products)
          {
            _iter17.Write(oprot);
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
          foreach (PurchaseProduct _iter18 in FeaturedProducts)
          {
            _iter18.Write(oprot);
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
          foreach (PurchaseProduct _iter19 in VipOnlyProducts)
          {
            _iter19.Write(oprot);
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
          foreach (PrizeBox _iter20 in PrizeBoxes)
          {
            _iter20.Write(oprot);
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
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, FeaturedPrizeBoxes.Count));
          foreach (Tier _iter21 in FeaturedPrizeBoxes.Keys)
          {
            oprot.WriteI32((int)_iter21);
            FeaturedPrizeBoxes[_iter21].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.cashMultiplier) {
        field.Name = "cashMultiplier";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CashMultiplier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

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
        && ((__isset.cashMultiplier == other.__isset.cashMultiplier) && ((!__isset.cashMultiplier) || (System.Object.Equals(CashMultiplier, other.CashMultiplier))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.products ? 0 : TCollections.GetHashCode(Products));
        hashcode = (hashcode * 397) ^ (!__isset.featuredProducts ? 0 : TCollections.GetHashCode(FeaturedProducts));
        hashcode = (hashcode * 397) ^ (!__isset.vipOnlyProducts ? 0 : TCollections.GetHashCode(VipOnlyProducts));
        hashcode = (hashcode * 397) ^ (!__isset.prizeBoxes ? 0 : TCollections.GetHashCode(PrizeBoxes));
        hashcode = (hashcode * 397) ^ (!__isset.featuredPrizeBoxes ? 0 : TCollections.GetHashCode(FeaturedPrizeBoxes));
        hashcode = (hashcode * 397) ^ (!__isset.cashMultiplier ? 0 : CashMultiplier.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseProducts(");
      bool __first = true;
      if (__isset.version) {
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
      if (__isset.cashMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CashMultiplier: ");
        __sb.Append(CashMultiplier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
