/*
 * Holds one chat message as Thrift fields 1 to 5: a 64-bit UserId, a Username, a HiddenProfile
 * flag, the Message text and a 32-bit TimeCreated value. Each property setter marks its slot in
 * __isset, and Read assigns fields only through those setters, so after decoding the flags show
 * exactly which fields arrived. Write, Equals, GetHashCode and ToString walk the fields in ID
 * order and skip any whose flag is clear. This lets a partially filled message round-trip without
 * inventing default values.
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
  public partial class TeamChatMessage : TBase
  {
    private long _userId;
    private string _username;
    private bool _hiddenProfile;
    private string _message;
    private int _timeCreated;

    public TeamChatMessage() {
    }

    public long UserId {
      get { return _userId; }
      set { __isset.userId = true; this._userId = value; }
    }

    public string Username {
      get { return _username; }
      set { __isset.username = true; this._username = value; }
    }

    public bool HiddenProfile {
      get { return _hiddenProfile; }
      set { __isset.hiddenProfile = true; this._hiddenProfile = value; }
    }

    public string Message {
      get { return _message; }
      set { __isset.message = true; this._message = value; }
    }

    public int TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }


    /// <summary>
    /// The flags are public, so callers can clear one directly; a cleared flag hides the stored
    /// value from Write, Equals, GetHashCode and ToString without erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool username;
      public bool hiddenProfile;
      public bool message;
      public bool timeCreated;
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
        // Dispatch is by field ID, and then the type is checked. For example, a field 1 sent as
        // I32 instead of I64 is skipped, and UserId stays unset rather than being converted.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Username = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              HiddenProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Message = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TimeCreated = iprot.ReadI32();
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
      TStruct struc = new TStruct("TeamChatMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value-type fields need only their flag, so a set UserId of 0 or a HiddenProfile of false
      // is still written; string fields additionally need a non-null value.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      if (Username != null && __isset.username) {
        field.Name = "username";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Username);
        oprot.WriteFieldEnd();
      }
      if (__isset.hiddenProfile) {
        field.Name = "hiddenProfile";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenProfile);
        oprot.WriteFieldEnd();
      }
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeCreated);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two messages are equal when every field has the same presence on both sides and, where
      // present, equal values. For example, two messages that both lack Message but share the
      // other four fields compare equal whatever text each stores in Message.
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.username == other.__isset.username) && ((!__isset.username) || (System.Object.Equals(Username, other.Username))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.message == other.__isset.message) && ((!__isset.message) || (System.Object.Equals(Message, other.Message))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields fold in ID order: each step multiplies the running value by 397, wrapping under
        // unchecked, and XORs the next field's hash, using 0 for an unset field. With only
        // TimeCreated = 5 set, the first four steps leave 0 and the result is 5, since an int
        // hashes to itself.
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.username ? 0 : Username.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hiddenProfile ? 0 : HiddenProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.message ? 0 : Message.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatMessage(");
      // __first suppresses the separator before the first printed field, so the output reads like
      // TeamChatMessage(UserId: 7, Message: hi) with no leading comma.
      bool __first = true;
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if (Username != null && __isset.username) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Username: ");
        __sb.Append(Username);
      }
      if (__isset.hiddenProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenProfile: ");
        __sb.Append(HiddenProfile);
      }
      if (Message != null && __isset.message) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Message: ");
        __sb.Append(Message);
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
