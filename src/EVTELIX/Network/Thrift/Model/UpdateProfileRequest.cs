/*
 * Collects optional profile changes (new and old password hashes as byte arrays, external account
 * ids, a clan number, an email and a nested GameCenterIdentityVerification) and converts them to
 * and from a Thrift stream. Every field is optional: its setter raises a flag in __isset, and only
 * flagged fields are read into the object, written out, compared or hashed, so a caller sends just
 * the changes it assigns. Reference fields are also left out of Write and ToString when null. Read
 * dispatches on field IDs 1 to 7, checks each wire type and skips anything else, and the nested
 * verification struct is decoded and encoded by its own Read and Write.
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
  public partial class UpdateProfileRequest : TBase
  {
    /// <summary>
    /// The setters store array references as given, so changing an array after assigning it changes
    /// what Write later sends.
    /// </summary>
    private byte[] _newPasswordHash;
    private byte[] _oldPasswordHash;
    private string _facebookId;
    private string _googleId;
    private int _clan;
    private string _email;
    private GameCenterIdentityVerification _gameCenterIdentityVerification;

    public UpdateProfileRequest() {
    }

    /// <summary>
    /// Setting either hash raises only its own flag; nothing in this class requires the old hash to
    /// come with the new one.
    /// </summary>
    public byte[] NewPasswordHash {
      get { return _newPasswordHash; }
      set { __isset.newPasswordHash = true; this._newPasswordHash = value; }
    }

    public byte[] OldPasswordHash {
      get { return _oldPasswordHash; }
      set { __isset.oldPasswordHash = true; this._oldPasswordHash = value; }
    }

    public string FacebookId {
      get { return _facebookId; }
      set { __isset.facebookId = true; this._facebookId = value; }
    }

    public string GoogleId {
      get { return _googleId; }
      set { __isset.googleId = true; this._googleId = value; }
    }

    /// <summary>
    /// Clan has no null state, so assigning 0 still marks it present and sends 0.
    /// </summary>
    public int Clan {
      get { return _clan; }
      set { __isset.clan = true; this._clan = value; }
    }

    public string Email {
      get { return _email; }
      set { __isset.email = true; this._email = value; }
    }

    public GameCenterIdentityVerification GameCenterIdentityVerification {
      get { return _gameCenterIdentityVerification; }
      set { __isset.gameCenterIdentityVerification = true; this._gameCenterIdentityVerification = value; }
    }


    /// <summary>
    /// A flag can be cleared directly to withdraw a field from Write without resetting its stored
    /// value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool newPasswordHash;
      public bool oldPasswordHash;
      public bool facebookId;
      public bool googleId;
      public bool clan;
      public bool email;
      public bool gameCenterIdentityVerification;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may come in any order, and any subset of the seven may be present; absent ones
        // keep their earlier values and flags.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Binary values share the String wire type, so the check is against TType.String while
            // ReadBinary returns the raw bytes.
            if (field.Type == TType.String) {
              NewPasswordHash = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OldPasswordHash = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              // FacebookId, GoogleId and Email are read with ReadString, so they arrive as text
              // rather than bytes.
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              GoogleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Clan = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Email = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // A new nested object is created and fills itself up to its own stop marker before
              // the next field of this struct is read.
              GameCenterIdentityVerification = new GameCenterIdentityVerification();
              GameCenterIdentityVerification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, including any above 7, are skipped so decoding carries on.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpdateProfileRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in ID order 1 to 7; Read does not depend on that order, but each ID and
      // wire type here must match its case in Read.
      if (NewPasswordHash != null && __isset.newPasswordHash) {
        field.Name = "newPasswordHash";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(NewPasswordHash);
        oprot.WriteFieldEnd();
      }
      if (OldPasswordHash != null && __isset.oldPasswordHash) {
        field.Name = "oldPasswordHash";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(OldPasswordHash);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (GoogleId != null && __isset.googleId) {
        field.Name = "googleId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleId);
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged, even when the value is 0.
      if (__isset.clan) {
        field.Name = "clan";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Clan);
        oprot.WriteFieldEnd();
      }
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      if (GameCenterIdentityVerification != null && __isset.gameCenterIdentityVerification) {
        field.Name = "gameCenterIdentityVerification";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        GameCenterIdentityVerification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct; without it the reader's loop would run on into whatever
      // follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateProfileRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each of the seven fields is compared only when both sides flag it the same way, so a
      // request with Clan unset equals another with Clan unset even if their stored clan values
      // differ.
      return ((__isset.newPasswordHash == other.__isset.newPasswordHash) && ((!__isset.newPasswordHash) || (System.Object.Equals(NewPasswordHash, other.NewPasswordHash))))
        && ((__isset.oldPasswordHash == other.__isset.oldPasswordHash) && ((!__isset.oldPasswordHash) || (System.Object.Equals(OldPasswordHash, other.OldPasswordHash))))
        && ((__isset.facebookId == other.__isset.facebookId) && ((!__isset.facebookId) || (System.Object.Equals(FacebookId, other.FacebookId))))
        && ((__isset.googleId == other.__isset.googleId) && ((!__isset.googleId) || (System.Object.Equals(GoogleId, other.GoogleId))))
        && ((__isset.clan == other.__isset.clan) && ((!__isset.clan) || (System.Object.Equals(Clan, other.Clan))))
        && ((__isset.email == other.__isset.email) && ((!__isset.email) || (System.Object.Equals(Email, other.Email))))
        && ((__isset.gameCenterIdentityVerification == other.__isset.gameCenterIdentityVerification) && ((!__isset.gameCenterIdentityVerification) || (System.Object.Equals(GameCenterIdentityVerification, other.GameCenterIdentityVerification))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only Clan = 7 set: 0 through the four fields before Clan, (0 * 397) ^ 7 = 7
        // at Clan, 7 * 397 = 2779 after Email, and 2779 * 397 = 1103263 after the last field.
        hashcode = (hashcode * 397) ^ (!__isset.newPasswordHash ? 0 : NewPasswordHash.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.oldPasswordHash ? 0 : OldPasswordHash.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.facebookId ? 0 : FacebookId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.googleId ? 0 : GoogleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clan ? 0 : Clan.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.email ? 0 : Email.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gameCenterIdentityVerification ? 0 : GameCenterIdentityVerification.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("UpdateProfileRequest(");
      bool __first = true;
      // Fields print in ID order separated by commas; unflagged or null fields are left out
      // entirely.
      if (NewPasswordHash != null && __isset.newPasswordHash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewPasswordHash: ");
        __sb.Append(NewPasswordHash);
      }
      if (OldPasswordHash != null && __isset.oldPasswordHash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OldPasswordHash: ");
        __sb.Append(OldPasswordHash);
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
      if (__isset.clan) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Clan: ");
        // Printed whenever flagged, so a clan of 0 appears as "Clan: 0".
        __sb.Append(Clan);
      }
      if (Email != null && __isset.email) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Email: ");
        __sb.Append(Email);
      }
      if (GameCenterIdentityVerification != null && __isset.gameCenterIdentityVerification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameCenterIdentityVerification: ");
        // The nested object prints through its own ToString inside this one's parentheses.
        __sb.Append(GameCenterIdentityVerification== null ? "<null>" : GameCenterIdentityVerification.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
