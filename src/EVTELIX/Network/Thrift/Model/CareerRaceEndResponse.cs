/*
 * Groups four nested structs into one Thrift struct: a race result, player car modifications, a
 * profile and a Career. Every field is a struct. Each one is written only when it is flagged and
 * non-null, and each is read by building a new instance that consumes its own fields up to its own
 * Stop marker. Equals, GetHashCode and ToString pass the work to the nested types' own overrides
 * after checking this object's presence flags.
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
  public partial class CareerRaceEndResponse : TBase
  {
    private RaceResult _raceResult;
    private PlayerCarModifications _playerCarModifications;
    private Profile _profile;
    private Career _career;

    /// <summary>
    /// A new instance has every flag false, so writing it straight away produces only the Stop
    /// marker.
    /// </summary>
    public CareerRaceEndResponse() {
    }

    public RaceResult RaceResult {
      get { return _raceResult; }
      set { __isset.raceResult = true; this._raceResult = value; }
    }

    public PlayerCarModifications PlayerCarModifications {
      get { return _playerCarModifications; }
      set { __isset.playerCarModifications = true; this._playerCarModifications = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }

    public Career Career {
      get { return _career; }
      set { __isset.career = true; this._career = value; }
    }


    /// <summary>
    /// One flag per nested struct. Read sets a flag through the setter as soon as the new nested
    /// instance is assigned, before its contents are read.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceResult;
      public bool playerCarModifications;
      public bool profile;
      public bool career;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Every field read here is a struct. A header whose type is not Struct falls to the skip
        // branch, even when the ID is known.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // The new RaceResult is assigned first and then filled, so even an empty nested
              // struct counts as present.
              RaceResult = new RaceResult();
              RaceResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // PlayerCarModifications reads its own fields until its Stop marker. The outer loop
              // then resumes at the next field of this response.
              PlayerCarModifications = new PlayerCarModifications();
              PlayerCarModifications.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Profile = new Profile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Career.Read rebuilds its stage list from the stream, so the career given here
              // replaces any previous one whole.
              Career = new Career();
              Career.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every case, whether a field was decoded, skipped or unknown.
        // This keeps the protocol's field framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CareerRaceEndResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in ID order 1 to 4, and each nested struct writes its own begin, fields
      // and Stop marker inside this field's frame.
      if (RaceResult != null && __isset.raceResult) {
        field.Name = "raceResult";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        RaceResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        field.Name = "playerCarModifications";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerCarModifications.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A flagged but null Career is left out, so a reader sees no career field and leaves its own
      // flag false. After a round trip the two objects then differ in Equals.
      if (Career != null && __isset.career) {
        field.Name = "career";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Career.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CareerRaceEndResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence must match first. Present nested values are compared with Object.Equals, which
      // handles nulls and then uses each type's own Equals, so comparison goes field by field all
      // the way down.
      return ((__isset.raceResult == other.__isset.raceResult) && ((!__isset.raceResult) || (System.Object.Equals(RaceResult, other.RaceResult))))
        && ((__isset.playerCarModifications == other.__isset.playerCarModifications) && ((!__isset.playerCarModifications) || (System.Object.Equals(PlayerCarModifications, other.PlayerCarModifications))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.career == other.__isset.career) && ((!__isset.career) || (System.Object.Equals(Career, other.Career))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each present nested struct adds its own hash, so the result is only as stable as the
        // nested types' GetHashCode.
        hashcode = (hashcode * 397) ^ (!__isset.raceResult ? 0 : RaceResult.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarModifications ? 0 : PlayerCarModifications.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.career ? 0 : Career.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CareerRaceEndResponse(");
      bool __first = true;
      // Nested structs print their own ToString inside this one, which gives nested parentheses
      // such as CareerRaceEndResponse(Career: Career(...)).
      if (RaceResult != null && __isset.raceResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceResult: ");
        __sb.Append(RaceResult== null ? "<null>" : RaceResult.ToString());
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarModifications: ");
        __sb.Append(PlayerCarModifications== null ? "<null>" : PlayerCarModifications.ToString());
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (Career != null && __isset.career) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Career: ");
        __sb.Append(Career== null ? "<null>" : Career.ToString());
      }
      // The closing parenthesis is added even when no field was printed, which gives
      // CareerRaceEndResponse().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
