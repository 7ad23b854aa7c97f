/*
 * Holds a player ID string and an alias string and moves them over a Thrift protocol as fields 1
 * and 2. Setters raise the matching __isset flags, and Read fills the properties through those
 * setters. Write sends a string only when it is both flagged and non-null. Equals and GetHashCode
 * look only at flagged fields.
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
  public partial class GameCenterIdentityVerification : TBase
  {
    private string _playerId;
    private string _alias_;

    public GameCenterIdentityVerification() {
    }

    public string PlayerId {
      get { return _playerId; }
      set { __isset.playerId = true; this._playerId = value; }
    }

    public string Alias_ {
      get { return _alias_; }
      set { __isset.alias_ = true; this._alias_ = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerId;
      public bool alias_;
    }

    /// <summary>
    /// Reads fields until Stop. A field 1 or 2 with a non-string wire type, or any other ID, is
    /// skipped, leaving that property and its flag unchanged.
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
            if (field.Type == TType.String) {
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Alias_ = iprot.ReadString();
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
      TStruct struc = new TStruct("GameCenterIdentityVerification");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Setting PlayerId to null still raises its flag, but this null check keeps it from being
      // written, so the receiver sees the field as absent.
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (Alias_ != null && __isset.alias_) {
        field.Name = "alias_";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Alias_);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags must match first. A PlayerId set to null and one never set are unequal here, even
    /// though both read as null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GameCenterIdentityVerification;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.playerId == other.__isset.playerId) && ((!__isset.playerId) || (System.Object.Equals(PlayerId, other.PlayerId))))
        && ((__isset.alias_ == other.__isset.alias_) && ((!__isset.alias_) || (System.Object.Equals(Alias_, other.Alias_))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the multiply-by-397-and-XOR scheme with 0 for unset fields. With only alias_ set,
        // to a string whose hash is a, the PlayerId step yields 0 and the next step gives 0 times
        // 397 XOR a, which is a.
        hashcode = (hashcode * 397) ^ (!__isset.playerId ? 0 : PlayerId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.alias_ ? 0 : Alias_.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only fields that are both flagged and non-null, separated by ", ". With neither
    /// present, the text is GameCenterIdentityVerification().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("GameCenterIdentityVerification(");
      bool __first = true;
      if (PlayerId != null && __isset.playerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerId: ");
        __sb.Append(PlayerId);
      }
      if (Alias_ != null && __isset.alias_) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Alias_: ");
        __sb.Append(Alias_);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
