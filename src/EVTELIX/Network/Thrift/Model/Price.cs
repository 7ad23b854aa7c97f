/*
 * Describes a cost as two 32-bit amounts plus optional maps from Consumable and from Coupon to
 * counts, serialized over a Thrift protocol. Read and Write turn each enum key into an I32 and
 * back, so both maps travel as I32-to-I32 maps. Every setter flags its field in __isset, and
 * Write, Equals, GetHashCode and ToString consult those flags. The arithmetic helpers in the
 * partial class assign through the same setters and so flag whatever they change.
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
  public partial class Price : TBase
  {
    private int _amount;
    private int _premiumAmount;
    private Dictionary<Consumable, int> _consumables;
    private Dictionary<Coupon, int> _coupons;

    public Price() {
    }

    public int Amount {
      get { return _amount; }
      // Setting Amount, even to 0, flags it, and that flag alone controls whether it is written
      // and how it compares.
      set { __isset.amount = true; this._amount = value; }
    }

    public int PremiumAmount {
      get { return _premiumAmount; }
      set { __isset.premiumAmount = true; this._premiumAmount = value; }
    }

    public Dictionary<Consumable, int> Consumables {
      get { return _consumables; }
      set { __isset.consumables = true; this._consumables = value; }
    }

    public Dictionary<Coupon, int> Coupons {
      get { return _coupons; }
      set { __isset.coupons = true; this._coupons = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool amount;
      public bool premiumAmount;
      public bool consumables;
      public bool coupons;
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
              // Only an I32 on the wire fills Amount; any other type is skipped and Amount keeps
              // its earlier value and flag.
              Amount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PremiumAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              // The map is created and flagged before its entries are read, so a map with no
              // entries on the wire still yields a flagged, empty dictionary.
              Consumables = new Dictionary<Consumable, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // The raw int is cast straight to Consumable; C# enum casts accept any int, so
                  // keys with no named member are kept as numbers rather than rejected.
                  Consumable _key3 = (Consumable)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  // The indexer lets a key that appears twice overwrite the earlier count instead
                  // of throwing.
                  Consumables[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              Coupons = new Dictionary<Coupon, int>();
              {
                TMap _map5 = iprot.ReadMapBegin();
                for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  // Coupon keys follow the same path as Consumable keys: the raw int is cast
                  // directly, with no check for a named member.
                  Coupon _key7 = (Coupon)iprot.ReadI32();
                  int _val8 = iprot.ReadI32();
                  Coupons[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("Price");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumAmount) {
        field.Name = "premiumAmount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PremiumAmount);
        oprot.WriteFieldEnd();
      }
      // A map must be both flagged and non-null to be written; a flagged null map is left out
      // entirely.
      if (Consumables != null && __isset.consumables) {
        field.Name = "consumables";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Key and value are both declared I32 because each enum key is written below as its int
          // value.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Consumables.Count));
          // The loop enumerates Keys and then looks each count up again by key, so the dictionary
          // must not change during the write.
          foreach (Consumable _iter9 in Consumables.Keys)
          {
            oprot.WriteI32((int)_iter9);
            oprot.WriteI32(Consumables[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Coupons != null && __isset.coupons) {
        field.Name = "coupons";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Coupons.Count));
          foreach (Coupon _iter10 in Coupons.Keys)
          {
            oprot.WriteI32((int)_iter10);
            oprot.WriteI32(Coupons[_iter10]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Price;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A Price whose Amount was explicitly set to 0 is not equal to one where Amount was never
      // set, because their flags differ.
      return ((__isset.amount == other.__isset.amount) && ((!__isset.amount) || (System.Object.Equals(Amount, other.Amount))))
        && ((__isset.premiumAmount == other.__isset.premiumAmount) && ((!__isset.premiumAmount) || (System.Object.Equals(PremiumAmount, other.PremiumAmount))))
        && ((__isset.consumables == other.__isset.consumables) && ((!__isset.consumables) || (TCollections.Equals(Consumables, other.Consumables))))
        && ((__isset.coupons == other.__isset.coupons) && ((!__isset.coupons) || (TCollections.Equals(Coupons, other.Coupons))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The running value is multiplied by 397 before each field, so field order matters. Amount
        // 100 alone gives 100 after this step and 39700 after the next, and later steps wrap
        // inside unchecked instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.amount ? 0 : Amount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumAmount ? 0 : PremiumAmount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.consumables ? 0 : TCollections.GetHashCode(Consumables));
        hashcode = (hashcode * 397) ^ (!__isset.coupons ? 0 : TCollections.GetHashCode(Coupons));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Price(");
      bool __first = true;
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      if (__isset.premiumAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumAmount: ");
        __sb.Append(PremiumAmount);
      }
      // Maps print only when both flagged and non-null, the same rule Write uses.
      if (Consumables != null && __isset.consumables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Consumables: ");
        __sb.Append(Consumables);
      }
      if (Coupons != null && __isset.coupons) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Coupons: ");
        __sb.Append(Coupons);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
