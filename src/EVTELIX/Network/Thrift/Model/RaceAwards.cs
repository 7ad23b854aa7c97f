/*
 * Holds a race's results as fourteen optional fields and moves them to and from a Thrift protocol
 * stream. Every property setter also raises a matching flag in __isset. Those flags, not the
 * values, decide what Write emits, what Equals compares, what GetHashCode mixes in and what
 * ToString prints. Read fills the object through the same setters, so any field that arrives with
 * its expected wire type is marked present and is written back by a later Write. Nested Prize,
 * RealtimeBet and InventoryItem values are read and written by calling their own Read and Write on
 * the same protocol.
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
  public partial class RaceAwards : TBase
  {
    /// <summary>
    /// A zero here cannot be told apart from a received zero except through __isset.totalFunds; the
    /// same holds for every int field below.
    /// </summary>
    private int _totalFunds;
    private int _originalFunds;
    private int _clanPoints;
    /// <summary>
    /// Keyed by Consumable with int values; on the wire each entry is a pair of I32s, the key being
    /// the enum's underlying integer.
    /// </summary>
    private Dictionary<Consumable, int> _consumables;
    /// <summary>
    /// Holds whole InventoryItem structs, each encoded and decoded by its own Read and Write.
    /// </summary>
    private List<InventoryItem> _collectedInventoryItems;
    private Prize _undergroundChallengePrize;
    private int _bonusFunds;
    private int _bonusFundsSkills;
    private int _bonusFundsTeam;
    private int _bonusFundsManager;
    private int _bonusFundsManagerInPercent;
    /// <summary>
    /// Bet and _betBankFee share the RealtimeBet type but are separate fields, IDs 12 and 13, each
    /// with its own presence flag.
    /// </summary>
    private RealtimeBet _bet;
    private RealtimeBet _betBankFee;
    /// <summary>
    /// Same shape and wire encoding as _consumables, but carried as field ID 14.
    /// </summary>
    private Dictionary<Consumable, int> _consumablesOverflow;

    /// <summary>
    /// A new instance has every __isset flag false, so writing it at once emits only the struct
    /// framing and the stop marker.
    /// </summary>
    public RaceAwards() {
    }

    public int TotalFunds {
      get { return _totalFunds; }
      // Assigning through the setter, even the value 0, marks the field present; this is how Read
      // records which fields it received.
      set { __isset.totalFunds = true; this._totalFunds = value; }
    }

    public int OriginalFunds {
      get { return _originalFunds; }
      set { __isset.originalFunds = true; this._originalFunds = value; }
    }

    public int ClanPoints {
      get { return _clanPoints; }
      set { __isset.clanPoints = true; this._clanPoints = value; }
    }

    public Dictionary<Consumable, int> Consumables {
      get { return _consumables; }
      // Assigning null still raises the flag; Write and ToString then skip the field because they
      // also test for null.
      set { __isset.consumables = true; this._consumables = value; }
    }

    public List<InventoryItem> CollectedInventoryItems {
      get { return _collectedInventoryItems; }
      set { __isset.collectedInventoryItems = true; this._collectedInventoryItems = value; }
    }

    public Prize UndergroundChallengePrize {
      get { return _undergroundChallengePrize; }
      set { __isset.undergroundChallengePrize = true; this._undergroundChallengePrize = value; }
    }

    public int BonusFunds {
      get { return _bonusFunds; }
      set { __isset.bonusFunds = true; this._bonusFunds = value; }
    }

    public int BonusFundsSkills {
      get { return _bonusFundsSkills; }
      set { __isset.bonusFundsSkills = true; this._bonusFundsSkills = value; }
    }

    public int BonusFundsTeam {
      get { return _bonusFundsTeam; }
      set { __isset.bonusFundsTeam = true; this._bonusFundsTeam = value; }
    }

    public int BonusFundsManager {
      get { return _bonusFundsManager; }
      set { __isset.bonusFundsManager = true; this._bonusFundsManager = value; }
    }

    public int BonusFundsManagerInPercent {
      get { return _bonusFundsManagerInPercent; }
      set { __isset.bonusFundsManagerInPercent = true; this._bonusFundsManagerInPercent = value; }
    }

    public RealtimeBet Bet {
      get { return _bet; }
      set { __isset.bet = true; this._bet = value; }
    }

    public RealtimeBet BetBankFee {
      get { return _betBankFee; }
      set { __isset.betBankFee = true; this._betBankFee = value; }
    }

    public Dictionary<Consumable, int> ConsumablesOverflow {
      get { return _consumablesOverflow; }
      set { __isset.consumablesOverflow = true; this._consumablesOverflow = value; }
    }


    /// <summary>
    /// Public mutable struct of presence flags, all false at first. Within this class only the
    /// setters raise them, so a field is cleared by assigning false to its flag directly.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool totalFunds;
      public bool originalFunds;
      public bool clanPoints;
      public bool consumables;
      public bool collectedInventoryItems;
      public bool undergroundChallengePrize;
      public bool bonusFunds;
      public bool bonusFundsSkills;
      public bool bonusFundsTeam;
      public bool bonusFundsManager;
      public bool bonusFundsManagerInPercent;
      public bool bet;
      public bool betBankFee;
      public bool consumablesOverflow;
    }

    /// <summary>
    /// Reads field headers until the stop marker and dispatches on field ID. A known ID is accepted
    /// only if its wire type matches; a wrong type or an unknown ID is skipped with
    /// TProtocolUtil.Skip, so such fields do not stop the read. Nothing is reset first: fields
    /// absent from the stream keep their current value and flag, and a repeated ID overwrites the
    /// earlier value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker ends the struct, so ReadFieldEnd is not called for it; only
        // ReadStructEnd below.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // Using the property instead of the backing field is what marks totalFunds as
              // present.
              TotalFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OriginalFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              // A fresh dictionary replaces any earlier one, so if field 4 repeats only the last
              // map read survives.
              Consumables = new Dictionary<Consumable, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // The cast does not check that the integer is a defined Consumable member, so
                  // unknown values are stored as they are. A key repeated within one map
                  // overwrites its earlier value through the indexer.
                  Consumable _key3 = (Consumable)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Consumables[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // An empty list on the wire still sets the field and gives an empty, non-null list.
              CollectedInventoryItems = new List<InventoryItem>();
              {
                TList _list5 = iprot.ReadListBegin();
                for(int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  InventoryItem _elem7 = new InventoryItem();
                  _elem7.Read(iprot);
                  CollectedInventoryItems.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // The Prize is created first so that its own Read can fill it from the current
              // stream position.
              UndergroundChallengePrize = new Prize();
              UndergroundChallengePrize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              BonusFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              BonusFundsSkills = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              BonusFundsTeam = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              BonusFundsManager = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              BonusFundsManagerInPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              // BetBankFee in the next case is decoded the same way into a separate RealtimeBet
              // instance.
              Bet = new RealtimeBet();
              Bet.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              BetBankFee = new RealtimeBet();
              BetBankFee.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              // Decoded exactly like field 4, but into its own dictionary.
              ConsumablesOverflow = new Dictionary<Consumable, int>();
              {
                TMap _map10 = iprot.ReadMapBegin();
                for(int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  Consumable _key12 = (Consumable)iprot.ReadI32();
                  int _val13 = iprot.ReadI32();
                  ConsumablesOverflow[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Consuming the unknown field's value keeps the stream aligned on the next field
            // header.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every accepted or skipped field, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only fields whose flag is true, in ascending ID order; reference-typed fields must
    /// also be non-null. One TField instance is reused for every header, with its name, type and ID
    /// overwritten before each WriteFieldBegin. Example: with only TotalFunds = 500 and Bet set,
    /// the output holds field 1 as I32 500, then field 12 as a nested RealtimeBet, then the stop
    /// marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceAwards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.totalFunds) {
        field.Name = "totalFunds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.originalFunds) {
        field.Name = "originalFunds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OriginalFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanPoints) {
        field.Name = "clanPoints";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanPoints);
        oprot.WriteFieldEnd();
      }
      // Both conditions are needed: a flag raised by assigning null would otherwise have Count
      // read from a null dictionary.
      if (Consumables != null && __isset.consumables) {
        field.Name = "consumables";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and values and the entry count. Entries follow in the
          // dictionary's enumeration order, each key looked up again through the indexer.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Consumables.Count));
          foreach (Consumable _iter8 in Consumables.Keys)
          {
            oprot.WriteI32((int)_iter8);
            oprot.WriteI32(Consumables[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CollectedInventoryItems != null && __isset.collectedInventoryItems) {
        field.Name = "collectedInventoryItems";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares struct elements and the count, and then each InventoryItem
          // writes itself.
          oprot.WriteListBegin(new TList(TType.Struct, CollectedInventoryItems.Count));
          foreach (InventoryItem _iter9 in CollectedInventoryItems)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UndergroundChallengePrize != null && __isset.undergroundChallengePrize) {
        field.Name = "undergroundChallengePrize";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // Prize writes its own struct between this field's begin and end markers.
        UndergroundChallengePrize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusFunds) {
        field.Name = "bonusFunds";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusFundsSkills) {
        field.Name = "bonusFundsSkills";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusFundsSkills);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusFundsTeam) {
        field.Name = "bonusFundsTeam";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusFundsTeam);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusFundsManager) {
        field.Name = "bonusFundsManager";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusFundsManager);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusFundsManagerInPercent) {
        field.Name = "bonusFundsManagerInPercent";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusFundsManagerInPercent);
        oprot.WriteFieldEnd();
      }
      // Bet and BetBankFee are each gated on their own flag and non-null value, so either can
      // appear without the other.
      if (Bet != null && __isset.bet) {
        field.Name = "bet";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        Bet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BetBankFee != null && __isset.betBankFee) {
        field.Name = "betBankFee";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        BetBankFee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ConsumablesOverflow != null && __isset.consumablesOverflow) {
        field.Name = "consumablesOverflow";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // Same encoding as field 4, under field ID 14.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, ConsumablesOverflow.Count));
          foreach (Consumable _iter14 in ConsumablesOverflow.Keys)
          {
            oprot.WriteI32((int)_iter14);
            oprot.WriteI32(ConsumablesOverflow[_iter14]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Read's loop only ends on this stop marker, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every presence flag matches and, for each set field, the values
    /// match; values of unset fields are ignored. Example: if a has TotalFunds = 100 set and b has
    /// its totalFunds flag cleared but still holds 100, they differ because the flags differ. Maps
    /// and lists go through TCollections.Equals, and nested structs through their own Equals via
    /// Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceAwards;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The && chain stops at the first mismatched field, so fields later in ID order are not
      // compared.
      return ((__isset.totalFunds == other.__isset.totalFunds) && ((!__isset.totalFunds) || (System.Object.Equals(TotalFunds, other.TotalFunds))))
        && ((__isset.originalFunds == other.__isset.originalFunds) && ((!__isset.originalFunds) || (System.Object.Equals(OriginalFunds, other.OriginalFunds))))
        && ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.consumables == other.__isset.consumables) && ((!__isset.consumables) || (TCollections.Equals(Consumables, other.Consumables))))
        && ((__isset.collectedInventoryItems == other.__isset.collectedInventoryItems) && ((!__isset.collectedInventoryItems) || (TCollections.Equals(CollectedInventoryItems, other.CollectedInventoryItems))))
        && ((__isset.undergroundChallengePrize == other.__isset.undergroundChallengePrize) && ((!__isset.undergroundChallengePrize) || (System.Object.Equals(UndergroundChallengePrize, other.UndergroundChallengePrize))))
        && ((__isset.bonusFunds == other.__isset.bonusFunds) && ((!__isset.bonusFunds) || (System.Object.Equals(BonusFunds, other.BonusFunds))))
        && ((__isset.bonusFundsSkills == other.__isset.bonusFundsSkills) && ((!__isset.bonusFundsSkills) || (System.Object.Equals(BonusFundsSkills, other.BonusFundsSkills))))
        && ((__isset.bonusFundsTeam == other.__isset.bonusFundsTeam) && ((!__isset.bonusFundsTeam) || (System.Object.Equals(BonusFundsTeam, other.BonusFundsTeam))))
        && ((__isset.bonusFundsManager == other.__isset.bonusFundsManager) && ((!__isset.bonusFundsManager) || (System.Object.Equals(BonusFundsManager, other.BonusFundsManager))))
        && ((__isset.bonusFundsManagerInPercent == other.__isset.bonusFundsManagerInPercent) && ((!__isset.bonusFundsManagerInPercent) || (System.Object.Equals(BonusFundsManagerInPercent, other.BonusFundsManagerInPercent))))
        && ((__isset.bet == other.__isset.bet) && ((!__isset.bet) || (System.Object.Equals(Bet, other.Bet))))
        && ((__isset.betBankFee == other.__isset.betBankFee) && ((!__isset.betBankFee) || (System.Object.Equals(BetBankFee, other.BetBankFee))))
        && ((__isset.consumablesOverflow == other.__isset.consumablesOverflow) && ((!__isset.consumablesOverflow) || (TCollections.Equals(ConsumablesOverflow, other.ConsumablesOverflow))));
    }

    /// <summary>
    /// Folds the fields into one int in ID order. Each step multiplies the running value by 397 and
    /// XORs in the field's hash, or 0 when unset, which keeps it consistent with Equals. Unchecked
    /// lets the multiplication wrap instead of throwing. Example with only TotalFunds = 7 set: the
    /// first step gives 7, and each of the 13 later steps multiplies by 397 and XORs 0, wrapping
    /// past int range.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.totalFunds ? 0 : TotalFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalFunds ? 0 : OriginalFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanPoints ? 0 : ClanPoints.GetHashCode());
        // Collection fields are hashed through TCollections.GetHashCode rather than the
        // collection's own reference-based hash.
        hashcode = (hashcode * 397) ^ (!__isset.consumables ? 0 : TCollections.GetHashCode(Consumables));
        hashcode = (hashcode * 397) ^ (!__isset.collectedInventoryItems ? 0 : TCollections.GetHashCode(CollectedInventoryItems));
        hashcode = (hashcode * 397) ^ (!__isset.undergroundChallengePrize ? 0 : UndergroundChallengePrize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusFunds ? 0 : BonusFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusFundsSkills ? 0 : BonusFundsSkills.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusFundsTeam ? 0 : BonusFundsTeam.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusFundsManager ? 0 : BonusFundsManager.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusFundsManagerInPercent ? 0 : BonusFundsManagerInPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bet ? 0 : Bet.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.betBankFee ? 0 : BetBankFee.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.consumablesOverflow ? 0 : TCollections.GetHashCode(ConsumablesOverflow));
      }
      return hashcode;
    }

    /// <summary>
    /// Builds "RaceAwards(" followed by the set fields in ID order as "Name: value",
    /// comma-separated, then ")". __first suppresses the separator before the first printed field.
    /// Example: with only ClanPoints = 3 and BonusFunds = 10 set, the result is
    /// "RaceAwards(ClanPoints: 3, BonusFunds: 10)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceAwards(");
      bool __first = true;
      if (__isset.totalFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalFunds: ");
        __sb.Append(TotalFunds);
      }
      if (__isset.originalFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalFunds: ");
        __sb.Append(OriginalFunds);
      }
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
      }
      // Reference fields are printed only when both flagged and non-null, the same rule Write
      // uses.
      if (Consumables != null && __isset.consumables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Consumables: ");
        __sb.Append(Consumables);
      }
      if (CollectedInventoryItems != null && __isset.collectedInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedInventoryItems: ");
        __sb.Append(CollectedInventoryItems);
      }
      if (UndergroundChallengePrize != null && __isset.undergroundChallengePrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UndergroundChallengePrize: ");
        __sb.Append(UndergroundChallengePrize== null ? "<null>" : UndergroundChallengePrize.ToString());
      }
      if (__isset.bonusFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusFunds: ");
        __sb.Append(BonusFunds);
      }
      if (__isset.bonusFundsSkills) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusFundsSkills: ");
        __sb.Append(BonusFundsSkills);
      }
      if (__isset.bonusFundsTeam) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusFundsTeam: ");
        __sb.Append(BonusFundsTeam);
      }
      if (__isset.bonusFundsManager) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusFundsManager: ");
        __sb.Append(BonusFundsManager);
      }
      if (__isset.bonusFundsManagerInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusFundsManagerInPercent: ");
        __sb.Append(BonusFundsManagerInPercent);
      }
      if (Bet != null && __isset.bet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bet: ");
        __sb.Append(Bet== null ? "<null>" : Bet.ToString());
      }
      if (BetBankFee != null && __isset.betBankFee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BetBankFee: ");
        __sb.Append(BetBankFee== null ? "<null>" : BetBankFee.ToString());
      }
      if (ConsumablesOverflow != null && __isset.consumablesOverflow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConsumablesOverflow: ");
        __sb.Append(ConsumablesOverflow);
      }
      // With no field set, the result is just "RaceAwards()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
