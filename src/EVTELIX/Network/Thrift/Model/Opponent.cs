/*
 * Represents a Thrift struct describing an opponent profile with twelve optional fields, numbered
 * 1 to 12. Each property setter records presence in the matching __isset flag. Read assigns
 * through those setters, so a field found on the wire is marked present, while absent fields keep
 * their defaults with flags false. Write, Equals, GetHashCode and ToString all consult the flags,
 * so a value never assigned counts as absent even when it looks like a valid default.
 * LeagueLevelRating and TeamLogo delegate to their own Read and Write.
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
  public partial class Opponent : TBase
  {
    /// <summary>
    /// The backing fields hold raw values only. Whether a value counts is tracked separately in
    /// __isset, because 0, false and null can all be real values.
    /// </summary>
    private long _id;
    private string _name;
    private int _clan;
    private LeagueLevelRating _leagueLevelRating;
    private string _countryIcon;
    /// <summary>
    /// Both bools default to false, and only their flags tell an explicit false apart from a value
    /// that was never sent.
    /// </summary>
    private bool _hiddenProfile;
    private bool _vipAvatarFrameActive;
    private string _facebookId;
    private string _googleId;
    private string _gravatarId;
    private string _teamName;
    private TeamLogo _teamLogo;

    public Opponent() {
    }

    public long Id {
      get { return _id; }
      // Assigning the default 0 still marks id as set, so Write then emits id = 0 instead of
      // omitting it.
      set { __isset.id = true; this._id = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public int Clan {
      get { return _clan; }
      set { __isset.clan = true; this._clan = value; }
    }

    public LeagueLevelRating LeagueLevelRating {
      get { return _leagueLevelRating; }
      set { __isset.leagueLevelRating = true; this._leagueLevelRating = value; }
    }

    public string CountryIcon {
      get { return _countryIcon; }
      set { __isset.countryIcon = true; this._countryIcon = value; }
    }

    public bool HiddenProfile {
      get { return _hiddenProfile; }
      set { __isset.hiddenProfile = true; this._hiddenProfile = value; }
    }

    public bool VipAvatarFrameActive {
      get { return _vipAvatarFrameActive; }
      set { __isset.vipAvatarFrameActive = true; this._vipAvatarFrameActive = value; }
    }

    public string FacebookId {
      get { return _facebookId; }
      set { __isset.facebookId = true; this._facebookId = value; }
    }

    public string GoogleId {
      get { return _googleId; }
      set { __isset.googleId = true; this._googleId = value; }
    }

    public string GravatarId {
      get { return _gravatarId; }
      set { __isset.gravatarId = true; this._gravatarId = value; }
    }

    public string TeamName {
      get { return _teamName; }
      set { __isset.teamName = true; this._teamName = value; }
    }

    public TeamLogo TeamLogo {
      get { return _teamLogo; }
      set { __isset.teamLogo = true; this._teamLogo = value; }
    }


    /// <summary>
    /// Holds one presence flag per field. The struct is public and mutable, so clearing a flag
    /// directly hides that field from Write, Equals, GetHashCode and ToString without touching the
    /// stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool clan;
      public bool leagueLevelRating;
      public bool countryIcon;
      public bool hiddenProfile;
      public bool vipAvatarFrameActive;
      public bool facebookId;
      public bool googleId;
      public bool gravatarId;
      public bool teamName;
      public bool teamLogo;
    }

    /// <summary>
    /// Fields may arrive in any order and are dispatched by ID. Unknown IDs, and known IDs with an
    /// unexpected wire type, are passed to TProtocolUtil.Skip so the stream stays aligned. The loop
    /// ends only at the Stop marker.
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
            // If a peer declares field 1 with another type, such as I32, the value is skipped
            // rather than misread, and Id stays unset.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Clan = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A new LeagueLevelRating is created before reading, so nested data never merges
              // into an instance left over from an earlier read.
              LeagueLevelRating = new LeagueLevelRating();
              LeagueLevelRating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              CountryIcon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              HiddenProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              VipAvatarFrameActive = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              GoogleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              GravatarId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              TeamName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              // The setter raises the teamLogo flag before the nested Read runs. If that nested
              // read throws, the flag remains set on a partly filled object.
              TeamLogo = new TeamLogo();
              TeamLogo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 12 land here. This lets a sender include extra fields without
          // breaking this reader.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, to keep the protocol's
        // per-field begin/end calls balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ID order, and each is written only when its flag is set.
    /// Reference-typed fields also require a non-null value, while id, clan and the two bools need
    /// only the flag. A single TField is reused, with Name, Type and ID overwritten before each
    /// WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Opponent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A long cannot be null, so only the flag is checked, and an id of 0 is still written.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      // A Name that is set but null is dropped from the output, even though Equals still treats it
      // as present.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.clan) {
        field.Name = "clan";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Clan);
        oprot.WriteFieldEnd();
      }
      if (LeagueLevelRating != null && __isset.leagueLevelRating) {
        field.Name = "leagueLevelRating";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own header, fields and Stop marker inside this field's
        // begin/end pair.
        LeagueLevelRating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CountryIcon != null && __isset.countryIcon) {
        field.Name = "countryIcon";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CountryIcon);
        oprot.WriteFieldEnd();
      }
      // Like id, false is written whenever the flag is set, so the receiver can tell an explicit
      // false from a value that was never sent.
      if (__isset.hiddenProfile) {
        field.Name = "hiddenProfile";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenProfile);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipAvatarFrameActive) {
        field.Name = "vipAvatarFrameActive";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VipAvatarFrameActive);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (GoogleId != null && __isset.googleId) {
        field.Name = "googleId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleId);
        oprot.WriteFieldEnd();
      }
      if (GravatarId != null && __isset.gravatarId) {
        field.Name = "gravatarId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GravatarId);
        oprot.WriteFieldEnd();
      }
      if (TeamName != null && __isset.teamName) {
        field.Name = "teamName";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TeamName);
        oprot.WriteFieldEnd();
      }
      if (TeamLogo != null && __isset.teamLogo) {
        field.Name = "teamLogo";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        TeamLogo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's loop on the other side. Without it, Read would
      // keep consuming bytes.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For each field, both sides must agree on the flag, and values are compared only where the
    /// flag is set. For example, two opponents that both have id unset but hold different stored
    /// _id values are equal. Nested structs are compared through their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Opponent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.clan == other.__isset.clan) && ((!__isset.clan) || (System.Object.Equals(Clan, other.Clan))))
        && ((__isset.leagueLevelRating == other.__isset.leagueLevelRating) && ((!__isset.leagueLevelRating) || (System.Object.Equals(LeagueLevelRating, other.LeagueLevelRating))))
        && ((__isset.countryIcon == other.__isset.countryIcon) && ((!__isset.countryIcon) || (System.Object.Equals(CountryIcon, other.CountryIcon))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.vipAvatarFrameActive == other.__isset.vipAvatarFrameActive) && ((!__isset.vipAvatarFrameActive) || (System.Object.Equals(VipAvatarFrameActive, other.VipAvatarFrameActive))))
        && ((__isset.facebookId == other.__isset.facebookId) && ((!__isset.facebookId) || (System.Object.Equals(FacebookId, other.FacebookId))))
        && ((__isset.googleId == other.__isset.googleId) && ((!__isset.googleId) || (System.Object.Equals(GoogleId, other.GoogleId))))
        && ((__isset.gravatarId == other.__isset.gravatarId) && ((!__isset.gravatarId) || (System.Object.Equals(GravatarId, other.GravatarId))))
        && ((__isset.teamName == other.__isset.teamName) && ((!__isset.teamName) || (System.Object.Equals(TeamName, other.TeamName))))
        && ((__isset.teamLogo == other.__isset.teamLogo) && ((!__isset.teamLogo) || (System.Object.Equals(TeamLogo, other.TeamLogo))));
    }

    /// <summary>
    /// Each step multiplies the running hash by 397 and XORs in the field's hash, or 0 when the
    /// field is unset, so field order affects the result. The unchecked block lets the
    /// multiplication wrap around instead of throwing on overflow. Example: with only id = 5 set,
    /// the hash after the first step is 5. Each of the eleven later steps multiplies by 397 and
    /// XORs 0, giving 5·397^11 wrapped to 32 bits.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clan ? 0 : Clan.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueLevelRating ? 0 : LeagueLevelRating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.countryIcon ? 0 : CountryIcon.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hiddenProfile ? 0 : HiddenProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipAvatarFrameActive ? 0 : VipAvatarFrameActive.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.facebookId ? 0 : FacebookId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.googleId ? 0 : GoogleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gravatarId ? 0 : GravatarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamName ? 0 : TeamName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamLogo ? 0 : TeamLogo.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Only fields that are set and non-null are listed, as "Name: value" pairs joined by ", ". The
    /// __first flag suppresses the separator before the first pair. For example, with only Id 7 and
    /// Clan 3 set, the result is "Opponent(Id: 7, Clan: 3)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Opponent(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.clan) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Clan: ");
        __sb.Append(Clan);
      }
      if (LeagueLevelRating != null && __isset.leagueLevelRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueLevelRating: ");
        __sb.Append(LeagueLevelRating== null ? "<null>" : LeagueLevelRating.ToString());
      }
      if (CountryIcon != null && __isset.countryIcon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryIcon: ");
        __sb.Append(CountryIcon);
      }
      if (__isset.hiddenProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenProfile: ");
        __sb.Append(HiddenProfile);
      }
      if (__isset.vipAvatarFrameActive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipAvatarFrameActive: ");
        __sb.Append(VipAvatarFrameActive);
      }
      if (FacebookId != null && __isset.facebookId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookId: ");
        __sb.Append(FacebookId);
      }
      if (GoogleId != null && __isset.googleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleId: ");
        __sb.Append(GoogleId);
      }
      if (GravatarId != null && __isset.gravatarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GravatarId: ");
        __sb.Append(GravatarId);
      }
      if (TeamName != null && __isset.teamName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamName: ");
        __sb.Append(TeamName);
      }
      if (TeamLogo != null && __isset.teamLogo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamLogo: ");
        __sb.Append(TeamLogo== null ? "<null>" : TeamLogo.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
