/*
 * Holds six optional settings, five 32-bit integers and one boolean, named for a join-team popup
 * and a rate popup, and carries them as Thrift struct fields 1 to 6, with the boolean at field 4.
 * Every setter raises its own __isset flag, and Read, Write, Equals, GetHashCode and ToString all
 * work field by field in the same id order, each checking the flag before the value. A config that
 * arrives with only some fields round-trips exactly those fields; the rest stay at zero or false
 * with their flags down, which is the only way to tell an unsent setting from one sent as 0.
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
  public partial class PromotionConfig : TBase
  {
    /// <summary>
    /// Backing fields; their default zero or false cannot be told apart from a sent 0 or false
    /// except through __isset.
    /// </summary>
    private int _joinTeamPopupPerRaceCount;
    private int _ratePopupPerRaceCountObsolette;
    private int _ratePopupFirstShowAfterWins;
    private bool _ratePopupPermanentRefusal;
    private int _ratePopupShowAfterSequentialWins;
    private int _ratePopupShowCooldownInHours;

    public PromotionConfig() {
    }

    public int JoinTeamPopupPerRaceCount {
      get { return _joinTeamPopupPerRaceCount; }
      set { __isset.joinTeamPopupPerRaceCount = true; this._joinTeamPopupPerRaceCount = value; }
    }

    public int RatePopupPerRaceCountObsolette {
      get { return _ratePopupPerRaceCountObsolette; }
      set { __isset.ratePopupPerRaceCountObsolette = true; this._ratePopupPerRaceCountObsolette = value; }
    }

    public int RatePopupFirstShowAfterWins {
      get { return _ratePopupFirstShowAfterWins; }
      set { __isset.ratePopupFirstShowAfterWins = true; this._ratePopupFirstShowAfterWins = value; }
    }

    /// <summary>
    /// The only boolean; false assigned through this setter is still flagged and written, unlike a
    /// value that was never assigned.
    /// </summary>
    public bool RatePopupPermanentRefusal {
      get { return _ratePopupPermanentRefusal; }
      set { __isset.ratePopupPermanentRefusal = true; this._ratePopupPermanentRefusal = value; }
    }

    public int RatePopupShowAfterSequentialWins {
      get { return _ratePopupShowAfterSequentialWins; }
      set { __isset.ratePopupShowAfterSequentialWins = true; this._ratePopupShowAfterSequentialWins = value; }
    }

    public int RatePopupShowCooldownInHours {
      get { return _ratePopupShowCooldownInHours; }
      set { __isset.ratePopupShowCooldownInHours = true; this._ratePopupShowCooldownInHours = value; }
    }


    /// <summary>
    /// Six independent flags, one per field, all false on a new instance, so a default-constructed
    /// config writes an empty struct holding only the stop marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool joinTeamPopupPerRaceCount;
      public bool ratePopupPerRaceCountObsolette;
      public bool ratePopupFirstShowAfterWins;
      public bool ratePopupPermanentRefusal;
      public bool ratePopupShowAfterSequentialWins;
      public bool ratePopupShowCooldownInHours;
    }

    /// <summary>
    /// Walks headers until the stop marker, matching ids 1 to 6 to their properties; fields may
    /// arrive in any order, a repeated id overwrites the earlier value, and flags left from an
    /// earlier read on the same instance are not cleared.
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
            if (field.Type == TType.I32) {
              JoinTeamPopupPerRaceCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              RatePopupPerRaceCountObsolette = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RatePopupFirstShowAfterWins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Field 4 is the one case that expects TType.Bool; an I32 sent under id 4 is skipped
            // rather than converted, leaving the refusal setting unset.
            if (field.Type == TType.Bool) {
              RatePopupPermanentRefusal = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              RatePopupShowAfterSequentialWins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              RatePopupShowCooldownInHours = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids above 6, and 0 or negative ids, fall here and are skipped, so a sender with extra
          // fields does not break this reader.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PromotionConfig");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for all six fields; each block sets name, type and id before
      // WriteFieldBegin, so those three assignments must stay together.
      TField field = new TField();
      if (__isset.joinTeamPopupPerRaceCount) {
        field.Name = "joinTeamPopupPerRaceCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(JoinTeamPopupPerRaceCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratePopupPerRaceCountObsolette) {
        field.Name = "ratePopupPerRaceCountObsolette";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RatePopupPerRaceCountObsolette);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratePopupFirstShowAfterWins) {
        field.Name = "ratePopupFirstShowAfterWins";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RatePopupFirstShowAfterWins);
        oprot.WriteFieldEnd();
      }
      // Written with WriteBool and type Bool to match the Bool check in Read; changing one without
      // the other would make the reader skip the value.
      if (__isset.ratePopupPermanentRefusal) {
        field.Name = "ratePopupPermanentRefusal";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RatePopupPermanentRefusal);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratePopupShowAfterSequentialWins) {
        field.Name = "ratePopupShowAfterSequentialWins";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RatePopupShowAfterSequentialWins);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratePopupShowCooldownInHours) {
        field.Name = "ratePopupShowCooldownInHours";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RatePopupShowCooldownInHours);
        oprot.WriteFieldEnd();
      }
      // Emitted after the flagged fields even when none were flagged.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PromotionConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The six clauses are joined with &&, so the first mismatching field ends the comparison;
      // within a clause the flags must agree and only flagged values are compared, so setting
      // RatePopupShowCooldownInHours to 0 on one side makes it unequal to an instance that never
      // set it.
      return ((__isset.joinTeamPopupPerRaceCount == other.__isset.joinTeamPopupPerRaceCount) && ((!__isset.joinTeamPopupPerRaceCount) || (System.Object.Equals(JoinTeamPopupPerRaceCount, other.JoinTeamPopupPerRaceCount))))
        && ((__isset.ratePopupPerRaceCountObsolette == other.__isset.ratePopupPerRaceCountObsolette) && ((!__isset.ratePopupPerRaceCountObsolette) || (System.Object.Equals(RatePopupPerRaceCountObsolette, other.RatePopupPerRaceCountObsolette))))
        && ((__isset.ratePopupFirstShowAfterWins == other.__isset.ratePopupFirstShowAfterWins) && ((!__isset.ratePopupFirstShowAfterWins) || (System.Object.Equals(RatePopupFirstShowAfterWins, other.RatePopupFirstShowAfterWins))))
        && ((__isset.ratePopupPermanentRefusal == other.__isset.ratePopupPermanentRefusal) && ((!__isset.ratePopupPermanentRefusal) || (System.Object.Equals(RatePopupPermanentRefusal, other.RatePopupPermanentRefusal))))
        && ((__isset.ratePopupShowAfterSequentialWins == other.__isset.ratePopupShowAfterSequentialWins) && ((!__isset.ratePopupShowAfterSequentialWins) || (System.Object.Equals(RatePopupShowAfterSequentialWins, other.RatePopupShowAfterSequentialWins))))
        && ((__isset.ratePopupShowCooldownInHours == other.__isset.ratePopupShowCooldownInHours) && ((!__isset.ratePopupShowCooldownInHours) || (System.Object.Equals(RatePopupShowCooldownInHours, other.RatePopupShowCooldownInHours))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Position weights each field: with only RatePopupShowCooldownInHours = 24 set the hash is
        // 24, while with only RatePopupShowAfterSequentialWins = 24 set it is 24*397 = 9528,
        // because one more multiply follows that field.
        hashcode = (hashcode * 397) ^ (!__isset.joinTeamPopupPerRaceCount ? 0 : JoinTeamPopupPerRaceCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupPerRaceCountObsolette ? 0 : RatePopupPerRaceCountObsolette.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupFirstShowAfterWins ? 0 : RatePopupFirstShowAfterWins.GetHashCode());
        // A boolean hashes to 1 for true and 0 for false, so a flagged false contributes the same
        // 0 as an unflagged one; Equals still tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupPermanentRefusal ? 0 : RatePopupPermanentRefusal.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupShowAfterSequentialWins ? 0 : RatePopupShowAfterSequentialWins.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupShowCooldownInHours ? 0 : RatePopupShowCooldownInHours.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Fields are listed in id order with ", " between them; with only JoinTeamPopupPerRaceCount
      // 3 and RatePopupShowCooldownInHours 12 set, the output is
      // PromotionConfig(JoinTeamPopupPerRaceCount: 3, RatePopupShowCooldownInHours: 12).
      var __sb = new TStringBuilder("PromotionConfig(");
      bool __first = true;
      if (__isset.joinTeamPopupPerRaceCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("JoinTeamPopupPerRaceCount: ");
        __sb.Append(JoinTeamPopupPerRaceCount);
      }
      if (__isset.ratePopupPerRaceCountObsolette) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupPerRaceCountObsolette: ");
        __sb.Append(RatePopupPerRaceCountObsolette);
      }
      if (__isset.ratePopupFirstShowAfterWins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupFirstShowAfterWins: ");
        __sb.Append(RatePopupFirstShowAfterWins);
      }
      if (__isset.ratePopupPermanentRefusal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupPermanentRefusal: ");
        __sb.Append(RatePopupPermanentRefusal);
      }
      if (__isset.ratePopupShowAfterSequentialWins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupShowAfterSequentialWins: ");
        __sb.Append(RatePopupShowAfterSequentialWins);
      }
      if (__isset.ratePopupShowCooldownInHours) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupShowCooldownInHours: ");
        __sb.Append(RatePopupShowCooldownInHours);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
