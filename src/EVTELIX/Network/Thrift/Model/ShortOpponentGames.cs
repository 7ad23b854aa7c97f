/*
 * Serializes a list of `ShortOpponentGame` entries together with a 32-bit `TimeCreated` value. It
 * follows the same scheme as its element type: setters raise `__isset` flags, `Write` emits only
 * flagged fields, and `Read` fills the properties from a Thrift stream. Each list element is
 * decoded and encoded by calling that element's own `Read` or `Write` on the same protocol.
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
  public partial class ShortOpponentGames : TBase
  {
    /// <summary>
    /// The list is exposed by reference through `Games`, so changes a caller makes to it are
    /// visible to the next `Write`.
    /// </summary>
    private List<ShortOpponentGame> _games;
    private int _timeCreated;

    public ShortOpponentGames() {
    }

    public List<ShortOpponentGame> Games {
      get { return _games; }
      set { __isset.games = true; this._games = value; }
    }

    public int TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool games;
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              // Each field 1 found in the stream gets a fresh list, replacing any earlier one. A
              // list header with count 0 still leaves `Games` as a set, empty list.
              Games = new List<ShortOpponentGame>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The loop runs for the element count in the list header. Each
                // `ShortOpponentGame.Read` call consumes one element up to and including its own
                // stop marker, which leaves the stream at the next element.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ShortOpponentGame _elem3 = new ShortOpponentGame();
                  _elem3.Read(iprot);
                  Games.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("ShortOpponentGames");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A set but null list is skipped, just as in `ShortOpponentGame.Write`.
      if (Games != null && __isset.games) {
        field.Name = "games";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares the element type as Struct and the count as `Games.Count`, and the
          // loop below must write exactly that many elements for a reader to stay in step.
          oprot.WriteListBegin(new TList(TType.Struct, Games.Count));
          foreach (ShortOpponentGame _iter4 in Games)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeCreated);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ShortOpponentGames;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // `Games` is compared through `TCollections.Equals` rather than `System.Object.Equals`, so
      // it is the lists' contents that decide equality, not whether both refer to the same list
      // object.
      return ((__isset.games == other.__isset.games) && ((!__isset.games) || (TCollections.Equals(Games, other.Games))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The list's hash comes from `TCollections.GetHashCode` and is then combined with
        // `TimeCreated` using the same multiply-by-397 and XOR steps as the element type.
        hashcode = (hashcode * 397) ^ (!__isset.games ? 0 : TCollections.GetHashCode(Games));
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ShortOpponentGames(");
      bool __first = true;
      if (Games != null && __isset.games) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Games: ");
        __sb.Append(Games);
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
