/*
 * Carries market settings made of an int32 refresh cooldown and three price tables. Each table is
 * nested three deep: a CarClassTier struct key, then an enum key sent as int32, then a map from
 * MarketPriceType to a Price struct. Read fills each table level by level, letting CarClassTier
 * and Price read themselves from the same protocol at the right point in the stream. Write mirrors
 * that order and writes a map header with key type, value type and count before each level's
 * entries. Setters mark __isset flags, and the other members treat a field as present only when it
 * is flagged.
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
  public partial class MarketConfig : TBase
  {
    /// <summary>
    /// Field 1; it reads 0 when unset, so check __isset.refreshCooldownInSeconds to tell a missing
    /// value from a zero cooldown.
    /// </summary>
    private int _refreshCooldownInSeconds;
    /// <summary>
    /// Field 2. Indexing by tier, then blueprint type, then price type yields one Price. Because
    /// tiers are dictionary keys, lookups depend on CarClassTier's own Equals and GetHashCode.
    /// </summary>
    private Dictionary<CarClassTier, Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>> _blueprintMarketPrice;
    /// <summary>
    /// Field 3, with the same three-level shape and UpgradeBlueprintImproverType as the middle key.
    /// </summary>
    private Dictionary<CarClassTier, Dictionary<UpgradeBlueprintImproverType, Dictionary<MarketPriceType, Price>>> _improverMarketPrice;
    /// <summary>
    /// Field 4, with the same three-level shape and SuspensionTuningLevel as the middle key.
    /// </summary>
    private Dictionary<CarClassTier, Dictionary<SuspensionTuningLevel, Dictionary<MarketPriceType, Price>>> _suspensionUpgradeMarketPrice;

    public MarketConfig() {
    }

    public int RefreshCooldownInSeconds {
      get { return _refreshCooldownInSeconds; }
      set { __isset.refreshCooldownInSeconds = true; this._refreshCooldownInSeconds = value; }
    }

    public Dictionary<CarClassTier, Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>> BlueprintMarketPrice {
      get { return _blueprintMarketPrice; }
      set { __isset.blueprintMarketPrice = true; this._blueprintMarketPrice = value; }
    }

    public Dictionary<CarClassTier, Dictionary<UpgradeBlueprintImproverType, Dictionary<MarketPriceType, Price>>> ImproverMarketPrice {
      get { return _improverMarketPrice; }
      set { __isset.improverMarketPrice = true; this._improverMarketPrice = value; }
    }

    public Dictionary<CarClassTier, Dictionary<SuspensionTuningLevel, Dictionary<MarketPriceType, Price>>> SuspensionUpgradeMarketPrice {
      get { return _suspensionUpgradeMarketPrice; }
      set { __isset.suspensionUpgradeMarketPrice = true; this._suspensionUpgradeMarketPrice = value; }
    }


    /// <summary>
    /// One flag per field, raised only by the setters, including when Read assigns a table. Nothing
    /// here clears them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool refreshCooldownInSeconds;
      public bool blueprintMarketPrice;
      public bool improverMarketPrice;
      public bool suspensionUpgradeMarketPrice;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Fields are matched by ID until Stop, so their order on the wire does not matter.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // A field 1 with any type other than I32 is skipped, leaving the cooldown unset.
              RefreshCooldownInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A new outer table replaces any earlier one, so if field 2 appears twice only the
                // last copy survives.
                BlueprintMarketPrice = new Dictionary<CarClassTier, Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  CarClassTier _key3;
                  Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>> _val4;
                  // Each outer key is a new CarClassTier read in place from the stream. If two
                  // keys compare equal under CarClassTier's Equals, the later entry replaces the
                  // earlier one through the indexer.
                  _key3 = new CarClassTier();
                  _key3.Read(iprot);
                  {
                    _val4 = new Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>();
                    TMap _map5 = iprot.ReadMapBegin();
                    for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                    {
                      UpgradeBlueprintType _key7;
                      Dictionary<MarketPriceType, Price> _val8;
                      // Middle keys arrive as int32 and are cast unchecked, so numbers with no
                      // named member still become keys.
                      _key7 = (UpgradeBlueprintType)iprot.ReadI32();
                      {
                        _val8 = new Dictionary<MarketPriceType, Price>();
                        // The innermost map pairs an int32 MarketPriceType key with a Price struct
                        // read in place. The Price must be fully consumed before the next key can
                        // be read.
                        TMap _map9 = iprot.ReadMapBegin();
                        for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                        {
                          MarketPriceType _key11;
                          Price _val12;
                          _key11 = (MarketPriceType)iprot.ReadI32();
                          _val12 = new Price();
                          _val12.Read(iprot);
                          // A repeated price type overwrites the earlier Price rather than
                          // throwing.
                          _val8[_key11] = _val12;
                        }
                        iprot.ReadMapEnd();
                      }
                      // Each inner dictionary is attached only after its ReadMapEnd, so the map
                      // ends close in the reverse order of their begins.
                      _val4[_key7] = _val8;
                    }
                    iprot.ReadMapEnd();
                  }
                  BlueprintMarketPrice[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // Decodes field 3 with the same layout as field 2; only the middle key type
                // differs.
                ImproverMarketPrice = new Dictionary<CarClassTier, Dictionary<UpgradeBlueprintImproverType, Dictionary<MarketPriceType, Price>>>();
                TMap _map13 = iprot.ReadMapBegin();
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  CarClassTier _key15;
                  Dictionary<UpgradeBlueprintImproverType, Dictionary<MarketPriceType, Price>> _val16;
                  _key15 = new CarClassTier();
                  _key15.Read(iprot);
                  {
                    _val16 = new Dictionary<UpgradeBlueprintImproverType, Dictionary<MarketPriceType, Price>>();
                    TMap _map17 = iprot.ReadMapBegin();
                    for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
                    {
                      UpgradeBlueprintImproverType _key19;
                      Dictionary<MarketPriceType, Price> _val20;
                      _key19 = (UpgradeBlueprintImproverType)iprot.ReadI32();
                      {
                        _val20 = new Dictionary<MarketPriceType, Price>();
                        TMap _map21 = iprot.ReadMapBegin();
                        for( int _i22 = 0; _i22 < _map21.Count; ++_i22)
                        {
                          MarketPriceType _key23;
                          Price _val24;
                          _key23 = (MarketPriceType)iprot.ReadI32();
                          _val24 = new Price();
                          _val24.Read(iprot);
                          _val20[_key23] = _val24;
                        }
                        iprot.ReadMapEnd();
                      }
                      _val16[_key19] = _val20;
                    }
                    iprot.ReadMapEnd();
                  }
                  ImproverMarketPrice[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // Decodes field 4 with the same layout as field 2, keyed in the middle by
                // SuspensionTuningLevel.
                SuspensionUpgradeMarketPrice = new Dictionary<CarClassTier, Dictionary<SuspensionTuningLevel, Dictionary<MarketPriceType, Price>>>();
                TMap _map25 = iprot.ReadMapBegin();
                for( int _i26 = 0; _i26 < _map25.Count; ++_i26)
                {
                  CarClassTier _key27;
                  Dictionary<SuspensionTuningLevel, Dictionary<MarketPriceType, Price>> _val28;
                  _key27 = new CarClassTier();
                  _key27.Read(iprot);
                  {
                    _val28 = new Dictionary<SuspensionTuningLevel, Dictionary<MarketPriceType, Price>>();
                    TMap _map29 = iprot.ReadMapBegin();
                    for( int _i30 = 0; _i30 < _map29.Count; ++_i30)
                    {
                      SuspensionTuningLevel _key31;
                      Dictionary<MarketPriceType, Price> _val32;
                      _key31 = (SuspensionTuningLevel)iprot.ReadI32();
                      {
                        _val32 = new Dictionary<MarketPriceType, Price>();
                        TMap _map33 = iprot.ReadMapBegin();
                        for( int _i34 = 0; _i34 < _map33.Count; ++_i34)
                        {
                          MarketPriceType _key35;
                          Price _val36;
                          _key35 = (MarketPriceType)iprot.ReadI32();
                          _val36 = new Price();
                          _val36.Read(iprot);
                          _val32[_key35] = _val36;
                        }
                        iprot.ReadMapEnd();
                      }
                      _val28[_key31] = _val32;
                    }
                    iprot.ReadMapEnd();
                  }
                  SuspensionUpgradeMarketPrice[_key27] = _val28;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so a sender with extra fields can still be read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MarketConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The cooldown is written only when flagged; an unset value sends nothing, not zero.
      if (__isset.refreshCooldownInSeconds) {
        field.Name = "refreshCooldownInSeconds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshCooldownInSeconds);
        oprot.WriteFieldEnd();
      }
      // A table is written only when it is both non-null and flagged; otherwise field 2 is absent
      // on the wire.
      if (BlueprintMarketPrice != null && __isset.blueprintMarketPrice) {
        field.Name = "blueprintMarketPrice";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // Outer header: struct keys, map values and the tier count. Example: 2 tiers, each with
          // 3 blueprint types holding 2 prices, produce one outer header, 2 middle headers, 6
          // inner headers and 12 Price structs.
          oprot.WriteMapBegin(new TMap(TType.Struct, TType.Map, BlueprintMarketPrice.Count));
          foreach (CarClassTier _iter37 in BlueprintMarketPrice.Keys)
          {
            // The tier struct writes itself as the key, so its layout must match what
            // CarClassTier.Read expects.
            _iter37.Write(oprot);
            {
              // Middle header: int32 enum keys and map values, with the count of entries for this
              // tier.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, BlueprintMarketPrice[_iter37].Count));
              foreach (UpgradeBlueprintType _iter38 in BlueprintMarketPrice[_iter37].Keys)
              {
                oprot.WriteI32((int)_iter38);
                {
                  // Inner header: int32 price-type keys and struct values. Its count must equal
                  // the number of pairs written below.
                  oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, BlueprintMarketPrice[_iter37][_iter38].Count));
                  foreach (MarketPriceType _iter39 in BlueprintMarketPrice[_iter37][_iter38].Keys)
                  {
                    oprot.WriteI32((int)_iter39);
                    BlueprintMarketPrice[_iter37][_iter38][_iter39].Write(oprot);
                  }
                  oprot.WriteMapEnd();
                }
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 3 follows the same nesting and header rules as field 2.
      if (ImproverMarketPrice != null && __isset.improverMarketPrice) {
        field.Name = "improverMarketPrice";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.Struct, TType.Map, ImproverMarketPrice.Count));
          foreach (CarClassTier _iter40 in ImproverMarketPrice.Keys)
          {
            _iter40.Write(oprot);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, ImproverMarketPrice[_iter40].Count));
              foreach (UpgradeBlueprintImproverType _iter41 in ImproverMarketPrice[_iter40].Keys)
              {
                oprot.WriteI32((int)_iter41);
                {
                  oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ImproverMarketPrice[_iter40][_iter41].Count));
                  foreach (MarketPriceType _iter42 in ImproverMarketPrice[_iter40][_iter41].Keys)
                  {
                    oprot.WriteI32((int)_iter42);
                    ImproverMarketPrice[_iter40][_iter41][_iter42].Write(oprot);
                  }
                  oprot.WriteMapEnd();
                }
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 4 follows the same nesting and header rules as field 2.
      if (SuspensionUpgradeMarketPrice != null && __isset.suspensionUpgradeMarketPrice) {
        field.Name = "suspensionUpgradeMarketPrice";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.Struct, TType.Map, SuspensionUpgradeMarketPrice.Count));
          foreach (CarClassTier _iter43 in SuspensionUpgradeMarketPrice.Keys)
          {
            _iter43.Write(oprot);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, SuspensionUpgradeMarketPrice[_iter43].Count));
              foreach (SuspensionTuningLevel _iter44 in SuspensionUpgradeMarketPrice[_iter43].Keys)
              {
                oprot.WriteI32((int)_iter44);
                {
                  oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, SuspensionUpgradeMarketPrice[_iter43][_iter44].Count));
                  foreach (MarketPriceType _iter45 in SuspensionUpgradeMarketPrice[_iter43][_iter44].Keys)
                  {
                    oprot.WriteI32((int)_iter45);
                    SuspensionUpgradeMarketPrice[_iter43][_iter44][_iter45].Write(oprot);
                  }
                  oprot.WriteMapEnd();
                }
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MarketConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence flags must match field by field. The tables are then compared by content through
      // TCollections.Equals and the cooldown by value.
      return ((__isset.refreshCooldownInSeconds == other.__isset.refreshCooldownInSeconds) && ((!__isset.refreshCooldownInSeconds) || (System.Object.Equals(RefreshCooldownInSeconds, other.RefreshCooldownInSeconds))))
        && ((__isset.blueprintMarketPrice == other.__isset.blueprintMarketPrice) && ((!__isset.blueprintMarketPrice) || (TCollections.Equals(BlueprintMarketPrice, other.BlueprintMarketPrice))))
        && ((__isset.improverMarketPrice == other.__isset.improverMarketPrice) && ((!__isset.improverMarketPrice) || (TCollections.Equals(ImproverMarketPrice, other.ImproverMarketPrice))))
        && ((__isset.suspensionUpgradeMarketPrice == other.__isset.suspensionUpgradeMarketPrice) && ((!__isset.suspensionUpgradeMarketPrice) || (TCollections.Equals(SuspensionUpgradeMarketPrice, other.SuspensionUpgradeMarketPrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The four fields are folded in order with multiply-by-397 and xor, and absent ones add 0.
        // Example: only a cooldown of 30 set gives 30, then 30*397 = 11910, then 11910*397 =
        // 4728270, then 4728270*397 = 1877123190.
        hashcode = (hashcode * 397) ^ (!__isset.refreshCooldownInSeconds ? 0 : RefreshCooldownInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprintMarketPrice ? 0 : TCollections.GetHashCode(BlueprintMarketPrice));
        hashcode = (hashcode * 397) ^ (!__isset.improverMarketPrice ? 0 : TCollections.GetHashCode(ImproverMarketPrice));
        hashcode = (hashcode * 397) ^ (!__isset.suspensionUpgradeMarketPrice ? 0 : TCollections.GetHashCode(SuspensionUpgradeMarketPrice));
      }
      return hashcode;
    }

    public override string ToString() {
      // Appends only the fields that are flagged, and for the tables also non-null, separated by
      // commas inside the type name's parentheses.
      var __sb = new TStringBuilder("MarketConfig(");
      bool __first = true;
      if (__isset.refreshCooldownInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefreshCooldownInSeconds: ");
        __sb.Append(RefreshCooldownInSeconds);
      }
      if (BlueprintMarketPrice != null && __isset.blueprintMarketPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BlueprintMarketPrice: ");
        __sb.Append(BlueprintMarketPrice);
      }
      if (ImproverMarketPrice != null && __isset.improverMarketPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ImproverMarketPrice: ");
        __sb.Append(ImproverMarketPrice);
      }
      if (SuspensionUpgradeMarketPrice != null && __isset.suspensionUpgradeMarketPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionUpgradeMarketPrice: ");
        __sb.Append(SuspensionUpgradeMarketPrice);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
