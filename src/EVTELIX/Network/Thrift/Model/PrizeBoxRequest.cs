/*
 * Carries a request naming a prize box, with a 64-bit PlayerCarId, the box Id and a
 * SpecialPrizeSlotIndex as optional Thrift fields 1 to 3. Each setter flags its field in __isset
 * and Write emits only flagged fields, so a caller must assign every value the receiver needs.
 * Read mirrors this by flagging only the fields it decodes with the expected wire type.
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
  public partial class PrizeBoxRequest : TBase
  {
    /// <summary>
    /// Field 1 is a 64-bit integer on the wire, unlike the two 32-bit fields that follow it.
    /// </summary>
    private long _playerCarId;
    private int _id;
    private int _specialPrizeSlotIndex;

    public PrizeBoxRequest() {
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public int SpecialPrizeSlotIndex {
      get { return _specialPrizeSlotIndex; }
      set { __isset.specialPrizeSlotIndex = true; this._specialPrizeSlotIndex = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool id;
      public bool specialPrizeSlotIndex;
    }

    /// <summary>
    /// Reads fields in any order until the stop marker and skips unknown IDs. A value already
    /// assigned on this object survives when the stream lacks that field.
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
            // Field 1 must arrive as I64; if a peer sends it as I32 it is skipped and PlayerCarId
            // stays unflagged.
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SpecialPrizeSlotIndex = iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeBoxRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A SpecialPrizeSlotIndex of 0 is written if it was assigned. Leaving it unassigned omits
      // field 3 entirely, which a flag-checking reader can tell apart from 0.
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.specialPrizeSlotIndex) {
        field.Name = "specialPrizeSlotIndex";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpecialPrizeSlotIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeBoxRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags are compared before values, so an unassigned field and one assigned its default
      // value make two requests unequal.
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.specialPrizeSlotIndex == other.__isset.specialPrizeSlotIndex) && ((!__isset.specialPrizeSlotIndex) || (System.Object.Equals(SpecialPrizeSlotIndex, other.SpecialPrizeSlotIndex))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unflagged fields contribute 0 but still take part in the multiply-by-397 chain, so which
        // field holds a value changes the hash.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialPrizeSlotIndex ? 0 : SpecialPrizeSlotIndex.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Prints only flagged fields in ID order, for example PrizeBoxRequest(PlayerCarId: 7, Id: 3)
      // when the slot index was never set.
      var __sb = new TStringBuilder("PrizeBoxRequest(");
      bool __first = true;
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.specialPrizeSlotIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialPrizeSlotIndex: ");
        __sb.Append(SpecialPrizeSlotIndex);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
