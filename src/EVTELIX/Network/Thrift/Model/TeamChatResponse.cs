/*
 * Carries a chat response as Thrift fields 1 to 6: two byte arrays, Session and SessionSignature;
 * two 32-bit counters, LatestMessageId and LatestNotificationId; a list of TeamChatMessage values;
 * and a list of Ticker values. Read decodes each list element by constructing it and calling its
 * own Read on the same protocol, and Write does the reverse. This type therefore frames the lists
 * while the element types encode their contents. Presence is tracked per field through the __isset
 * flags set by the property setters, and Write, Equals, GetHashCode and ToString all honor them.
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
  public partial class TeamChatResponse : TBase
  {
    private byte[] _session;
    private byte[] _sessionSignature;
    private int _latestMessageId;
    private int _latestNotificationId;
    /// <summary>
    /// The list setters store the given list itself rather than a copy, so later additions by the
    /// caller are included by Write.
    /// </summary>
    private List<TeamChatMessage> _messages;
    private List<Ticker> _notifications;

    public TeamChatResponse() {
    }

    public byte[] Session {
      get { return _session; }
      set { __isset.session = true; this._session = value; }
    }

    public byte[] SessionSignature {
      get { return _sessionSignature; }
      set { __isset.sessionSignature = true; this._sessionSignature = value; }
    }

    public int LatestMessageId {
      get { return _latestMessageId; }
      set { __isset.latestMessageId = true; this._latestMessageId = value; }
    }

    public int LatestNotificationId {
      get { return _latestNotificationId; }
      set { __isset.latestNotificationId = true; this._latestNotificationId = value; }
    }

    public List<TeamChatMessage> Messages {
      get { return _messages; }
      set { __isset.messages = true; this._messages = value; }
    }

    public List<Ticker> Notifications {
      get { return _notifications; }
      set { __isset.notifications = true; this._notifications = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool session;
      public bool sessionSignature;
      public bool latestMessageId;
      public bool latestNotificationId;
      public bool messages;
      public bool notifications;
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
        // The field IDs differ from those in TeamChatRequest: here Session is 1, SessionSignature
        // is 2, and the counters are 3 and 4.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Session = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SessionSignature = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              LatestMessageId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              LatestNotificationId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // Messages is replaced by a fresh list before any element is read, so a repeated
              // field 5 keeps only its last list, and a declared count of 0 yields an empty but
              // present list.
              Messages = new List<TeamChatMessage>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element gets a new TeamChatMessage whose Read consumes exactly one nested
                  // struct, leaving the protocol positioned at the next element or at the list
                  // end.
                  TeamChatMessage _elem3 = new TeamChatMessage();
                  _elem3.Read(iprot);
                  Messages.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              // Notifications follow the same pattern: a fresh list is built, and Ticker.Read
              // decodes each element in turn.
              Notifications = new List<Ticker>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  Ticker _elem6 = new Ticker();
                  _elem6.Read(iprot);
                  Notifications.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("TeamChatResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Session != null && __isset.session) {
        field.Name = "session";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Session);
        oprot.WriteFieldEnd();
      }
      if (SessionSignature != null && __isset.sessionSignature) {
        field.Name = "sessionSignature";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(SessionSignature);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestMessageId) {
        field.Name = "latestMessageId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LatestMessageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestNotificationId) {
        field.Name = "latestNotificationId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LatestNotificationId);
        oprot.WriteFieldEnd();
      }
      if (Messages != null && __isset.messages) {
        field.Name = "messages";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header records TType.Struct and the current count before any element is written,
          // so the list must not change during the loop. Modifying it makes foreach throw, and a
          // null element fails at _iter7.Write.
          oprot.WriteListBegin(new TList(TType.Struct, Messages.Count));
          foreach (TeamChatMessage _iter7 in Messages)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Notifications != null && __isset.notifications) {
        field.Name = "notifications";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Same framing as Messages, with Ticker.Write encoding each element after a header
          // carrying Notifications.Count.
          oprot.WriteListBegin(new TList(TType.Struct, Notifications.Count));
          foreach (Ticker _iter8 in Notifications)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct so that a reader's field loop terminates; without it the
      // reader would consume the data that follows as further fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The two lists are compared element by element through TCollections.Equals, while scalar
      // and array fields go through Object.Equals; presence must match on every field.
      return ((__isset.session == other.__isset.session) && ((!__isset.session) || (System.Object.Equals(Session, other.Session))))
        && ((__isset.sessionSignature == other.__isset.sessionSignature) && ((!__isset.sessionSignature) || (System.Object.Equals(SessionSignature, other.SessionSignature))))
        && ((__isset.latestMessageId == other.__isset.latestMessageId) && ((!__isset.latestMessageId) || (System.Object.Equals(LatestMessageId, other.LatestMessageId))))
        && ((__isset.latestNotificationId == other.__isset.latestNotificationId) && ((!__isset.latestNotificationId) || (System.Object.Equals(LatestNotificationId, other.LatestNotificationId))))
        && ((__isset.messages == other.__isset.messages) && ((!__isset.messages) || (TCollections.Equals(Messages, other.Messages))))
        && ((__isset.notifications == other.__isset.notifications) && ((!__isset.notifications) || (TCollections.Equals(Notifications, other.Notifications))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.session ? 0 : Session.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.sessionSignature ? 0 : SessionSignature.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestMessageId ? 0 : LatestMessageId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestNotificationId ? 0 : LatestNotificationId.GetHashCode());
        // Each list contributes TCollections.GetHashCode of its contents; when every field is
        // unset, the result stays 0 through all six steps.
        hashcode = (hashcode * 397) ^ (!__isset.messages ? 0 : TCollections.GetHashCode(Messages));
        hashcode = (hashcode * 397) ^ (!__isset.notifications ? 0 : TCollections.GetHashCode(Notifications));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatResponse(");
      bool __first = true;
      if (Session != null && __isset.session) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Session: ");
        __sb.Append(Session);
      }
      if (SessionSignature != null && __isset.sessionSignature) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionSignature: ");
        __sb.Append(SessionSignature);
      }
      if (__isset.latestMessageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LatestMessageId: ");
        __sb.Append(LatestMessageId);
      }
      if (__isset.latestNotificationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LatestNotificationId: ");
        __sb.Append(LatestNotificationId);
      }
      if (Messages != null && __isset.messages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Messages: ");
        __sb.Append(Messages);
      }
      if (Notifications != null && __isset.notifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Notifications: ");
        __sb.Append(Notifications);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
