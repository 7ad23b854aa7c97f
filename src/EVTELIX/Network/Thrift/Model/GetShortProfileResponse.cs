/*
 * Holds an optional ShortProfile and an optional ShortTeam as a Thrift struct. Read creates a new
 * nested instance for each struct field and passes the protocol to it, so decoding recurses into
 * that type's own Read. Write likewise hands off to the nested Write methods. A field is sent only
 * when its flag is up and its reference is non-null, so assigning null marks the field as set but
 * keeps it off the wire.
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
  public partial class GetShortProfileResponse : TBase
  {
    private ShortProfile _profile;
    private ShortTeam _team;

    public GetShortProfileResponse() {
    }

    public ShortProfile Profile {
      get { return _profile; }
      // Any assignment raises the flag, including null.
      set { __isset.profile = true; this._profile = value; }
    }

    public ShortTeam Team {
      get { return _team; }
      set { __isset.team = true; this._team = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool profile;
      public bool team;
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
            if (field.Type == TType.Struct) {
              // A new object replaces any earlier one, so if field 1 appears twice only the last
              // copy survives.
              Profile = new ShortProfile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 2 follows the same pattern as field 1, and a non-struct type is skipped.
          case 2:
            if (field.Type == TType.Struct) {
              Team = new ShortTeam();
              Team.Read(iprot);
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
      TStruct struc = new TStruct("GetShortProfileResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The field is written only when it is both set and non-null. Clearing __isset.profile by
      // hand suppresses the field even when an object is present.
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Team != null && __isset.team) {
        field.Name = "team";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Team.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetShortProfileResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Nested values are compared through System.Object.Equals, which calls their own Equals and
      // treats two nulls as equal.
      return ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.team == other.__isset.team) && ((!__isset.team) || (System.Object.Equals(Team, other.Team))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, or 0
        // for an unset field, so the order of fields affects the result.
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.team ? 0 : Team.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("GetShortProfileResponse(");
      bool __first = true;
      // Prints only fields that are set and non-null, separated by commas. When only the team is
      // present the text is GetShortProfileResponse(Team: ...).
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (Team != null && __isset.team) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Team: ");
        __sb.Append(Team== null ? "<null>" : Team.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
