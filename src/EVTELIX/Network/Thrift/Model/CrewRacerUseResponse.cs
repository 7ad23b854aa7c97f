/*
 * Wraps the Profile returned after a crew racer work action and moves it through a Thrift protocol
 * as field 1. Setting Profile raises __isset.profile. Write sends it only when that flag is set
 * and the reference is non-null, and Read rebuilds it through Profile.Read.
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
  public partial class CrewRacerUseResponse : TBase
  {
    private Profile _profile;

    public CrewRacerUseResponse() {
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool profile;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are read until the stop marker. Anything other than a struct under ID 1 is
        // skipped, so an unexpected field does not throw off the stream position.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Profile = new Profile();
              Profile.Read(iprot);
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
      TStruct struc = new TStruct("CrewRacerUseResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A profile that was never assigned, or was assigned null, is left out, leaving only the
      // stop marker in the struct.
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerUseResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The two are equal only when both flags agree and, if set, the profiles compare equal
      // through Profile's own Equals.
      return ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the flag clear the hash is 0. Otherwise it is Profile's own hash, since 0 * 397 ^ h
        // is h.
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerUseResponse(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
