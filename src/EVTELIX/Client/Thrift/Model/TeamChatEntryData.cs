/*
 * Represents one chat entry for Thrift transport: sender user ID and name, a hidden-profile flag,
 * message text, a 32-bit timestamp and a system-message flag. Each property setter records
 * presence in __isset, and Read, Write, Equals, GetHashCode and ToString all consult those flags,
 * so a field counts only once assigned. TeamChatData reads and writes lists of these by calling
 * Read and Write on each element.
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
  public partial class TeamChatEntryData : TBase
  {
    /// <summary>
    /// Values count as present only after going through a property setter, which also sets the
    /// matching __isset flag.
    /// </summary>
    private long _userId;
    private string _username;
    private bool _hiddenProfile;
    private string _messageText;
    private int _timestamp;
    private bool _isSystemMessage;

    public TeamChatEntryData() {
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

    public string MessageText {
      get { return _messageText; }
      set { __isset.messageText = true; this._messageText = value; }
    }

    public int Timestamp {
      get { return _timestamp; }
      set { __isset.timestamp = true; this._timestamp = value; }
    }

    public bool IsSystemMessage {
      get { return _isSystemMessage; }
      set { __isset.isSystemMessage = true; this._isSystemMessage = value; }
    }


    /// <summary>
    /// All flags start false. Presence is tracked apart from the value, so a bool field set to
    /// false is still sent and compared.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool username;
      public bool hiddenProfile;
      public bool messageText;
      public bool timestamp;
      public bool isSystemMessage;
    }

    /// <summary>
    /// Loops until the stop marker. IDs 1 to 6 are accepted only with their expected wire types
    /// (I64, String, Bool, String, I32, Bool). Any mismatch or unknown ID is skipped, so the
    /// property keeps its earlier state.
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
              MessageText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Timestamp is read as a signed 32-bit value, so it holds at most 2147483647.
            if (field.Type == TType.I32) {
              Timestamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsSystemMessage = iprot.ReadBool();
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

    /// <summary>
    /// Numeric and bool fields are written whenever flagged. Username and MessageText must also be
    /// non-null, so a string set to null is left out, and Read on the other side then sees it as
    /// unset.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamChatEntryData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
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
      if (MessageText != null && __isset.messageText) {
        field.Name = "messageText";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MessageText);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.isSystemMessage) {
        field.Name = "isSystemMessage";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsSystemMessage);
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the struct; Read stops consuming fields only when it meets it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatEntryData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs matching presence flags for every field and equal values only where set.
      // Strings compare by value through Object.Equals, so two entries with the same text in
      // different string instances are equal.
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.username == other.__isset.username) && ((!__isset.username) || (System.Object.Equals(Username, other.Username))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.messageText == other.__isset.messageText) && ((!__isset.messageText) || (System.Object.Equals(MessageText, other.MessageText))))
        && ((__isset.timestamp == other.__isset.timestamp) && ((!__isset.timestamp) || (System.Object.Equals(Timestamp, other.Timestamp))))
        && ((__isset.isSystemMessage == other.__isset.isSystemMessage) && ((!__isset.isSystemMessage) || (System.Object.Equals(IsSystemMessage, other.IsSystemMessage))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Folds fields in ID order: multiply by 397, then XOR in the field's hash, or 0 when
        // unset. With only UserId set to 3, whose hash is 3, the result is 3 times 397 to the
        // fifth power, wrapped to 32 bits.
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.username ? 0 : Username.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hiddenProfile ? 0 : HiddenProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.messageText ? 0 : MessageText.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : Timestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.isSystemMessage ? 0 : IsSystemMessage.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Flagged fields, and strings only when non-null, appear with a label and comma separators;
      // an entry with UserId 4 and Timestamp 100 prints as TeamChatEntryData(UserId: 4, Timestamp:
      // 100).
      var __sb = new TStringBuilder("TeamChatEntryData(");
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
      if (MessageText != null && __isset.messageText) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageText: ");
        __sb.Append(MessageText);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (__isset.isSystemMessage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsSystemMessage: ");
        __sb.Append(IsSystemMessage);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
