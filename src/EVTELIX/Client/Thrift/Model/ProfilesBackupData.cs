/*
 * Carries a list of profile credential records plus the id of the active profile, and moves both
 * to and from a Thrift protocol stream. Each property setter raises a matching flag in __isset,
 * and Read assigns through those setters, so every field it decodes is marked present. Write emits
 * only flagged fields, and the list only when it is also non-null. Equals, GetHashCode and
 * ToString consult the same flags, so an unflagged field is ignored even if its backing value is
 * not the default.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class ProfilesBackupData : TBase
  {
    /// <summary>
    /// Backing value for field 1; stays null until a list is assigned or read.
    /// </summary>
    private List<ProfileCredentialsData> _profiles;
    private long _activeProfileId;

    public ProfilesBackupData() {
    }

    public List<ProfileCredentialsData> Profiles {
      get { return _profiles; }
      set { __isset.profiles = true; this._profiles = value; }
    }

    public long ActiveProfileId {
      get { return _activeProfileId; }
      set { __isset.activeProfileId = true; this._activeProfileId = value; }
    }


    /// <summary>
    /// Presence flags, one per field, raised only by the setters. Because the struct is public, a
    /// caller can clear a flag to drop that field from Write, Equals, GetHashCode and ToString
    /// without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool profiles;
      public bool activeProfileId;
    }

    /// <summary>
    /// Nothing is reset before decoding, so reading into a reused instance keeps any earlier field
    /// that is absent from the stream.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop field marks the end of the struct; this is the loop's only exit.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so if field 1 appears twice only the last
              // list's elements survive.
              Profiles = new List<ProfileCredentialsData>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ProfileCredentialsData _elem3 = new ProfileCredentialsData();
                  _elem3.Read(iprot);
                  Profiles.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 with the wrong wire type is skipped rather than rejected, and Profiles
              // stays as it was.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              ActiveProfileId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped, so streams carrying extra fields still decode.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ProfilesBackupData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null list is left out entirely rather than written as an empty list.
      if (Profiles != null && __isset.profiles) {
        field.Name = "profiles";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Profiles.Count));
          foreach (ProfileCredentialsData _iter4 in Profiles)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Being a value type, the id is written whenever it is flagged, including when it is 0.
      if (__isset.activeProfileId) {
        field.Name = "activeProfileId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ActiveProfileId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ProfilesBackupData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both objects must flag the same fields, and values are compared only where flagged. For
      // example, one object with ActiveProfileId set to 0 does not equal a fresh object, even
      // though both hold 0.
      return ((__isset.profiles == other.__isset.profiles) && ((!__isset.profiles) || (TCollections.Equals(Profiles, other.Profiles))))
        && ((__isset.activeProfileId == other.__isset.activeProfileId) && ((!__isset.activeProfileId) || (System.Object.Equals(ActiveProfileId, other.ActiveProfileId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next field, wrapping on overflow inside
        // unchecked; an unflagged field contributes 0.
        hashcode = (hashcode * 397) ^ (!__isset.profiles ? 0 : TCollections.GetHashCode(Profiles));
        hashcode = (hashcode * 397) ^ (!__isset.activeProfileId ? 0 : ActiveProfileId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // __first suppresses the separator before the first printed field. With only the id set to
      // 5, the result is "ProfilesBackupData(ActiveProfileId: 5)".
      var __sb = new TStringBuilder("ProfilesBackupData(");
      bool __first = true;
      if (Profiles != null && __isset.profiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profiles: ");
        __sb.Append(Profiles);
      }
      if (__isset.activeProfileId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveProfileId: ");
        __sb.Append(ActiveProfileId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
