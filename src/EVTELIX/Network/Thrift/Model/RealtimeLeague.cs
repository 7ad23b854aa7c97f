/*
 * League snapshot holding an active UnixTimeInterval, the holder's Place and Score as 32-bit
 * integers, and a list of RealtimeLeaguePlace entries, exchanged as Thrift fields 1 to 4. Read
 * builds the nested interval and each list element as new objects that read themselves from the
 * same protocol, and Write hands them back to their own Write methods. Each setter marks its
 * __isset flag, which controls writing, equality, hashing and printing.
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
  public partial class RealtimeLeague : TBase
  {
    private UnixTimeInterval _activeInterval;
    private int _place;
    /// <summary>
    /// The setter stores the list reference as given, so a later Add or Remove on the caller's list
    /// changes what Write sends.
    /// </summary>
    private List<RealtimeLeaguePlace> _places;
    private int _score;

    public RealtimeLeague() {
    }

    public UnixTimeInterval ActiveInterval {
      get { return _activeInterval; }
      set { __isset.activeInterval = true; this._activeInterval = value; }
    }

    public int Place {
      get { return _place; }
      set { __isset.place = true; this._place = value; }
    }

    public List<RealtimeLeaguePlace> Places {
      get { return _places; }
      set { __isset.places = true; this._places = value; }
    }

    public int Score {
      get { return _score; }
      set { __isset.score = true; this._score = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool activeInterval;
      public bool place;
      public bool places;
      public bool score;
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
            if (field.Type == TType.Struct) {
              ActiveInterval = new UnixTimeInterval();
              ActiveInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Place = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A fresh list replaces any earlier one. Its length comes from the list header and
            // elements are decoded in order, so a header count of 3 reads exactly three
            // RealtimeLeaguePlace structs.
            if (field.Type == TType.List) {
              Places = new List<RealtimeLeaguePlace>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element type in the list header is not checked, and every element is read as
                // a struct.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  RealtimeLeaguePlace _elem3 = new RealtimeLeaguePlace();
                  _elem3.Read(iprot);
                  Places.Add(_elem3);
                }
                // ReadListEnd has to follow the last element so the protocol is positioned at the
                // next field.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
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
      TStruct struc = new TStruct("RealtimeLeague");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ActiveInterval != null && __isset.activeInterval) {
        field.Name = "activeInterval";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ActiveInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.place) {
        field.Name = "place";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Place);
        oprot.WriteFieldEnd();
      }
      // An empty but non-null list is still written, as a header with count 0, and it reads back
      // as an empty list with the flag set. A null list is not written at all.
      if (Places != null && __isset.places) {
        field.Name = "places";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header always declares struct elements and the current Count, and the list must
          // not change while the loop below runs.
          oprot.WriteListBegin(new TList(TType.Struct, Places.Count));
          foreach (RealtimeLeaguePlace _iter4 in Places)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeLeague;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.activeInterval == other.__isset.activeInterval) && ((!__isset.activeInterval) || (System.Object.Equals(ActiveInterval, other.ActiveInterval))))
        && ((__isset.place == other.__isset.place) && ((!__isset.place) || (System.Object.Equals(Place, other.Place))))
        && ((__isset.places == other.__isset.places) && ((!__isset.places) || (TCollections.Equals(Places, other.Places))))
        && ((__isset.score == other.__isset.score) && ((!__isset.score) || (System.Object.Equals(Score, other.Score))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.activeInterval ? 0 : ActiveInterval.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.place ? 0 : Place.GetHashCode());
        // The list hash also comes from its elements, via TCollections.GetHashCode, which keeps it
        // in line with the element-wise Equals.
        hashcode = (hashcode * 397) ^ (!__isset.places ? 0 : TCollections.GetHashCode(Places));
        hashcode = (hashcode * 397) ^ (!__isset.score ? 0 : Score.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealtimeLeague(");
      bool __first = true;
      if (ActiveInterval != null && __isset.activeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveInterval: ");
        __sb.Append(ActiveInterval== null ? "<null>" : ActiveInterval.ToString());
      }
      if (__isset.place) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Place: ");
        __sb.Append(Place);
      }
      if (Places != null && __isset.places) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Places: ");
        // The list is appended as an object, so its text is what List<T>.ToString returns, not
        // each element's own ToString.
        __sb.Append(Places);
      }
      if (__isset.score) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Score: ");
        __sb.Append(Score);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
