/*
 * Describes a purchasable item and converts it to and from a Thrift protocol stream under fixed
 * field ids 1 to 24. The item covers ids and SKUs, currency amounts, dollar prices and discounts,
 * subscription settings, display flags and an optional nested Prize. Each property has a flag in
 * __isset that its setter raises, and Read fills properties through those same setters. Write,
 * Equals, GetHashCode and ToString consider only flagged fields. Strings and nested structs are
 * also left out of Write and ToString when null, whereas ints, bools and enums are written
 * whenever flagged. Read and Write must keep the same id and wire type per field for the two sides
 * to agree.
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
  public partial class PurchaseProduct : TBase
  {
    /// <summary>
    /// Backing fields hold values only. Whether a value counts as present is tracked separately in
    /// __isset, so a zero, false or null here may simply mean never set.
    /// </summary>
    private string _id;
    private string _sku;
    private int _baseAmount;
    private int _bonusAmount;
    /// <summary>
    /// TotalAmount is read, written and compared as its own field; nothing here computes it from
    /// BaseAmount and BonusAmount.
    /// </summary>
    private int _totalAmount;
    private CurrencyType _currencyType;
    /// <summary>
    /// The dollar and percent fields are plain 32-bit integers with no range check in this class,
    /// so negative or above-100 values pass through unchanged.
    /// </summary>
    private int _priceInDollars;
    private bool _useCashMultiplier;
    private SubscriptionType _subscriptionType;
    private int _subscriptionTerm;
    private SubscriptionSubType _subscriptionSubType;
    private int _vipPoints;
    private int _discountInPercent;
    private UnixTimeInterval _discountInterval;
    private int _discountPriceInDollars;
    private string _originalSku;
    /// <summary>
    /// RequiredLicense is carried on the wire as a 32-bit integer cast to and from License, unlike
    /// DiscountInterval and Prize, which are nested structs.
    /// </summary>
    private License _requiredLicense;
    private Prize _prize;
    /// <summary>
    /// Featured, Special and VipOnly travel as Bool fields 19 to 21 and hold false until assigned
    /// or read.
    /// </summary>
    private bool _featured;
    private bool _special;
    private bool _vipOnly;
    private PurchaseProductBadge _badge;
    private string _bonusTitle;
    /// <summary>
    /// PrizeDiscountPercent has id 24, the highest, so Write, GetHashCode and ToString handle it
    /// last.
    /// </summary>
    private int _prizeDiscountPercent;

    public PurchaseProduct() {
    }

    /// <summary>
    /// As with every setter here, the flag is raised even for null or default values, so assignment
    /// alone marks the field as present.
    /// </summary>
    public string Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public string Sku {
      get { return _sku; }
      set { __isset.sku = true; this._sku = value; }
    }

    public int BaseAmount {
      get { return _baseAmount; }
      set { __isset.baseAmount = true; this._baseAmount = value; }
    }

    public int BonusAmount {
      get { return _bonusAmount; }
      set { __isset.bonusAmount = true; this._bonusAmount = value; }
    }

    public int TotalAmount {
      get { return _totalAmount; }
      set { __isset.totalAmount = true; this._totalAmount = value; }
    }

    public CurrencyType CurrencyType {
      get { return _currencyType; }
      set { __isset.currencyType = true; this._currencyType = value; }
    }

    public int PriceInDollars {
      get { return _priceInDollars; }
      set { __isset.priceInDollars = true; this._priceInDollars = value; }
    }

    public bool UseCashMultiplier {
      get { return _useCashMultiplier; }
      set { __isset.useCashMultiplier = true; this._useCashMultiplier = value; }
    }

    public SubscriptionType SubscriptionType {
      get { return _subscriptionType; }
      set { __isset.subscriptionType = true; this._subscriptionType = value; }
    }

    public int SubscriptionTerm {
      get { return _subscriptionTerm; }
      set { __isset.subscriptionTerm = true; this._subscriptionTerm = value; }
    }

    public SubscriptionSubType SubscriptionSubType {
      get { return _subscriptionSubType; }
      set { __isset.subscriptionSubType = true; this._subscriptionSubType = value; }
    }

    public int VipPoints {
      get { return _vipPoints; }
      set { __isset.vipPoints = true; this._vipPoints = value; }
    }

    public int DiscountInPercent {
      get { return _discountInPercent; }
      set { __isset.discountInPercent = true; this._discountInPercent = value; }
    }

    public UnixTimeInterval DiscountInterval {
      get { return _discountInterval; }
      set { __isset.discountInterval = true; this._discountInterval = value; }
    }

    public int DiscountPriceInDollars {
      get { return _discountPriceInDollars; }
      set { __isset.discountPriceInDollars = true; this._discountPriceInDollars = value; }
    }

    public string OriginalSku {
      get { return _originalSku; }
      set { __isset.originalSku = true; this._originalSku = value; }
    }

    public License RequiredLicense {
      get { return _requiredLicense; }
      set { __isset.requiredLicense = true; this._requiredLicense = value; }
    }

    public Prize Prize {
      get { return _prize; }
      set { __isset.prize = true; this._prize = value; }
    }

    public bool Featured {
      get { return _featured; }
      set { __isset.featured = true; this._featured = value; }
    }

    public bool Special {
      get { return _special; }
      set { __isset.special = true; this._special = value; }
    }

    public bool VipOnly {
      get { return _vipOnly; }
      set { __isset.vipOnly = true; this._vipOnly = value; }
    }

    public PurchaseProductBadge Badge {
      get { return _badge; }
      set { __isset.badge = true; this._badge = value; }
    }

    public string BonusTitle {
      get { return _bonusTitle; }
      set { __isset.bonusTitle = true; this._bonusTitle = value; }
    }

    public int PrizeDiscountPercent {
      get { return _prizeDiscountPercent; }
      set { __isset.prizeDiscountPercent = true; this._prizeDiscountPercent = value; }
    }


    /// <summary>
    /// Holds one flag per property, all false on a new instance. Equals compares the flags
    /// directly, so two products with identical values but different flags are unequal.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool sku;
      public bool baseAmount;
      public bool bonusAmount;
      public bool totalAmount;
      public bool currencyType;
      public bool priceInDollars;
      public bool useCashMultiplier;
      public bool subscriptionType;
      public bool subscriptionTerm;
      public bool subscriptionSubType;
      public bool vipPoints;
      public bool discountInPercent;
      public bool discountInterval;
      public bool discountPriceInDollars;
      public bool originalSku;
      public bool requiredLicense;
      public bool prize;
      public bool featured;
      public bool special;
      public bool vipOnly;
      public bool badge;
      public bool bonusTitle;
      public bool prizeDiscountPercent;
    }

    /// <summary>
    /// Reads fields until the stop marker, dispatching on numeric id, so ids may arrive in any
    /// order. Fields missing from the stream keep this instance's previous values and flags,
    /// because nothing is reset first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each ReadFieldBegin is paired with the ReadFieldEnd after the switch, including for
        // skipped fields, which keeps the protocol aligned.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A known id with an unexpected wire type is skipped rather than rejected, leaving the
            // property and its flag as they were. For example, id 1 sent as I32 leaves Id unset.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Sku = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BaseAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              BonusAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TotalAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              // Enum casts accept any integer, so a value with no matching CurrencyType member is
              // stored as is.
              CurrencyType = (CurrencyType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              PriceInDollars = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // Bools are accepted only with the Bool wire type, so an integer 1 under id 8 is
            // skipped.
            if (field.Type == TType.Bool) {
              UseCashMultiplier = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              SubscriptionType = (SubscriptionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              SubscriptionTerm = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              SubscriptionSubType = (SubscriptionSubType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              VipPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              DiscountInPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // A fresh UnixTimeInterval consumes the nested struct through its own stop marker
              // before this loop reads the next field id.
              DiscountInterval = new UnixTimeInterval();
              DiscountInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              DiscountPriceInDollars = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              // OriginalSku is stored independently of Sku; the two are not compared when reading.
              OriginalSku = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              // Although License is the property's type, id 17 is expected as I32 and cast, not
              // read as a nested struct.
              RequiredLicense = (License)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              // Prize is replaced by a new instance on each read, so nothing from an earlier Prize
              // carries over.
              Prize = new Prize();
              Prize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Bool) {
              Featured = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Bool) {
              Special = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Bool) {
              VipOnly = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              // Badge is cast like the other enums, so an undefined integer survives a read
              // followed by a write unchanged.
              Badge = (PurchaseProductBadge)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.String) {
              BonusTitle = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              PrizeDiscountPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown ids, such as 25, are skipped whole, which lets senders with more fields be
            // read without error.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending id order, using the ids and wire types Read expects, then
    /// a stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseProduct");
      oprot.WriteStructBegin(struc);
      // One TField is reused. Each block sets name, type and id before WriteFieldBegin, so none of
      // the three is left over from the previous field.
      TField field = new TField();
      // Strings are written only when both flagged and non-null, so a flagged null Id is omitted
      // and the reader sees it as unset.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Sku != null && __isset.sku) {
        field.Name = "sku";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sku);
        oprot.WriteFieldEnd();
      }
      // Value fields have no null state and are written whenever flagged, even at 0. A BaseAmount
      // assigned 0 still produces field 3.
      if (__isset.baseAmount) {
        field.Name = "baseAmount";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BaseAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusAmount) {
        field.Name = "bonusAmount";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalAmount) {
        field.Name = "totalAmount";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.currencyType) {
        field.Name = "currencyType";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CurrencyType);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceInDollars) {
        field.Name = "priceInDollars";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PriceInDollars);
        oprot.WriteFieldEnd();
      }
      if (__isset.useCashMultiplier) {
        field.Name = "useCashMultiplier";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseCashMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.subscriptionType) {
        field.Name = "subscriptionType";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SubscriptionType);
        oprot.WriteFieldEnd();
      }
      if (__isset.subscriptionTerm) {
        field.Name = "subscriptionTerm";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SubscriptionTerm);
        oprot.WriteFieldEnd();
      }
      if (__isset.subscriptionSubType) {
        field.Name = "subscriptionSubType";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SubscriptionSubType);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipPoints) {
        field.Name = "vipPoints";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.discountInPercent) {
        field.Name = "discountInPercent";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DiscountInPercent);
        oprot.WriteFieldEnd();
      }
      // Nested structs write their own fields and stop marker between this field's begin and end
      // calls.
      if (DiscountInterval != null && __isset.discountInterval) {
        field.Name = "discountInterval";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        DiscountInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.discountPriceInDollars) {
        field.Name = "discountPriceInDollars";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DiscountPriceInDollars);
        oprot.WriteFieldEnd();
      }
      if (OriginalSku != null && __isset.originalSku) {
        field.Name = "originalSku";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OriginalSku);
        oprot.WriteFieldEnd();
      }
      // The License value goes out as its integer, matching the I32 that Read casts back.
      if (__isset.requiredLicense) {
        field.Name = "requiredLicense";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RequiredLicense);
        oprot.WriteFieldEnd();
      }
      // Prize follows the same null-and-flag rule as DiscountInterval, so a flagged null Prize
      // leaves id 18 off the wire.
      if (Prize != null && __isset.prize) {
        field.Name = "prize";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        Prize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Featured assigned false is written as field 19 with value false, while a Featured never
      // assigned writes nothing. The reader keeps that difference in its flags.
      if (__isset.featured) {
        field.Name = "featured";
        field.Type = TType.Bool;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Featured);
        oprot.WriteFieldEnd();
      }
      if (__isset.special) {
        field.Name = "special";
        field.Type = TType.Bool;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Special);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipOnly) {
        field.Name = "vipOnly";
        field.Type = TType.Bool;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VipOnly);
        oprot.WriteFieldEnd();
      }
      if (__isset.badge) {
        field.Name = "badge";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Badge);
        oprot.WriteFieldEnd();
      }
      // BonusTitle follows the string rule: it is written only when it is both flagged and
      // non-null.
      if (BonusTitle != null && __isset.bonusTitle) {
        field.Name = "bonusTitle";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BonusTitle);
        oprot.WriteFieldEnd();
      }
      if (__isset.prizeDiscountPercent) {
        field.Name = "prizeDiscountPercent";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PrizeDiscountPercent);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the reader's loop; without it the reader would keep taking the
      // following bytes as field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Checks the fast paths first: a null or non-PurchaseProduct argument is unequal, and the same
    /// reference is equal without comparing fields.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PurchaseProduct;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For each of the 24 fields both flags must match, and when set the values must match via
      // System.Object.Equals. Unset fields are ignored even if their backing values differ. Nested
      // DiscountInterval and Prize are compared by calling their own Equals.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.sku == other.__isset.sku) && ((!__isset.sku) || (System.Object.Equals(Sku, other.Sku))))
        && ((__isset.baseAmount == other.__isset.baseAmount) && ((!__isset.baseAmount) || (System.Object.Equals(BaseAmount, other.BaseAmount))))
        && ((__isset.bonusAmount == other.__isset.bonusAmount) && ((!__isset.bonusAmount) || (System.Object.Equals(BonusAmount, other.BonusAmount))))
        && ((__isset.totalAmount == other.__isset.totalAmount) && ((!__isset.totalAmount) || (System.Object.Equals(TotalAmount, other.TotalAmount))))
        && ((__isset.currencyType == other.__isset.currencyType) && ((!__isset.currencyType) || (System.Object.Equals(CurrencyType, other.CurrencyType))))
        && ((__isset.priceInDollars == other.__isset.priceInDollars) && ((!__isset.priceInDollars) || (System.Object.Equals(PriceInDollars, other.PriceInDollars))))
        && ((__isset.useCashMultiplier == other.__isset.useCashMultiplier) && ((!__isset.useCashMultiplier) || (System.Object.Equals(UseCashMultiplier, other.UseCashMultiplier))))
        && ((__isset.subscriptionType == other.__isset.subscriptionType) && ((!__isset.subscriptionType) || (System.Object.Equals(SubscriptionType, other.SubscriptionType))))
        && ((__isset.subscriptionTerm == other.__isset.subscriptionTerm) && ((!__isset.subscriptionTerm) || (System.Object.Equals(SubscriptionTerm, other.SubscriptionTerm))))
        && ((__isset.subscriptionSubType == other.__isset.subscriptionSubType) && ((!__isset.subscriptionSubType) || (System.Object.Equals(SubscriptionSubType, other.SubscriptionSubType))))
        && ((__isset.vipPoints == other.__isset.vipPoints) && ((!__isset.vipPoints) || (System.Object.Equals(VipPoints, other.VipPoints))))
        && ((__isset.discountInPercent == other.__isset.discountInPercent) && ((!__isset.discountInPercent) || (System.Object.Equals(DiscountInPercent, other.DiscountInPercent))))
        && ((__isset.discountInterval == other.__isset.discountInterval) && ((!__isset.discountInterval) || (System.Object.Equals(DiscountInterval, other.DiscountInterval))))
        && ((__isset.discountPriceInDollars == other.__isset.discountPriceInDollars) && ((!__isset.discountPriceInDollars) || (System.Object.Equals(DiscountPriceInDollars, other.DiscountPriceInDollars))))
        && ((__isset.originalSku == other.__isset.originalSku) && ((!__isset.originalSku) || (System.Object.Equals(OriginalSku, other.OriginalSku))))
        && ((__isset.requiredLicense == other.__isset.requiredLicense) && ((!__isset.requiredLicense) || (System.Object.Equals(RequiredLicense, other.RequiredLicense))))
        && ((__isset.prize == other.__isset.prize) && ((!__isset.prize) || (System.Object.Equals(Prize, other.Prize))))
        && ((__isset.featured == other.__isset.featured) && ((!__isset.featured) || (System.Object.Equals(Featured, other.Featured))))
        && ((__isset.special == other.__isset.special) && ((!__isset.special) || (System.Object.Equals(Special, other.Special))))
        && ((__isset.vipOnly == other.__isset.vipOnly) && ((!__isset.vipOnly) || (System.Object.Equals(VipOnly, other.VipOnly))))
        && ((__isset.badge == other.__isset.badge) && ((!__isset.badge) || (System.Object.Equals(Badge, other.Badge))))
        && ((__isset.bonusTitle == other.__isset.bonusTitle) && ((!__isset.bonusTitle) || (System.Object.Equals(BonusTitle, other.BonusTitle))))
        && ((__isset.prizeDiscountPercent == other.__isset.prizeDiscountPercent) && ((!__isset.prizeDiscountPercent) || (System.Object.Equals(PrizeDiscountPercent, other.PrizeDiscountPercent))));
    }

    /// <summary>
    /// Combines fields in id order as hash = hash*397 ^ fieldHash inside unchecked, so overflow
    /// wraps instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0, consistent with Equals ignoring them.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.sku ? 0 : Sku.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.baseAmount ? 0 : BaseAmount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusAmount ? 0 : BonusAmount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalAmount ? 0 : TotalAmount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currencyType ? 0 : CurrencyType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.priceInDollars ? 0 : PriceInDollars.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.useCashMultiplier ? 0 : UseCashMultiplier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.subscriptionType ? 0 : SubscriptionType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.subscriptionTerm ? 0 : SubscriptionTerm.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.subscriptionSubType ? 0 : SubscriptionSubType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipPoints ? 0 : VipPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountInPercent ? 0 : DiscountInPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountInterval ? 0 : DiscountInterval.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountPriceInDollars ? 0 : DiscountPriceInDollars.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalSku ? 0 : OriginalSku.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.requiredLicense ? 0 : RequiredLicense.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.prize ? 0 : Prize.GetHashCode());
        // A flagged false bool hashes to 0, the same as an unset one, so such hashes collide even
        // though Equals still tells the two apart.
        hashcode = (hashcode * 397) ^ (!__isset.featured ? 0 : Featured.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.special ? 0 : Special.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipOnly ? 0 : VipOnly.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.badge ? 0 : Badge.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusTitle ? 0 : BonusTitle.GetHashCode());
        // If only PrizeDiscountPercent is set, to 7, every earlier step leaves 0 and the result is
        // 0*397 ^ 7 = 7.
        hashcode = (hashcode * 397) ^ (!__isset.prizeDiscountPercent ? 0 : PrizeDiscountPercent.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists flagged fields in id order as "Name: value" pairs. Null strings and structs are left
    /// out even if flagged, and a product with nothing set prints "PurchaseProduct()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseProduct(");
      bool __first = true;
      if (Id != null && __isset.id) {
        // The separator is suppressed only before the first printed field. With Sku "A" and
        // BaseAmount 5 set, the output is "PurchaseProduct(Sku: A, BaseAmount: 5)".
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Sku != null && __isset.sku) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sku: ");
        __sb.Append(Sku);
      }
      if (__isset.baseAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BaseAmount: ");
        __sb.Append(BaseAmount);
      }
      if (__isset.bonusAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusAmount: ");
        __sb.Append(BonusAmount);
      }
      if (__isset.totalAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalAmount: ");
        __sb.Append(TotalAmount);
      }
      if (__isset.currencyType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrencyType: ");
        __sb.Append(CurrencyType);
      }
      if (__isset.priceInDollars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PriceInDollars: ");
        __sb.Append(PriceInDollars);
      }
      if (__isset.useCashMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseCashMultiplier: ");
        __sb.Append(UseCashMultiplier);
      }
      if (__isset.subscriptionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscriptionType: ");
        __sb.Append(SubscriptionType);
      }
      if (__isset.subscriptionTerm) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscriptionTerm: ");
        __sb.Append(SubscriptionTerm);
      }
      if (__isset.subscriptionSubType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscriptionSubType: ");
        __sb.Append(SubscriptionSubType);
      }
      if (__isset.vipPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipPoints: ");
        __sb.Append(VipPoints);
      }
      if (__isset.discountInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountInPercent: ");
        __sb.Append(DiscountInPercent);
      }
      if (DiscountInterval != null && __isset.discountInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountInterval: ");
        // Nested values print through their own ToString, inline within this product's
        // parentheses.
        __sb.Append(DiscountInterval== null ? "<null>" : DiscountInterval.ToString());
      }
      if (__isset.discountPriceInDollars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountPriceInDollars: ");
        __sb.Append(DiscountPriceInDollars);
      }
      if (OriginalSku != null && __isset.originalSku) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalSku: ");
        __sb.Append(OriginalSku);
      }
      if (__isset.requiredLicense) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequiredLicense: ");
        __sb.Append(RequiredLicense);
      }
      if (Prize != null && __isset.prize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prize: ");
        __sb.Append(Prize== null ? "<null>" : Prize.ToString());
      }
      if (__isset.featured) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Featured: ");
        __sb.Append(Featured);
      }
      if (__isset.special) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Special: ");
        __sb.Append(Special);
      }
      if (__isset.vipOnly) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipOnly: ");
        __sb.Append(VipOnly);
      }
      if (__isset.badge) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Badge: ");
        __sb.Append(Badge);
      }
      // Strings are appended as they are, without quotes.
      if (BonusTitle != null && __isset.bonusTitle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusTitle: ");
        __sb.Append(BonusTitle);
      }
      if (__isset.prizeDiscountPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeDiscountPercent: ");
        __sb.Append(PrizeDiscountPercent);
      }
      // The closing parenthesis is always added, even when no field printed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
