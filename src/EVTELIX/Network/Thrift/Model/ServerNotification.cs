/*
 * Carries one notification record with twelve optional fields and converts it to and from a Thrift
 * TProtocol. The fields are a byte Id, a type, a client id, start and expiration times, a repeat
 * cooldown and counter, a list of Variant parameters, two event types, an unlock value and a list
 * of platforms. Setters raise flags in __isset, Read assigns through those setters, and Write,
 * Equals, GetHashCode and ToString consult the same flags. Read and Write must agree on the twelve
 * field IDs and wire types. Nested Variant elements read and write themselves on the same protocol
 * stream.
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
  public partial class ServerNotification : TBase
  {
    /// <summary>
    /// Held as raw bytes and sent as a Thrift binary value. The setter keeps the array reference it
    /// is given, so later changes to that array show up in the next Write.
    /// </summary>
    private byte[] _id;
    private ServerNotificationType _type;
    private int _clientId;
    private int _startTime;
    /// <summary>
    /// StartTime is 32-bit while ExpirationTime is 64-bit, and each uses the matching I32 or I64
    /// call. Changing either type means changing Read and Write together.
    /// </summary>
    private long _expirationTime;
    private int _repeatCooldown;
    private int _repeatCounter;
    /// <summary>
    /// Both lists are replaced, not appended to, whenever Read meets their field.
    /// </summary>
    private List<Variant> _parameters;
    /// <summary>
    /// EventType, UnlockableContent, ServerNotificationType and Platform values travel as plain
    /// 32-bit integers that are cast to and from these enums.
    /// </summary>
    private EventType _eventMain;
    private EventType _eventAdditional;
    private UnlockableContent _unlock;
    private List<Platform> _platforms;

    public ServerNotification() {
    }

    /// <summary>
    /// Setters raise the flag even for null. Write and ToString still skip a null Id, Parameters or
    /// Platforms, but Equals treats the null as a set value.
    /// </summary>
    public byte[] Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public ServerNotificationType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public int ClientId {
      get { return _clientId; }
      set { __isset.clientId = true; this._clientId = value; }
    }

    public int StartTime {
      get { return _startTime; }
      set { __isset.startTime = true; this._startTime = value; }
    }

    public long ExpirationTime {
      get { return _expirationTime; }
      set { __isset.expirationTime = true; this._expirationTime = value; }
    }

    public int RepeatCooldown {
      get { return _repeatCooldown; }
      set { __isset.repeatCooldown = true; this._repeatCooldown = value; }
    }

    public int RepeatCounter {
      get { return _repeatCounter; }
      set { __isset.repeatCounter = true; this._repeatCounter = value; }
    }

    public List<Variant> Parameters {
      get { return _parameters; }
      set { __isset.parameters = true; this._parameters = value; }
    }

    public EventType EventMain {
      get { return _eventMain; }
      set { __isset.eventMain = true; this._eventMain = value; }
    }

    public EventType EventAdditional {
      get { return _eventAdditional; }
      set { __isset.eventAdditional = true; this._eventAdditional = value; }
    }

    public UnlockableContent Unlock {
      get { return _unlock; }
      set { __isset.unlock = true; this._unlock = value; }
    }

    public List<Platform> Platforms {
      get { return _platforms; }
      set { __isset.platforms = true; this._platforms = value; }
    }


    /// <summary>
    /// There is one flag per property, and all are false on a new instance because bool fields
    /// default to false. Read only ever turns flags on.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool clientId;
      public bool startTime;
      public bool expirationTime;
      public bool repeatCooldown;
      public bool repeatCounter;
      public bool parameters;
      public bool eventMain;
      public bool eventAdditional;
      public bool unlock;
      public bool platforms;
    }

    /// <summary>
    /// Walks the incoming fields until the stop marker, dispatching on field ID. IDs outside 1 to
    /// 12, and known IDs carrying an unexpected wire type, are skipped. Fields that are not present
    /// leave the current values and flags untouched.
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
            // Thrift binary data shares the String wire type, so the check is for String even
            // though ReadBinary returns bytes.
            if (field.Type == TType.String) {
              Id = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit value, including one that names no member of
              // ServerNotificationType.
              Type = (ServerNotificationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ClientId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              StartTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              ExpirationTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              RepeatCooldown = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              RepeatCounter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              // A new list is created on each read of field 8, so if field 8 repeats in one
              // stream, only the last list is kept.
              Parameters = new List<Variant>();
              {
                // The header's Count fixes how many elements follow. A count of 0 yields an empty
                // list that is still flagged as set.
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element reads its own nested struct, which moves the protocol past it
                  // before the next iteration.
                  Variant _elem3 = new Variant();
                  _elem3.Read(iprot);
                  Parameters.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              EventMain = (EventType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              EventAdditional = (EventType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Unlock = (UnlockableContent)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              Platforms = new List<Platform>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // Elements are bare I32 values cast straight to Platform, with no range check.
                  Platform _elem6 = (Platform)iprot.ReadI32();
                  Platforms.Add(_elem6);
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
        // Called after every field, skipped or not, so the protocol stays aligned for the next
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, in ascending ID order. A single TField is reused, and its Name,
    /// Type and ID are overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerNotification");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Reference-typed fields need both a set flag and a non-null value, and a flagged null is
      // omitted.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Enums are written as their underlying int, which mirrors the cast in Read.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.clientId) {
        field.Name = "clientId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClientId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.expirationTime) {
        field.Name = "expirationTime";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ExpirationTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.repeatCooldown) {
        field.Name = "repeatCooldown";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepeatCooldown);
        oprot.WriteFieldEnd();
      }
      if (__isset.repeatCounter) {
        field.Name = "repeatCounter";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepeatCounter);
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        field.Name = "parameters";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Struct elements and the current count, which tells the reader
          // how many Variant reads to perform. Changing Parameters while this foreach runs makes
          // it throw.
          oprot.WriteListBegin(new TList(TType.Struct, Parameters.Count));
          foreach (Variant _iter7 in Parameters)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.eventMain) {
        field.Name = "eventMain";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EventMain);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventAdditional) {
        field.Name = "eventAdditional";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EventAdditional);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlock) {
        field.Name = "unlock";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Unlock);
        oprot.WriteFieldEnd();
      }
      if (Platforms != null && __isset.platforms) {
        field.Name = "platforms";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // Platforms go out with I32 as the element type and the list's current count, followed
          // by each value cast to int.
          oprot.WriteListBegin(new TList(TType.I32, Platforms.Count));
          foreach (Platform _iter8 in Platforms)
          {
            oprot.WriteI32((int)_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Terminates the struct, which is what stops the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServerNotification;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two notifications are equal only if every flag matches and every set value matches. The
      // two lists are compared through TCollections.Equals, and the other values through
      // Object.Equals.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.clientId == other.__isset.clientId) && ((!__isset.clientId) || (System.Object.Equals(ClientId, other.ClientId))))
        && ((__isset.startTime == other.__isset.startTime) && ((!__isset.startTime) || (System.Object.Equals(StartTime, other.StartTime))))
        && ((__isset.expirationTime == other.__isset.expirationTime) && ((!__isset.expirationTime) || (System.Object.Equals(ExpirationTime, other.ExpirationTime))))
        && ((__isset.repeatCooldown == other.__isset.repeatCooldown) && ((!__isset.repeatCooldown) || (System.Object.Equals(RepeatCooldown, other.RepeatCooldown))))
        && ((__isset.repeatCounter == other.__isset.repeatCounter) && ((!__isset.repeatCounter) || (System.Object.Equals(RepeatCounter, other.RepeatCounter))))
        && ((__isset.parameters == other.__isset.parameters) && ((!__isset.parameters) || (TCollections.Equals(Parameters, other.Parameters))))
        && ((__isset.eventMain == other.__isset.eventMain) && ((!__isset.eventMain) || (System.Object.Equals(EventMain, other.EventMain))))
        && ((__isset.eventAdditional == other.__isset.eventAdditional) && ((!__isset.eventAdditional) || (System.Object.Equals(EventAdditional, other.EventAdditional))))
        && ((__isset.unlock == other.__isset.unlock) && ((!__isset.unlock) || (System.Object.Equals(Unlock, other.Unlock))))
        && ((__isset.platforms == other.__isset.platforms) && ((!__isset.platforms) || (TCollections.Equals(Platforms, other.Platforms))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The running hash is multiplied by 397 and XORed with each set field's hash in ID order,
        // wrapping on overflow. With only ClientId 2 and StartTime 10 set, it stays 0 through Id
        // and Type, becomes 2 at ClientId, then 2*397=794 XOR 10 = 784 at StartTime. Each later
        // unset field still multiplies it by 397.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clientId ? 0 : ClientId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.startTime ? 0 : StartTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.expirationTime ? 0 : ExpirationTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.repeatCooldown ? 0 : RepeatCooldown.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.repeatCounter ? 0 : RepeatCounter.GetHashCode());
        // Lists contribute through TCollections.GetHashCode, which pairs with the
        // TCollections.Equals used for them in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.parameters ? 0 : TCollections.GetHashCode(Parameters));
        hashcode = (hashcode * 397) ^ (!__isset.eventMain ? 0 : EventMain.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventAdditional ? 0 : EventAdditional.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unlock ? 0 : Unlock.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.platforms ? 0 : TCollections.GetHashCode(Platforms));
      }
      return hashcode;
    }

    public override string ToString() {
      // Prints only flagged, non-null fields as "Label: value", with ", " added once the first one
      // is printed. With nothing set, the result is "ServerNotification()".
      var __sb = new TStringBuilder("ServerNotification(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.clientId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientId: ");
        __sb.Append(ClientId);
      }
      if (__isset.startTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartTime: ");
        __sb.Append(StartTime);
      }
      if (__isset.expirationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationTime: ");
        __sb.Append(ExpirationTime);
      }
      if (__isset.repeatCooldown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepeatCooldown: ");
        __sb.Append(RepeatCooldown);
      }
      if (__isset.repeatCounter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepeatCounter: ");
        __sb.Append(RepeatCounter);
      }
      if (Parameters != null && __isset.parameters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Parameters: ");
        __sb.Append(Parameters);
      }
      if (__isset.eventMain) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventMain: ");
        __sb.Append(EventMain);
      }
      if (__isset.eventAdditional) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventAdditional: ");
        __sb.Append(EventAdditional);
      }
      if (__isset.unlock) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlock: ");
        __sb.Append(Unlock);
      }
      // Null Parameters or Platforms are left out even when flagged, as in Write.
      if (Platforms != null && __isset.platforms) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Platforms: ");
        __sb.Append(Platforms);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
