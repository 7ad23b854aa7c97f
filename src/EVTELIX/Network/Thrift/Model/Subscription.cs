/*
 * Describes a subscription and serializes it over a Thrift protocol under field IDs 1 through 9: a
 * type, several time values, premium reward amounts and a list of PurchaseProduct entries. Every
 * property setter raises the matching __isset flag. Write sends only flagged fields, and Equals,
 * GetHashCode and ToString ignore unflagged ones. Read walks fields by ID until the stop marker,
 * skipping unknown IDs and type mismatches, and rebuilds the Products list element by element
 * through PurchaseProduct.Read.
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
  public partial class Subscription : TBase
  {
    private SubscriptionType _type;
    /// <summary>
    /// Stored and sent as a 64-bit I64, while TimeExpire, TimeNextReward and TimeNextRewardLost are
    /// 32-bit I32; changing a width here means changing the matching type checks in Read and Write.
    /// </summary>
    private long _timeActivated;
    private int _timeExpire;
    private int _timeNextReward;
    private long _timeLastReward;
    private int _timeNextRewardLost;
    private int _lastRewardedPremiumAmount;
    private int _premiumAmountReward;
    /// <summary>
    /// The setter stores the caller's list as given, so later changes to that list show up in
    /// Write, Equals and GetHashCode.
    /// </summary>
    private List<PurchaseProduct> _products;

    public Subscription() {
    }

    /// <summary>
    /// Each setter raises its flag before storing the value, so assigning even the default value
    /// makes the field present.
    /// </summary>
    public SubscriptionType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public long TimeActivated {
      get { return _timeActivated; }
      set { __isset.timeActivated = true; this._timeActivated = value; }
    }

    public int TimeExpire {
      get { return _timeExpire; }
      set { __isset.timeExpire = true; this._timeExpire = value; }
    }

    public int TimeNextReward {
      get { return _timeNextReward; }
      set { __isset.timeNextReward = true; this._timeNextReward = value; }
    }

    public long TimeLastReward {
      get { return _timeLastReward; }
      set { __isset.timeLastReward = true; this._timeLastReward = value; }
    }

    public int TimeNextRewardLost {
      get { return _timeNextRewardLost; }
      set { __isset.timeNextRewardLost = true; this._timeNextRewardLost = value; }
    }

    public int LastRewardedPremiumAmount {
      get { return _lastRewardedPremiumAmount; }
      set { __isset.lastRewardedPremiumAmount = true; this._lastRewardedPremiumAmount = value; }
    }

    public int PremiumAmountReward {
      get { return _premiumAmountReward; }
      set { __isset.premiumAmountReward = true; this._premiumAmountReward = value; }
    }

    public List<PurchaseProduct> Products {
      get { return _products; }
      set { __isset.products = true; this._products = value; }
    }


    /// <summary>
    /// Because most fields are value types, an unflagged zero and an explicitly assigned zero
    /// differ only by their flag, and only the flagged one is sent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool type;
      public bool timeActivated;
      public bool timeExpire;
      public bool timeNextReward;
      public bool timeLastReward;
      public bool timeNextRewardLost;
      public bool lastRewardedPremiumAmount;
      public bool premiumAmountReward;
      public bool products;
    }

    /// <summary>
    /// Read does not clear existing values or flags, so reusing an instance merges the new input
    /// over what it already held. The exception is Products, which is replaced by a new list when
    /// field 9 arrives.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop is the loop's only exit, so every other field must be consumed, either by a read or
        // by Skip.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The cast accepts any int, including ones that no SubscriptionType member names.
              Type = (SubscriptionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 must arrive as I64; if a sender writes it as I32, it is skipped and
            // TimeActivated stays unset.
            if (field.Type == TType.I64) {
              TimeActivated = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TimeExpire = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              TimeNextReward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              TimeLastReward = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              TimeNextRewardLost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              LastRewardedPremiumAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              PremiumAmountReward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              // Products is replaced and flagged before any element is read, so a failure partway
              // through leaves a partial list marked as set.
              Products = new List<PurchaseProduct>();
              {
                // The list header gives the element count, and the loop reads exactly that many
                // PurchaseProduct structs in order; a count of 0 yields an empty but present list.
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PurchaseProduct _elem3 = new PurchaseProduct();
                  _elem3.Read(iprot);
                  Products.Add(_elem3);
                }
                // ReadListEnd closes the container before ReadFieldEnd closes the field, mirroring
                // the order in Write.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, including nested containers, so a sender may add
            // fields without breaking this reader.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Subscription");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Enum and numeric fields are guarded only by their flag, since they cannot be null; an
      // unset field is omitted entirely rather than sent as 0.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeActivated) {
        field.Name = "timeActivated";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeActivated);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeExpire) {
        field.Name = "timeExpire";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeExpire);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeNextReward) {
        field.Name = "timeNextReward";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeNextReward);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeLastReward) {
        field.Name = "timeLastReward";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeLastReward);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeNextRewardLost) {
        field.Name = "timeNextRewardLost";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeNextRewardLost);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastRewardedPremiumAmount) {
        field.Name = "lastRewardedPremiumAmount";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastRewardedPremiumAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumAmountReward) {
        field.Name = "premiumAmountReward";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PremiumAmountReward);
        oprot.WriteFieldEnd();
      }
      // Products also needs a null check: assigning null marks the field set, but no list is
      // written.
      if (Products != null && __isset.products) {
        field.Name = "products";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The header carries Struct as the element type and Products.Count, which Read uses as
          // its loop bound; then each PurchaseProduct writes itself in list order.
          oprot.WriteListBegin(new TList(TType.Struct, Products.Count));
          foreach (PurchaseProduct _iter4 in Products)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's field loop for this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Subscription;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Numeric and enum fields compare through System.Object.Equals, and Products compares
      // through TCollections.Equals. Fields unset on both sides are skipped.
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.timeActivated == other.__isset.timeActivated) && ((!__isset.timeActivated) || (System.Object.Equals(TimeActivated, other.TimeActivated))))
        && ((__isset.timeExpire == other.__isset.timeExpire) && ((!__isset.timeExpire) || (System.Object.Equals(TimeExpire, other.TimeExpire))))
        && ((__isset.timeNextReward == other.__isset.timeNextReward) && ((!__isset.timeNextReward) || (System.Object.Equals(TimeNextReward, other.TimeNextReward))))
        && ((__isset.timeLastReward == other.__isset.timeLastReward) && ((!__isset.timeLastReward) || (System.Object.Equals(TimeLastReward, other.TimeLastReward))))
        && ((__isset.timeNextRewardLost == other.__isset.timeNextRewardLost) && ((!__isset.timeNextRewardLost) || (System.Object.Equals(TimeNextRewardLost, other.TimeNextRewardLost))))
        && ((__isset.lastRewardedPremiumAmount == other.__isset.lastRewardedPremiumAmount) && ((!__isset.lastRewardedPremiumAmount) || (System.Object.Equals(LastRewardedPremiumAmount, other.LastRewardedPremiumAmount))))
        && ((__isset.premiumAmountReward == other.__isset.premiumAmountReward) && ((!__isset.premiumAmountReward) || (System.Object.Equals(PremiumAmountReward, other.PremiumAmountReward))))
        && ((__isset.products == other.__isset.products) && ((!__isset.products) || (TCollections.Equals(Products, other.Products))));
    }

    /// <summary>
    /// Nine fields are folded as hash = hash*397 ^ fieldHash; unset fields contribute 0 and
    /// overflow wraps under unchecked. Example with only PremiumAmountReward = 5 set: the first
    /// seven steps stay 0, field 8 gives 5, and field 9 gives 5*397 ^ 0 = 1985.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeActivated ? 0 : TimeActivated.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeExpire ? 0 : TimeExpire.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeNextReward ? 0 : TimeNextReward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeLastReward ? 0 : TimeLastReward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeNextRewardLost ? 0 : TimeNextRewardLost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lastRewardedPremiumAmount ? 0 : LastRewardedPremiumAmount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumAmountReward ? 0 : PremiumAmountReward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.products ? 0 : TCollections.GetHashCode(Products));
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields appear, comma-separated after the first; Products must also be non-null
    /// to be printed.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Subscription(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.timeActivated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeActivated: ");
        __sb.Append(TimeActivated);
      }
      if (__isset.timeExpire) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeExpire: ");
        __sb.Append(TimeExpire);
      }
      if (__isset.timeNextReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeNextReward: ");
        __sb.Append(TimeNextReward);
      }
      if (__isset.timeLastReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeLastReward: ");
        __sb.Append(TimeLastReward);
      }
      if (__isset.timeNextRewardLost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeNextRewardLost: ");
        __sb.Append(TimeNextRewardLost);
      }
      if (__isset.lastRewardedPremiumAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastRewardedPremiumAmount: ");
        __sb.Append(LastRewardedPremiumAmount);
      }
      if (__isset.premiumAmountReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumAmountReward: ");
        __sb.Append(PremiumAmountReward);
      }
      if (Products != null && __isset.products) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Products: ");
        __sb.Append(Products);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
