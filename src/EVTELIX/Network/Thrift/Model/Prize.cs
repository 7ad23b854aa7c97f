/*
 * Describes a reward as two 32-bit fund amounts, seven lists (card types, wild cards, blueprints,
 * consumables, coupons, cars and car boosters) and one RealPrize value, serialized over a Thrift
 * protocol. Read walks the fields by ID; the card-type list and RealPrize travel as I32 values
 * cast to their types, while the other lists hold nested structs that read and write themselves on
 * the same protocol. Setters record presence in __isset, which drives Write, Equals, GetHashCode
 * and ToString. WonSomething reads the same fields to decide whether any part of the reward is
 * present.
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
  public partial class Prize : TBase
  {
    private int _funds;
    private int _premiumFunds;
    private List<PrizeCardType> _cards;
    private List<WildCard> _wildCards;
    private List<UpgradeBlueprint> _blueprints;
    private List<PrizeConsumable> _consumables;
    private List<PrizeCoupon> _coupons;
    private List<PrizeCar> _prizeCars;
    private List<PrizeCarBooster> _carBoosters;
    private RealPrize _realPrize;

    public Prize() {
    }

    public int Funds {
      get { return _funds; }
      // Any assignment flags Funds, so an explicit 0 is still written and compared, even though
      // WonSomething does not count it.
      set { __isset.funds = true; this._funds = value; }
    }

    public int PremiumFunds {
      get { return _premiumFunds; }
      set { __isset.premiumFunds = true; this._premiumFunds = value; }
    }

    public List<PrizeCardType> Cards {
      get { return _cards; }
      // Stores the caller's list reference as is, so changes made to that list afterwards are
      // visible to Write and WonSomething.
      set { __isset.cards = true; this._cards = value; }
    }

    public List<WildCard> WildCards {
      get { return _wildCards; }
      set { __isset.wildCards = true; this._wildCards = value; }
    }

    public List<UpgradeBlueprint> Blueprints {
      get { return _blueprints; }
      set { __isset.blueprints = true; this._blueprints = value; }
    }

    public List<PrizeConsumable> Consumables {
      get { return _consumables; }
      set { __isset.consumables = true; this._consumables = value; }
    }

    public List<PrizeCoupon> Coupons {
      get { return _coupons; }
      set { __isset.coupons = true; this._coupons = value; }
    }

    public List<PrizeCar> PrizeCars {
      get { return _prizeCars; }
      set { __isset.prizeCars = true; this._prizeCars = value; }
    }

    public List<PrizeCarBooster> CarBoosters {
      get { return _carBoosters; }
      set { __isset.carBoosters = true; this._carBoosters = value; }
    }

    public RealPrize RealPrize {
      get { return _realPrize; }
      set { __isset.realPrize = true; this._realPrize = value; }
    }


    /// <summary>
    /// Funds and premium funds count only when flagged and above zero, so a set value of 0 or below
    /// wins nothing. The lists count when non-null and non-empty, regardless of their flags; a
    /// flagged empty list adds nothing. RealPrize counts when its flag is set and the value is
    /// non-null. One qualifying field is enough, and the checks stop at the first one found.
    /// </summary>
    public bool WonSomething() {
      return (__isset.funds && Funds > 0) || (__isset.premiumFunds && PremiumFunds > 0)
        || (Cards != null && Cards.Count > 0) || (WildCards != null && WildCards.Count > 0)
        || (Blueprints != null && Blueprints.Count > 0) || (Consumables != null && Consumables.Count > 0)
        || (Coupons != null && Coupons.Count > 0) || (PrizeCars != null && PrizeCars.Count > 0)
        || (CarBoosters != null && CarBoosters.Count > 0) || (__isset.realPrize && RealPrize != null);
    }

    /// <summary>
    /// Public and mutable. Clearing a flag hides the field from Write, Equals, GetHashCode and
    /// ToString but not from WonSomething's list checks, which look only at the list itself.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool funds;
      public bool premiumFunds;
      public bool cards;
      public bool wildCards;
      public bool blueprints;
      public bool consumables;
      public bool coupons;
      public bool prizeCars;
      public bool carBoosters;
      public bool realPrize;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order and any may be absent; an absent field keeps whatever
        // value and flag the instance already had.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Funds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PremiumFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // The list is created and flagged before its elements are read, so an empty card
              // list on the wire leaves Cards flagged, non-null and empty, which WonSomething
              // treats as nothing won.
              Cards = new List<PrizeCardType>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each raw int is cast straight to PrizeCardType; C# enum casts accept any int,
                  // so values with no named member are kept rather than rejected.
                  PrizeCardType _elem3 = (PrizeCardType)iprot.ReadI32();
                  Cards.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              WildCards = new List<WildCard>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // A fresh WildCard reads its own nested struct through to its own Stop marker,
                  // leaving the protocol positioned at the next element.
                  WildCard _elem6 = new WildCard();
                  _elem6.Read(iprot);
                  WildCards.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              Blueprints = new List<UpgradeBlueprint>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  // Blueprints follow the same nested-struct path: one new UpgradeBlueprint per
                  // element, each read completely before the next starts.
                  UpgradeBlueprint _elem9 = new UpgradeBlueprint();
                  _elem9.Read(iprot);
                  Blueprints.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              Consumables = new List<PrizeConsumable>();
              {
                TList _list10 = iprot.ReadListBegin();
                for(int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  // Consumables here are PrizeConsumable structs read one by one, unlike Price's
                  // Consumable-to-count map.
                  PrizeConsumable _elem12 = new PrizeConsumable();
                  _elem12.Read(iprot);
                  Consumables.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              Coupons = new List<PrizeCoupon>();
              {
                TList _list13 = iprot.ReadListBegin();
                for(int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  // Coupons here are PrizeCoupon structs, each read in full before the next
                  // element starts.
                  PrizeCoupon _elem15 = new PrizeCoupon();
                  _elem15.Read(iprot);
                  Coupons.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              PrizeCars = new List<PrizeCar>();
              {
                TList _list16 = iprot.ReadListBegin();
                for(int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  // Each PrizeCar reads its own fields from the same protocol before the loop
                  // moves on.
                  PrizeCar _elem18 = new PrizeCar();
                  _elem18.Read(iprot);
                  PrizeCars.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              CarBoosters = new List<PrizeCarBooster>();
              {
                TList _list19 = iprot.ReadListBegin();
                for(int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  // Each PrizeCarBooster reads its own nested struct in full before the loop moves
                  // on.
                  PrizeCarBooster _elem21 = new PrizeCarBooster();
                  _elem21.Read(iprot);
                  CarBoosters.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              // RealPrize arrives as an I32 and is cast directly, so a number with no named member
              // is stored without error.
              RealPrize = (RealPrize)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped whole, so a sender with more fields than these ten can
            // still be read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every field, whether it was read or skipped, so the protocol stays aligned
        // for the next field header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Prize");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each WriteFieldBegin consumes it before the next
      // block overwrites its name, type and ID.
      TField field = new TField();
      // Funds goes out on its flag alone, since an int has no null case.
      if (__isset.funds) {
        field.Name = "funds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Funds);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumFunds) {
        field.Name = "premiumFunds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PremiumFunds);
        oprot.WriteFieldEnd();
      }
      // A list must be both flagged and non-null to be written; a flagged null list is left out
      // entirely.
      if (Cards != null && __isset.cards) {
        field.Name = "cards";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Card types are written as I32 values, matching the cast in Read, so the header
          // declares I32 elements.
          oprot.WriteListBegin(new TList(TType.I32, Cards.Count));
          foreach (PrizeCardType _iter22 in Cards)
          {
            oprot.WriteI32((int)_iter22);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WildCards != null && __isset.wildCards) {
        field.Name = "wildCards";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header announces WildCards.Count before the elements, so the list must not change
          // while it is being written.
          oprot.WriteListBegin(new TList(TType.Struct, WildCards.Count));
          foreach (WildCard _iter23 in WildCards)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Blueprints follow the same rule: flagged and non-null, with Blueprints.Count announced
      // before the elements.
      if (Blueprints != null && __isset.blueprints) {
        field.Name = "blueprints";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // Every element must be non-null, because each one is written by calling Write on it.
          oprot.WriteListBegin(new TList(TType.Struct, Blueprints.Count));
          foreach (UpgradeBlueprint _iter24 in Blueprints)
          {
            _iter24.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Consumables are written only when flagged and non-null, like the other list fields.
      if (Consumables != null && __isset.consumables) {
        field.Name = "consumables";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Each PrizeConsumable is written by calling its own Write, so no element may be null.
          oprot.WriteListBegin(new TList(TType.Struct, Consumables.Count));
          foreach (PrizeConsumable _iter25 in Consumables)
          {
            _iter25.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Coupons are written only when both flagged and non-null.
      if (Coupons != null && __isset.coupons) {
        field.Name = "coupons";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // Coupons.Count is announced before the elements, so the list must not change during the
          // write.
          oprot.WriteListBegin(new TList(TType.Struct, Coupons.Count));
          foreach (PrizeCoupon _iter26 in Coupons)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // PrizeCars are written only when both flagged and non-null.
      if (PrizeCars != null && __isset.prizeCars) {
        field.Name = "prizeCars";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // Each PrizeCar is written by calling its own Write, so every element must be non-null.
          oprot.WriteListBegin(new TList(TType.Struct, PrizeCars.Count));
          foreach (PrizeCar _iter27 in PrizeCars)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // CarBoosters are written only when both flagged and non-null, with the count announced
      // first.
      if (CarBoosters != null && __isset.carBoosters) {
        field.Name = "carBoosters";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // Each PrizeCarBooster is written by calling its own Write, so every element must be
          // non-null.
          oprot.WriteListBegin(new TList(TType.Struct, CarBoosters.Count));
          foreach (PrizeCarBooster _iter28 in CarBoosters)
          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // RealPrize depends only on its flag, with no null check here, unlike its check in
      // WonSomething.
      if (__isset.realPrize) {
        field.Name = "realPrize";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        // Cast back to int so the reader's I32 cast reproduces the same value.
        oprot.WriteI32((int)RealPrize);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the reader's field loop; without it the reader would run on into
      // whatever follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Prize;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared with TCollections.Equals rather than by reference, and only after both
      // instances agree on the list's flag.
      return ((__isset.funds == other.__isset.funds) && ((!__isset.funds) || (System.Object.Equals(Funds, other.Funds))))
        && ((__isset.premiumFunds == other.__isset.premiumFunds) && ((!__isset.premiumFunds) || (System.Object.Equals(PremiumFunds, other.PremiumFunds))))
        && ((__isset.cards == other.__isset.cards) && ((!__isset.cards) || (TCollections.Equals(Cards, other.Cards))))
        && ((__isset.wildCards == other.__isset.wildCards) && ((!__isset.wildCards) || (TCollections.Equals(WildCards, other.WildCards))))
        && ((__isset.blueprints == other.__isset.blueprints) && ((!__isset.blueprints) || (TCollections.Equals(Blueprints, other.Blueprints))))
        && ((__isset.consumables == other.__isset.consumables) && ((!__isset.consumables) || (TCollections.Equals(Consumables, other.Consumables))))
        && ((__isset.coupons == other.__isset.coupons) && ((!__isset.coupons) || (TCollections.Equals(Coupons, other.Coupons))))
        && ((__isset.prizeCars == other.__isset.prizeCars) && ((!__isset.prizeCars) || (TCollections.Equals(PrizeCars, other.PrizeCars))))
        && ((__isset.carBoosters == other.__isset.carBoosters) && ((!__isset.carBoosters) || (TCollections.Equals(CarBoosters, other.CarBoosters))))
        && ((__isset.realPrize == other.__isset.realPrize) && ((!__isset.realPrize) || (System.Object.Equals(RealPrize, other.RealPrize))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset field contributes 0. With only Funds 50 set, the first step gives 50, the next
        // gives 50*397 = 19850, and later multiplications wrap inside unchecked.
        hashcode = (hashcode * 397) ^ (!__isset.funds ? 0 : Funds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumFunds ? 0 : PremiumFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cards ? 0 : TCollections.GetHashCode(Cards));
        hashcode = (hashcode * 397) ^ (!__isset.wildCards ? 0 : TCollections.GetHashCode(WildCards));
        hashcode = (hashcode * 397) ^ (!__isset.blueprints ? 0 : TCollections.GetHashCode(Blueprints));
        hashcode = (hashcode * 397) ^ (!__isset.consumables ? 0 : TCollections.GetHashCode(Consumables));
        hashcode = (hashcode * 397) ^ (!__isset.coupons ? 0 : TCollections.GetHashCode(Coupons));
        hashcode = (hashcode * 397) ^ (!__isset.prizeCars ? 0 : TCollections.GetHashCode(PrizeCars));
        hashcode = (hashcode * 397) ^ (!__isset.carBoosters ? 0 : TCollections.GetHashCode(CarBoosters));
        hashcode = (hashcode * 397) ^ (!__isset.realPrize ? 0 : RealPrize.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Prize(");
      bool __first = true;
      // The __first flag puts ", " before every printed field except the first, whichever field
      // that turns out to be.
      if (__isset.funds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Funds: ");
        __sb.Append(Funds);
      }
      if (__isset.premiumFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumFunds: ");
        __sb.Append(PremiumFunds);
      }
      // Lists print only when flagged and non-null, the same rule Write uses.
      if (Cards != null && __isset.cards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cards: ");
        __sb.Append(Cards);
      }
      if (WildCards != null && __isset.wildCards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WildCards: ");
        __sb.Append(WildCards);
      }
      if (Blueprints != null && __isset.blueprints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blueprints: ");
        __sb.Append(Blueprints);
      }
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
      if (PrizeCars != null && __isset.prizeCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeCars: ");
        __sb.Append(PrizeCars);
      }
      if (CarBoosters != null && __isset.carBoosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBoosters: ");
        __sb.Append(CarBoosters);
      }
      if (__isset.realPrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RealPrize: ");
        __sb.Append(RealPrize);
      }
      // The closing parenthesis is always appended, so an instance with nothing flagged prints as
      // Prize().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
