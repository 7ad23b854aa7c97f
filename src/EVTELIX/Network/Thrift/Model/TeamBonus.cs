/*
 * Represents one team bonus record as a Thrift struct of ten optional fields: seven 32-bit
 * integers (one of them the TeamBonusType enum), two booleans and one 64-bit value, exchanged over
 * a TProtocol. Each setter records presence in __isset. Read fills fields through those setters by
 * ids 1 to 10, and Write emits only the present ones in ascending id order. Equals, GetHashCode
 * and ToString compare, hash and print only present fields. Because presence is tracked
 * separately, a field assigned 0 or false differs from one never assigned, both on the wire and
 * under Equals.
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
  public partial class TeamBonus : TBase
  {
    /// <summary>
    /// Backing values start at 0, false or (TeamBonusType)0 and mean something only once the
    /// matching __isset flag is true.
    /// </summary>
    private int _id;
    private TeamBonusType _type;
    private int _value;
    private int _percent;
    private bool _active;
    private bool _locked;
    private int _bonusPointsPrice;
    private int _requiredRating;
    private int _effectiveTimeInSeconds;
    private long _expirationTime;

    public TeamBonus() {
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    /// <summary>
    /// This can hold any 32-bit number cast to TeamBonusType, including ones with no declared
    /// member, because Read casts without checking.
    /// </summary>
    public TeamBonusType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public int Value {
      get { return _value; }
      set { __isset.value = true; this._value = value; }
    }

    public int Percent {
      get { return _percent; }
      set { __isset.percent = true; this._percent = value; }
    }

    public bool Active {
      get { return _active; }
      set { __isset.active = true; this._active = value; }
    }

    public bool Locked {
      get { return _locked; }
      set { __isset.locked = true; this._locked = value; }
    }

    public int BonusPointsPrice {
      get { return _bonusPointsPrice; }
      set { __isset.bonusPointsPrice = true; this._bonusPointsPrice = value; }
    }

    public int RequiredRating {
      get { return _requiredRating; }
      set { __isset.requiredRating = true; this._requiredRating = value; }
    }

    public int EffectiveTimeInSeconds {
      get { return _effectiveTimeInSeconds; }
      set { __isset.effectiveTimeInSeconds = true; this._effectiveTimeInSeconds = value; }
    }

    /// <summary>
    /// This is the only 64-bit member and goes over the wire as I64, so if a peer sends it as I32
    /// the value is skipped.
    /// </summary>
    public long ExpirationTime {
      get { return _expirationTime; }
      set { __isset.expirationTime = true; this._expirationTime = value; }
    }


    /// <summary>
    /// There is one flag per property. The setters raise these flags and nothing in this type
    /// lowers them, so after an assignment the field is always written and compared, even when its
    /// value is the default.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool value;
      public bool percent;
      public bool active;
      public bool locked;
      public bool bonusPointsPrice;
      public bool requiredRating;
      public bool effectiveTimeInSeconds;
      public bool expirationTime;
    }

    /// <summary>
    /// Parses fields in whatever order they arrive. For each id it checks the expected wire type
    /// and reads through the property setter so the flag is raised; otherwise it skips. Fields
    /// absent from the stream keep whatever the instance held before, so a reused TeamBonus ends up
    /// with both old and new data.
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
          // Each id and wire type here has a counterpart in Write; changing one side alone breaks
          // round trips for that field.
          case 1:
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast keeps an undeclared number as is, and Write casts it back, so the value
              // passes through unchanged.
              Type = (TeamBonusType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Percent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Fields 5 and 6 accept only Bool; a 0 or 1 sent as I32 under these ids is skipped,
            // not converted.
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              Locked = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              BonusPointsPrice = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              RequiredRating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              EffectiveTimeInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I64) {
              ExpirationTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids outside 1 to 10 are consumed by type, so the next field header is read from the
          // right position.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// One TField instance is reused for every field, with its Name, Type and ID overwritten before
    /// each WriteFieldBegin. A field whose flag is false produces no bytes, rather than a 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamBonus");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying int, the exact inverse of the cast in Read.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.value) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      if (__isset.percent) {
        field.Name = "percent";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Percent);
        oprot.WriteFieldEnd();
      }
      if (__isset.active) {
        field.Name = "active";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      if (__isset.locked) {
        field.Name = "locked";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Locked);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusPointsPrice) {
        field.Name = "bonusPointsPrice";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusPointsPrice);
        oprot.WriteFieldEnd();
      }
      if (__isset.requiredRating) {
        field.Name = "requiredRating";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RequiredRating);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectiveTimeInSeconds) {
        field.Name = "effectiveTimeInSeconds";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EffectiveTimeInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.expirationTime) {
        field.Name = "expirationTime";
        field.Type = TType.I64;
        // Id 10 is written with WriteI64, matching the I64 check in Read; every other numeric
        // field uses WriteI32.
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ExpirationTime);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list. Read's loop breaks on it; without it, a reader would
      // treat the bytes that follow as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamBonus;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each of the ten fields must agree on presence, and present fields must agree on value. For
      // example, Active set to false on one side and unset on the other makes the objects unequal.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (System.Object.Equals(Value, other.Value))))
        && ((__isset.percent == other.__isset.percent) && ((!__isset.percent) || (System.Object.Equals(Percent, other.Percent))))
        && ((__isset.active == other.__isset.active) && ((!__isset.active) || (System.Object.Equals(Active, other.Active))))
        && ((__isset.locked == other.__isset.locked) && ((!__isset.locked) || (System.Object.Equals(Locked, other.Locked))))
        && ((__isset.bonusPointsPrice == other.__isset.bonusPointsPrice) && ((!__isset.bonusPointsPrice) || (System.Object.Equals(BonusPointsPrice, other.BonusPointsPrice))))
        && ((__isset.requiredRating == other.__isset.requiredRating) && ((!__isset.requiredRating) || (System.Object.Equals(RequiredRating, other.RequiredRating))))
        && ((__isset.effectiveTimeInSeconds == other.__isset.effectiveTimeInSeconds) && ((!__isset.effectiveTimeInSeconds) || (System.Object.Equals(EffectiveTimeInSeconds, other.EffectiveTimeInSeconds))))
        && ((__isset.expirationTime == other.__isset.expirationTime) && ((!__isset.expirationTime) || (System.Object.Equals(ExpirationTime, other.ExpirationTime))));
    }

    /// <summary>
    /// Folds the fields in id order as h = h*397 ^ fieldHash, with 0 for absent fields. With only
    /// Id 2 and Value 3 set, h becomes 2, then 2*397 = 794 for the absent Type, then 794*397 ^ 3 =
    /// 315218 ^ 3 = 315217. Seven more steps follow, wrapping on overflow under unchecked.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.value ? 0 : Value.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.percent ? 0 : Percent.GetHashCode());
        // A bool hashes to 1 for true and 0 for false, so an unset flag and a field set to false
        // both feed in 0; Equals still tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.active ? 0 : Active.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.locked ? 0 : Locked.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusPointsPrice ? 0 : BonusPointsPrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.requiredRating ? 0 : RequiredRating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.effectiveTimeInSeconds ? 0 : EffectiveTimeInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.expirationTime ? 0 : ExpirationTime.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only present fields in id order with ", " between them. With only Id 2 and Percent 10
    /// set it returns "TeamBonus(Id: 2, Percent: 10)", and with none set it returns "TeamBonus()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("TeamBonus(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value);
      }
      if (__isset.percent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Percent: ");
        __sb.Append(Percent);
      }
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      if (__isset.locked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Locked: ");
        __sb.Append(Locked);
      }
      if (__isset.bonusPointsPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPointsPrice: ");
        __sb.Append(BonusPointsPrice);
      }
      if (__isset.requiredRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequiredRating: ");
        __sb.Append(RequiredRating);
      }
      if (__isset.effectiveTimeInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EffectiveTimeInSeconds: ");
        __sb.Append(EffectiveTimeInSeconds);
      }
      if (__isset.expirationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationTime: ");
        __sb.Append(ExpirationTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
