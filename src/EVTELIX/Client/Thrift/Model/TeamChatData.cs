/*
 * Holds one team's chat snapshot for Thrift transport: a 64-bit team ID, two 32-bit latest-ID
 * counters, two lists of TeamChatEntryData and a list of Ticker. Every property setter also raises
 * a matching flag in __isset. That flag decides whether Read has seen the field, whether Write
 * sends it, and whether Equals, GetHashCode and ToString look at it. Read fills the object by
 * field ID and hands list elements to each element type's own Read; Write mirrors it in ID order 1
 * to 6 and delegates elements to their own Write.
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
  public partial class TeamChatData : TBase
  {
    /// <summary>
    /// Backing fields are only assigned through the properties below, so a value and its __isset
    /// flag always change together; assigning them directly would leave the flag out of step.
    /// </summary>
    private long _teamId;
    private int _latestMessageId;
    private int _latestNotificationId;
    private List<TeamChatEntryData> _messages;
    private List<TeamChatEntryData> _newMessages;
    private List<Ticker> _futureTickers;

    public TeamChatData() {
    }

    public long TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
    }

    public int LatestMessageId {
      get { return _latestMessageId; }
      set { __isset.latestMessageId = true; this._latestMessageId = value; }
    }

    public int LatestNotificationId {
      get { return _latestNotificationId; }
      set { __isset.latestNotificationId = true; this._latestNotificationId = value; }
    }

    public List<TeamChatEntryData> Messages {
      get { return _messages; }
      set { __isset.messages = true; this._messages = value; }
    }

    public List<TeamChatEntryData> NewMessages {
      get { return _newMessages; }
      set { __isset.newMessages = true; this._newMessages = value; }
    }

    public List<Ticker> FutureTickers {
      get { return _futureTickers; }
      set { __isset.futureTickers = true; this._futureTickers = value; }
    }


    /// <summary>
    /// Presence flags, one per field, all false at first, so a fresh object writes no fields and
    /// equals another fresh object. The struct is public and mutable, so clearing a flag by hand
    /// hides the field from Write, Equals, GetHashCode and ToString without touching its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamId;
      public bool latestMessageId;
      public bool latestNotificationId;
      public bool messages;
      public bool newMessages;
      public bool futureTickers;
    }

    /// <summary>
    /// Reads fields in whatever order they arrive until the stop marker. A known ID arriving with
    /// an unexpected wire type is skipped and leaves that property and its flag as they were.
    /// Unknown IDs are skipped as well, so input carrying extra fields can still be read.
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
              TeamId = iprot.ReadI64();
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
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier value, so reading into a reused object does not
              // append to old messages; a header with count 0 still yields an empty, non-null list
              // marked as set.
              Messages = new List<TeamChatEntryData>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, and each element reads its own
                // nested struct from the same protocol, so it must leave the stream positioned at
                // the next element.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamChatEntryData _elem3 = new TeamChatEntryData();
                  _elem3.Read(iprot);
                  Messages.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              NewMessages = new List<TeamChatEntryData>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  TeamChatEntryData _elem6 = new TeamChatEntryData();
                  _elem6.Read(iprot);
                  NewMessages.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              FutureTickers = new List<Ticker>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  Ticker _elem9 = new Ticker();
                  _elem9.Read(iprot);
                  FutureTickers.Add(_elem9);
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

    /// <summary>
    /// Writes only fields whose flag is set. The three numeric fields go out whenever flagged, even
    /// with value 0. List fields also need a non-null reference, so a list set to null is left out
    /// of the output.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamChatData");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every header; Name, Type and ID are overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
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
      if (Messages != null && __isset.messages) {
        field.Name = "messages";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header declares element type Struct and the current count; changing Messages
          // during the loop makes the enumeration throw.
          oprot.WriteListBegin(new TList(TType.Struct, Messages.Count));
          foreach (TeamChatEntryData _iter10 in Messages)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NewMessages != null && __isset.newMessages) {
        field.Name = "newMessages";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NewMessages.Count));
          foreach (TeamChatEntryData _iter11 in NewMessages)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FutureTickers != null && __isset.futureTickers) {
        field.Name = "futureTickers";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FutureTickers.Count));
          foreach (Ticker _iter12 in FutureTickers)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct and is what lets Read leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two objects are equal when each field has the same flag on both sides and, where set,
      // equal values. Values of unset fields are ignored, so an object holding TeamId 5 with its
      // flag cleared equals a fresh object. Lists are compared with TCollections.Equals rather
      // than by reference.
      return ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.latestMessageId == other.__isset.latestMessageId) && ((!__isset.latestMessageId) || (System.Object.Equals(LatestMessageId, other.LatestMessageId))))
        && ((__isset.latestNotificationId == other.__isset.latestNotificationId) && ((!__isset.latestNotificationId) || (System.Object.Equals(LatestNotificationId, other.LatestNotificationId))))
        && ((__isset.messages == other.__isset.messages) && ((!__isset.messages) || (TCollections.Equals(Messages, other.Messages))))
        && ((__isset.newMessages == other.__isset.newMessages) && ((!__isset.newMessages) || (TCollections.Equals(NewMessages, other.NewMessages))))
        && ((__isset.futureTickers == other.__isset.futureTickers) && ((!__isset.futureTickers) || (TCollections.Equals(FutureTickers, other.FutureTickers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, or 0
        // when unset, wrapping on overflow inside unchecked. With only TeamId set, the result is
        // TeamId's hash multiplied by 397 five times, because each later step multiplies and XORs
        // 0.
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestMessageId ? 0 : LatestMessageId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestNotificationId ? 0 : LatestNotificationId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.messages ? 0 : TCollections.GetHashCode(Messages));
        hashcode = (hashcode * 397) ^ (!__isset.newMessages ? 0 : TCollections.GetHashCode(NewMessages));
        hashcode = (hashcode * 397) ^ (!__isset.futureTickers ? 0 : TCollections.GetHashCode(FutureTickers));
      }
      return hashcode;
    }

    public override string ToString() {
      // Lists appear only when both flagged and non-null, and a comma precedes every part after
      // the first, giving for example TeamChatData(TeamId: 7, LatestMessageId: 12) when just those
      // two are set.
      var __sb = new TStringBuilder("TeamChatData(");
      bool __first = true;
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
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
      if (NewMessages != null && __isset.newMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewMessages: ");
        __sb.Append(NewMessages);
      }
      if (FutureTickers != null && __isset.futureTickers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FutureTickers: ");
        __sb.Append(FutureTickers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
