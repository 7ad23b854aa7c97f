/*
 * Carries four optional Thrift fields: a CrewSpeciality enum (ID 1), two ints LastUseTime and
 * CooldownInSeconds (IDs 2 and 3) and a nested CrewRacer struct (ID 4). Enum values travel as I32,
 * are cast on read and are written back as their int value. Each setter turns on its __isset flag.
 * Write, Equals, GetHashCode and ToString handle a field only when it is marked present. Read
 * fills fields in whatever order the stream gives them and skips anything unknown or mistyped.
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
  public partial class CrewMember : TBase
  {
    private CrewSpeciality _speciality;
    private int _lastUseTime;
    private int _cooldownInSeconds;
    private CrewRacer _racerDetails;

    public CrewMember() {
    }

    public CrewSpeciality Speciality {
      get { return _speciality; }
      // The enum needs a presence flag just like the ints, because its default value is otherwise
      // indistinguishable from an absent field.
      set { __isset.speciality = true; this._speciality = value; }
    }

    public int LastUseTime {
      get { return _lastUseTime; }
      set { __isset.lastUseTime = true; this._lastUseTime = value; }
    }

    public int CooldownInSeconds {
      get { return _cooldownInSeconds; }
      set { __isset.cooldownInSeconds = true; this._cooldownInSeconds = value; }
    }

    public CrewRacer RacerDetails {
      get { return _racerDetails; }
      set { __isset.racerDetails = true; this._racerDetails = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool speciality;
      public bool lastUseTime;
      public bool cooldownInSeconds;
      public bool racerDetails;
    }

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
              // The cast accepts any int, so a number the enum does not define is stored as-is and
              // later written back unchanged by Write.
              Speciality = (CrewSpeciality)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Plain I32 reads with no range or sign check, so negative values pass straight
              // through into the properties.
              LastUseTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CooldownInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // RacerDetails is replaced by a new CrewRacer, whose own Read parses its map and
              // current work type from the same stream before this loop continues.
              RacerDetails = new CrewRacer();
              RacerDetails.Read(iprot);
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
      TStruct struc = new TStruct("CrewMember");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The enum is sent as its numeric value, so renaming members keeps the wire format but
      // renumbering them changes it.
      if (__isset.speciality) {
        field.Name = "speciality";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Speciality);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastUseTime) {
        field.Name = "lastUseTime";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastUseTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.cooldownInSeconds) {
        field.Name = "cooldownInSeconds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CooldownInSeconds);
        oprot.WriteFieldEnd();
      }
      // A flagged but null RacerDetails is skipped here instead of reaching RacerDetails.Write.
      if (RacerDetails != null && __isset.racerDetails) {
        field.Name = "racerDetails";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        RacerDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMember;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The four field checks are joined with &&, so the first mismatch in presence or value ends
      // the comparison.
      return ((__isset.speciality == other.__isset.speciality) && ((!__isset.speciality) || (System.Object.Equals(Speciality, other.Speciality))))
        && ((__isset.lastUseTime == other.__isset.lastUseTime) && ((!__isset.lastUseTime) || (System.Object.Equals(LastUseTime, other.LastUseTime))))
        && ((__isset.cooldownInSeconds == other.__isset.cooldownInSeconds) && ((!__isset.cooldownInSeconds) || (System.Object.Equals(CooldownInSeconds, other.CooldownInSeconds))))
        && ((__isset.racerDetails == other.__isset.racerDetails) && ((!__isset.racerDetails) || (System.Object.Equals(RacerDetails, other.RacerDetails))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only Speciality set, to a member whose hash is 2: the hash becomes 2, then
        // 794, 315218 and 125141546 after three more rounds of *397 ^ 0.
        hashcode = (hashcode * 397) ^ (!__isset.speciality ? 0 : Speciality.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lastUseTime ? 0 : LastUseTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cooldownInSeconds ? 0 : CooldownInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.racerDetails ? 0 : RacerDetails.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMember(");
      bool __first = true;
      if (__isset.speciality) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Speciality: ");
        // Unflagged fields and a null RacerDetails are left out of the text entirely rather than
        // printed as defaults.
        __sb.Append(Speciality);
      }
      if (__isset.lastUseTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastUseTime: ");
        __sb.Append(LastUseTime);
      }
      if (__isset.cooldownInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CooldownInSeconds: ");
        __sb.Append(CooldownInSeconds);
      }
      if (RacerDetails != null && __isset.racerDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RacerDetails: ");
        __sb.Append(RacerDetails== null ? "<null>" : RacerDetails.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
