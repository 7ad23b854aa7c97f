/*
 * Response message for a real-time bet round. It holds a RealtimeBetState, separate raise states
 * for cash and gold, and seven RealtimeBet amounts: bank, raise, call, player total, prize won,
 * entry fee and bank fee. Read walks the incoming field list, decodes the three enums from I32,
 * and builds a fresh RealtimeBet for each nested struct field, which then reads itself from the
 * same protocol. Write mirrors this in field-ID order and hands each nested amount to
 * RealtimeBet.Write. Every property setter flips its own __isset flag, and serialization,
 * equality, hashing and printing all depend on those flags.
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
  public partial class RealtimeBetResponse : TBase
  {
    /// <summary>
    /// These three fields are wire IDs 1 to 3, and each enum is sent as its integer value.
    /// </summary>
    private RealtimeBetState _state;
    private RealtimeBetRaiseState _cashRaiseState;
    private RealtimeBetRaiseState _goldRaiseState;
    /// <summary>
    /// Wire IDs 4 to 10 are nested RealtimeBet structs. The setters store the reference they are
    /// given, so a caller changing that RealtimeBet later also changes what this response writes.
    /// </summary>
    private RealtimeBet _bank;
    private RealtimeBet _raiseBet;
    private RealtimeBet _callBet;
    private RealtimeBet _playerTotal;
    private RealtimeBet _prizeWon;
    private RealtimeBet _entryFee;
    private RealtimeBet _bankFee;

    /// <summary>
    /// The constructor leaves every flag false, so a new response writes only an empty struct
    /// (begin, stop, end).
    /// </summary>
    public RealtimeBetResponse() {
    }

    public RealtimeBetState State {
      get { return _state; }
      set { __isset.state = true; this._state = value; }
    }

    public RealtimeBetRaiseState CashRaiseState {
      get { return _cashRaiseState; }
      set { __isset.cashRaiseState = true; this._cashRaiseState = value; }
    }

    public RealtimeBetRaiseState GoldRaiseState {
      get { return _goldRaiseState; }
      set { __isset.goldRaiseState = true; this._goldRaiseState = value; }
    }

    public RealtimeBet Bank {
      get { return _bank; }
      set { __isset.bank = true; this._bank = value; }
    }

    public RealtimeBet RaiseBet {
      get { return _raiseBet; }
      set { __isset.raiseBet = true; this._raiseBet = value; }
    }

    public RealtimeBet CallBet {
      get { return _callBet; }
      set { __isset.callBet = true; this._callBet = value; }
    }

    public RealtimeBet PlayerTotal {
      get { return _playerTotal; }
      set { __isset.playerTotal = true; this._playerTotal = value; }
    }

    public RealtimeBet PrizeWon {
      get { return _prizeWon; }
      set { __isset.prizeWon = true; this._prizeWon = value; }
    }

    public RealtimeBet EntryFee {
      get { return _entryFee; }
      set { __isset.entryFee = true; this._entryFee = value; }
    }

    public RealtimeBet BankFee {
      get { return _bankFee; }
      set { __isset.bankFee = true; this._bankFee = value; }
    }


    /// <summary>
    /// There is one flag per field. Read sets a flag only when the field arrives with the expected
    /// type, so absent or mistyped fields stay false and Write later omits them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool state;
      public bool cashRaiseState;
      public bool goldRaiseState;
      public bool bank;
      public bool raiseBet;
      public bool callBet;
      public bool playerTotal;
      public bool prizeWon;
      public bool entryFee;
      public bool bankFee;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and each ID is handled when seen. A repeated ID overwrites
      // the earlier value, and for struct fields a new RealtimeBet replaces the previous one.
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
              // There is no range check on the cast, so an integer outside RealtimeBetState is
              // stored as it is.
              State = (RealtimeBetState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CashRaiseState = (RealtimeBetRaiseState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              GoldRaiseState = (RealtimeBetRaiseState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // The nested object is assigned before its Read call, so the bank flag is already
              // set if that inner Read throws partway.
              Bank = new RealtimeBet();
              Bank.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              RaiseBet = new RealtimeBet();
              RaiseBet.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              CallBet = new RealtimeBet();
              CallBet.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PlayerTotal = new RealtimeBet();
              PlayerTotal.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              PrizeWon = new RealtimeBet();
              PrizeWon.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              EntryFee = new RealtimeBet();
              EntryFee.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              BankFee = new RealtimeBet();
              BankFee.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 11 or higher, are skipped whole, including any nested structs or
          // lists inside them.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RealtimeBetResponse");
      oprot.WriteStructBegin(struc);
      // A single TField is reused across all ten fields and refilled with name, type and ID before
      // each write.
      TField field = new TField();
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)State);
        oprot.WriteFieldEnd();
      }
      // Enum fields need only the flag, since a value type cannot be null. The integer cast is
      // what travels on the wire.
      if (__isset.cashRaiseState) {
        field.Name = "cashRaiseState";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CashRaiseState);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldRaiseState) {
        field.Name = "goldRaiseState";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)GoldRaiseState);
        oprot.WriteFieldEnd();
      }
      // Struct fields need both a non-null reference and a set flag. After Bank = null the flag
      // stays true but nothing is written, so the receiver sees field 4 as absent.
      if (Bank != null && __isset.bank) {
        field.Name = "bank";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Bank.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaiseBet != null && __isset.raiseBet) {
        field.Name = "raiseBet";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        RaiseBet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CallBet != null && __isset.callBet) {
        field.Name = "callBet";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        CallBet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerTotal != null && __isset.playerTotal) {
        field.Name = "playerTotal";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PlayerTotal.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PrizeWon != null && __isset.prizeWon) {
        field.Name = "prizeWon";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        PrizeWon.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EntryFee != null && __isset.entryFee) {
        field.Name = "entryFee";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        EntryFee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // BankFee is the last field, ID 10. Adding a field means a new ID here, a case in Read, and
      // matching entries in Isset, Equals, GetHashCode and ToString.
      if (BankFee != null && __isset.bankFee) {
        field.Name = "bankFee";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        BankFee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The closing stop marker ends the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Nested RealtimeBet fields are compared through RealtimeBet.Equals. So two responses whose
    /// distinct Bank objects hold the same set Cash and Gold are equal, while a field set on one
    /// side but not the other makes them unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RealtimeBetResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals returns true when both references are null, so two responses that each set
      // Bank to null still match on that field.
      return ((__isset.state == other.__isset.state) && ((!__isset.state) || (System.Object.Equals(State, other.State))))
        && ((__isset.cashRaiseState == other.__isset.cashRaiseState) && ((!__isset.cashRaiseState) || (System.Object.Equals(CashRaiseState, other.CashRaiseState))))
        && ((__isset.goldRaiseState == other.__isset.goldRaiseState) && ((!__isset.goldRaiseState) || (System.Object.Equals(GoldRaiseState, other.GoldRaiseState))))
        && ((__isset.bank == other.__isset.bank) && ((!__isset.bank) || (System.Object.Equals(Bank, other.Bank))))
        && ((__isset.raiseBet == other.__isset.raiseBet) && ((!__isset.raiseBet) || (System.Object.Equals(RaiseBet, other.RaiseBet))))
        && ((__isset.callBet == other.__isset.callBet) && ((!__isset.callBet) || (System.Object.Equals(CallBet, other.CallBet))))
        && ((__isset.playerTotal == other.__isset.playerTotal) && ((!__isset.playerTotal) || (System.Object.Equals(PlayerTotal, other.PlayerTotal))))
        && ((__isset.prizeWon == other.__isset.prizeWon) && ((!__isset.prizeWon) || (System.Object.Equals(PrizeWon, other.PrizeWon))))
        && ((__isset.entryFee == other.__isset.entryFee) && ((!__isset.entryFee) || (System.Object.Equals(EntryFee, other.EntryFee))))
        && ((__isset.bankFee == other.__isset.bankFee) && ((!__isset.bankFee) || (System.Object.Equals(BankFee, other.BankFee))));
    }

    /// <summary>
    /// All ten fields are folded in field-ID order by multiplying by 397 and then XORing. An unset
    /// field adds 0 but still shifts the running value. For example, a response with only State = 1
    /// set hashes to 397^9, wrapped to 32 bits by the unchecked block.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.state ? 0 : State.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cashRaiseState ? 0 : CashRaiseState.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.goldRaiseState ? 0 : GoldRaiseState.GetHashCode());
        // For the nested fields the hash comes from RealtimeBet.GetHashCode, which fits with
        // Equals comparing them by content.
        hashcode = (hashcode * 397) ^ (!__isset.bank ? 0 : Bank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raiseBet ? 0 : RaiseBet.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.callBet ? 0 : CallBet.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerTotal ? 0 : PlayerTotal.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.prizeWon ? 0 : PrizeWon.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.entryFee ? 0 : EntryFee.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bankFee ? 0 : BankFee.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Only set fields are printed, comma-separated in field-ID order. A response with only Bank
      // set, holding Cash 5, prints RealtimeBetResponse(Bank: RealtimeBet(Cash: 5)).
      var __sb = new TStringBuilder("RealtimeBetResponse(");
      bool __first = true;
      if (__isset.state) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("State: ");
        __sb.Append(State);
      }
      if (__isset.cashRaiseState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CashRaiseState: ");
        __sb.Append(CashRaiseState);
      }
      if (__isset.goldRaiseState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoldRaiseState: ");
        __sb.Append(GoldRaiseState);
      }
      if (Bank != null && __isset.bank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bank: ");
        __sb.Append(Bank== null ? "<null>" : Bank.ToString());
      }
      if (RaiseBet != null && __isset.raiseBet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaiseBet: ");
        __sb.Append(RaiseBet== null ? "<null>" : RaiseBet.ToString());
      }
      if (CallBet != null && __isset.callBet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CallBet: ");
        __sb.Append(CallBet== null ? "<null>" : CallBet.ToString());
      }
      if (PlayerTotal != null && __isset.playerTotal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerTotal: ");
        __sb.Append(PlayerTotal== null ? "<null>" : PlayerTotal.ToString());
      }
      if (PrizeWon != null && __isset.prizeWon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeWon: ");
        __sb.Append(PrizeWon== null ? "<null>" : PrizeWon.ToString());
      }
      if (EntryFee != null && __isset.entryFee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EntryFee: ");
        __sb.Append(EntryFee== null ? "<null>" : EntryFee.ToString());
      }
      if (BankFee != null && __isset.bankFee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BankFee: ");
        __sb.Append(BankFee== null ? "<null>" : BankFee.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
