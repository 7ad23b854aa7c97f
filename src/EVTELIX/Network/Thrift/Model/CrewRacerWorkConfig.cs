/*
 * Holds the tuning for one kind of crew racer work: cooldown and work length in seconds, a
 * speed-up price id, a prizebox probability, a favourite-class bonus percent and a bonus percent
 * per car rating, with Thrift Read and Write. CrewRacerConfig keeps one instance per
 * CrewRacerWorkType and reads each through this class's Read. Setters raise bits in __isset, and
 * only flagged fields are written, compared or hashed; the rating map also needs a non-null
 * reference to be written or printed. Read takes fields 1 to 5 as I32 and field 6 as an I32-to-I32
 * map, skipping everything else.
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
  public partial class CrewRacerWorkConfig : TBase
  {
    /// <summary>
    /// These are plain ints, read and written as I32 with no range check in this class, so negative
    /// or oversized values pass through unchanged.
    /// </summary>
    private int _cooldownInSeconds;
    private int _workTimeInSeconds;
    private int _speedUpPriceId;
    private int _prizeboxProbability;
    private int _favoriteClassBonusPercent;
    /// <summary>
    /// Keys and values are both ints. The setter replaces the whole map rather than merging into
    /// it.
    /// </summary>
    private Dictionary<int, int> _bonusPercentByCarRating;

    public CrewRacerWorkConfig() {
    }

    public int CooldownInSeconds {
      get { return _cooldownInSeconds; }
      set { __isset.cooldownInSeconds = true; this._cooldownInSeconds = value; }
    }

    public int WorkTimeInSeconds {
      get { return _workTimeInSeconds; }
      set { __isset.workTimeInSeconds = true; this._workTimeInSeconds = value; }
    }

    public int SpeedUpPriceId {
      get { return _speedUpPriceId; }
      set { __isset.speedUpPriceId = true; this._speedUpPriceId = value; }
    }

    public int PrizeboxProbability {
      get { return _prizeboxProbability; }
      set { __isset.prizeboxProbability = true; this._prizeboxProbability = value; }
    }

    public int FavoriteClassBonusPercent {
      get { return _favoriteClassBonusPercent; }
      set { __isset.favoriteClassBonusPercent = true; this._favoriteClassBonusPercent = value; }
    }

    /// <summary>
    /// The setter keeps the given reference without copying it, so later edits to that dictionary
    /// show up in the next Write.
    /// </summary>
    public Dictionary<int, int> BonusPercentByCarRating {
      get { return _bonusPercentByCarRating; }
      set { __isset.bonusPercentByCarRating = true; this._bonusPercentByCarRating = value; }
    }


    /// <summary>
    /// There is one flag per field. No setter in this class clears a flag, so once set it stays
    /// true.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cooldownInSeconds;
      public bool workTimeInSeconds;
      public bool speedUpPriceId;
      public bool prizeboxProbability;
      public bool favoriteClassBonusPercent;
      public bool bonusPercentByCarRating;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop ends only on a stop field. IDs may come in any order, and a repeated ID
        // overwrites the earlier value.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              CooldownInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              WorkTimeInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Fields 3 to 5 follow the same rule: an I32 is accepted, and any other wire type is
              // skipped and leaves the property untouched.
              SpeedUpPriceId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              PrizeboxProbability = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              FavoriteClassBonusPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                // Reading field 6 starts a new dictionary, so entries from an earlier map are
                // dropped rather than merged.
                BonusPercentByCarRating = new Dictionary<int, int>();
                TMap _map6 = iprot.ReadMapBegin();
                // Exactly Count key-value pairs are read, key first. A repeated key keeps the
                // later value, so a map sent as {3: 10, 3: 20} holds 3 -> 20.
                for( int _i6 = 0; _i6 < _map6.Count; ++_i6)
                {
                  int _key6;
                  int _val6;
                  _key6 = iprot.ReadI32();
                  _val6 = iprot.ReadI32();
                  BonusPercentByCarRating[_key6] = _val6;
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
      TStruct struc = new TStruct("CrewRacerWorkConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value fields go out on their flag alone, so a flagged zero is still sent.
      if (__isset.cooldownInSeconds) {
        field.Name = "cooldownInSeconds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CooldownInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.workTimeInSeconds) {
        field.Name = "workTimeInSeconds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorkTimeInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.speedUpPriceId) {
        field.Name = "speedUpPriceId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpeedUpPriceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.prizeboxProbability) {
        field.Name = "prizeboxProbability";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PrizeboxProbability);
        oprot.WriteFieldEnd();
      }
      if (__isset.favoriteClassBonusPercent) {
        field.Name = "favoriteClassBonusPercent";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FavoriteClassBonusPercent);
        oprot.WriteFieldEnd();
      }
      if (BonusPercentByCarRating != null && __isset.bonusPercentByCarRating) {
        field.Name = "bonusPercentByCarRating";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys and values and the current entry count before the pairs
          // follow.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, BonusPercentByCarRating.Count));
          // Each key is looked up again to write its value. The dictionary must not change during
          // this loop, because enumerating it would then fail.
          foreach (int _iter6 in BonusPercentByCarRating.Keys)
          {
            oprot.WriteI32(_iter6);
            oprot.WriteI32(BonusPercentByCarRating[_iter6]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerWorkConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Field 6 is compared through TCollections.Equals rather than by reference, so two distinct
      // map objects can still count as equal.
      return ((__isset.cooldownInSeconds == other.__isset.cooldownInSeconds) && ((!__isset.cooldownInSeconds) || (System.Object.Equals(CooldownInSeconds, other.CooldownInSeconds))))
        && ((__isset.workTimeInSeconds == other.__isset.workTimeInSeconds) && ((!__isset.workTimeInSeconds) || (System.Object.Equals(WorkTimeInSeconds, other.WorkTimeInSeconds))))
        && ((__isset.speedUpPriceId == other.__isset.speedUpPriceId) && ((!__isset.speedUpPriceId) || (System.Object.Equals(SpeedUpPriceId, other.SpeedUpPriceId))))
        && ((__isset.prizeboxProbability == other.__isset.prizeboxProbability) && ((!__isset.prizeboxProbability) || (System.Object.Equals(PrizeboxProbability, other.PrizeboxProbability))))
        && ((__isset.favoriteClassBonusPercent == other.__isset.favoriteClassBonusPercent) && ((!__isset.favoriteClassBonusPercent) || (System.Object.Equals(FavoriteClassBonusPercent, other.FavoriteClassBonusPercent))))
        && ((__isset.bonusPercentByCarRating == other.__isset.bonusPercentByCarRating) && ((!__isset.bonusPercentByCarRating) || (TCollections.Equals(BonusPercentByCarRating, other.BonusPercentByCarRating))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // There are six rounds of hash * 397 XOR field hash, wrapping on overflow. With only
        // CooldownInSeconds = 5 set, the steps give 5, 1985, 788045 and 312853865, then a wrapped
        // value.
        hashcode = (hashcode * 397) ^ (!__isset.cooldownInSeconds ? 0 : CooldownInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.workTimeInSeconds ? 0 : WorkTimeInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.speedUpPriceId ? 0 : SpeedUpPriceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.prizeboxProbability ? 0 : PrizeboxProbability.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.favoriteClassBonusPercent ? 0 : FavoriteClassBonusPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusPercentByCarRating ? 0 : TCollections.GetHashCode(BonusPercentByCarRating));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerWorkConfig(");
      bool __first = true;
      // Fields print in ID order, separated by ", ". With only CooldownInSeconds = 5 set, the
      // output is CrewRacerWorkConfig(CooldownInSeconds: 5).
      if (__isset.cooldownInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CooldownInSeconds: ");
        __sb.Append(CooldownInSeconds);
      }
      if (__isset.workTimeInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorkTimeInSeconds: ");
        __sb.Append(WorkTimeInSeconds);
      }
      if (__isset.speedUpPriceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedUpPriceId: ");
        __sb.Append(SpeedUpPriceId);
      }
      if (__isset.prizeboxProbability) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeboxProbability: ");
        __sb.Append(PrizeboxProbability);
      }
      if (__isset.favoriteClassBonusPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FavoriteClassBonusPercent: ");
        __sb.Append(FavoriteClassBonusPercent);
      }
      // The map is handed to TStringBuilder.Append as an object, so its text depends on how that
      // method formats it.
      if (BonusPercentByCarRating != null && __isset.bonusPercentByCarRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPercentByCarRating: ");
        __sb.Append(BonusPercentByCarRating);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
