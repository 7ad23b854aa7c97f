/*
 * Serializes a chat request as Thrift fields 1 to 5: optional text in Say, two 32-bit counters
 * LatestMessageId and LatestNotificationId, and two byte arrays, Session and SessionSignature.
 * Setters flag presence in __isset and Read assigns through them. Write emits only flagged fields,
 * and requires a non-null value for the text and the byte arrays. Equals, GetHashCode and ToString
 * follow the same flags and field order, so a field whose flag is cleared behaves as absent
 * everywhere.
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
  public partial class TeamChatRequest : TBase
  {
    private string _say;
    private int _latestMessageId;
    private int _latestNotificationId;
    /// <summary>
    /// The setters store the array reference they are given, and the getters return that same
    /// reference, so changes to the array after assignment show up in what Write sends.
    /// </summary>
    private byte[] _session;
    private byte[] _sessionSignature;

    public TeamChatRequest() {
    }

    public string Say {
      get { return _say; }
      set { __isset.say = true; this._say = value; }
    }

    public int LatestMessageId {
      get { return _latestMessageId; }
      set { __isset.latestMessageId = true; this._latestMessageId = value; }
    }

    public int LatestNotificationId {
      get { return _latestNotificationId; }
      set { __isset.latestNotificationId = true; this._latestNotificationId = value; }
    }

    public byte[] Session {
      get { return _session; }
      set { __isset.session = true; this._session = value; }
    }

    public byte[] SessionSignature {
      get { return _sessionSignature; }
      set { __isset.sessionSignature = true; this._sessionSignature = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool say;
      public bool latestMessageId;
      public bool latestNotificationId;
      public bool session;
      public bool sessionSignature;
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
        // Say and both byte arrays arrive as TType.String on the wire, because Thrift encodes
        // binary data under the string type; the case label decides whether ReadString or
        // ReadBinary decodes the field.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Say = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              LatestMessageId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              LatestNotificationId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // ReadBinary returns raw bytes with no text decoding, so the session data is kept
              // exactly as received.
              Session = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              SessionSignature = iprot.ReadBinary();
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
      TStruct struc = new TStruct("TeamChatRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Say != null && __isset.say) {
        field.Name = "say";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Say);
        oprot.WriteFieldEnd();
      }
      // The counters are written whenever their flag is set, so 0 is sent as an explicit value
      // rather than omitted.
      if (__isset.latestMessageId) {
        field.Name = "latestMessageId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LatestMessageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestNotificationId) {
        field.Name = "latestNotificationId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LatestNotificationId);
        oprot.WriteFieldEnd();
      }
      // Binary fields are declared with TType.String and written with WriteBinary, matching the
      // type that Read accepts for fields 4 and 5.
      if (Session != null && __isset.session) {
        field.Name = "session";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Session);
        oprot.WriteFieldEnd();
      }
      if (SessionSignature != null && __isset.sessionSignature) {
        field.Name = "sessionSignature";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(SessionSignature);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each clause pairs a presence check with a value check: an unset field matches only another
      // unset field, and its stored value is ignored.
      return ((__isset.say == other.__isset.say) && ((!__isset.say) || (System.Object.Equals(Say, other.Say))))
        && ((__isset.latestMessageId == other.__isset.latestMessageId) && ((!__isset.latestMessageId) || (System.Object.Equals(LatestMessageId, other.LatestMessageId))))
        && ((__isset.latestNotificationId == other.__isset.latestNotificationId) && ((!__isset.latestNotificationId) || (System.Object.Equals(LatestNotificationId, other.LatestNotificationId))))
        && ((__isset.session == other.__isset.session) && ((!__isset.session) || (System.Object.Equals(Session, other.Session))))
        && ((__isset.sessionSignature == other.__isset.sessionSignature) && ((!__isset.sessionSignature) || (System.Object.Equals(SessionSignature, other.SessionSignature))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example with only LatestMessageId = 3 and LatestNotificationId = 4 set. Say gives
        // 0, and the next step gives 3. Then 3 * 397 = 1191, and 1191 ^ 4 = 1187. The two unset
        // arrays then multiply it twice: 1187 * 397 = 471239, and 471239 * 397 = 187081883.
        hashcode = (hashcode * 397) ^ (!__isset.say ? 0 : Say.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestMessageId ? 0 : LatestMessageId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestNotificationId ? 0 : LatestNotificationId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.session ? 0 : Session.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.sessionSignature ? 0 : SessionSignature.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatRequest(");
      bool __first = true;
      if (Say != null && __isset.say) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Say: ");
        __sb.Append(Say);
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
