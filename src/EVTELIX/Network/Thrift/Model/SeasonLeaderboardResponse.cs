/*
 * Returns the result of a season leaderboard query: a season number, a UnixTimeInterval, a nested
 * SeasonLeaderboard and a list of PlacePrize records. Read creates each nested object and calls
 * its own Read, so one call walks the whole tree down to every LeaderboardEntry and PlacePrize.
 * Write mirrors this, delegating to the nested Write methods in field-ID order 1 to 4. The __isset
 * flags raised by the setters decide which fields are written, compared, hashed and printed, and
 * reference fields are also skipped on write and print when null.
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
  public partial class SeasonLeaderboardResponse : TBase
  {
    private int _seasonNumber;
    private UnixTimeInterval _activeInterval;
    private SeasonLeaderboard _leaderboard;
    private List<PlacePrize> _placePrizes;

    public SeasonLeaderboardResponse() {
    }

    public int SeasonNumber {
      get { return _seasonNumber; }
      set { __isset.seasonNumber = true; this._seasonNumber = value; }
    }

    public UnixTimeInterval ActiveInterval {
      get { return _activeInterval; }
      set { __isset.activeInterval = true; this._activeInterval = value; }
    }

    public SeasonLeaderboard Leaderboard {
      get { return _leaderboard; }
      set { __isset.leaderboard = true; this._leaderboard = value; }
    }

    public List<PlacePrize> PlacePrizes {
      get { return _placePrizes; }
      set { __isset.placePrizes = true; this._placePrizes = value; }
    }


    /// <summary>
    /// One presence flag per field; SeasonNumber relies on its flag alone, while the three
    /// reference fields are also checked for null before writing or printing.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seasonNumber;
      public bool activeInterval;
      public bool leaderboard;
      public bool placePrizes;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order because the switch places each one by ID; unknown IDs are
        // skipped and the loop ends only at the Stop marker.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              SeasonNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new object is created before reading, so the nested Read starts with cleared
              // flags instead of merging into an earlier interval.
              ActiveInterval = new UnixTimeInterval();
              ActiveInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The nested Read consumes its own fields and Stop marker, leaving the stream
              // positioned for this struct's ReadFieldEnd.
              Leaderboard = new SeasonLeaderboard();
              Leaderboard.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one; the count in the list header decides how
              // many PlacePrize records are read, and they are appended in wire order.
              PlacePrizes = new List<PlacePrize>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PlacePrize _elem3 = new PlacePrize();
                  _elem3.Read(iprot);
                  PlacePrizes.Add(_elem3);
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
      TStruct struc = new TStruct("SeasonLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.seasonNumber) {
        field.Name = "seasonNumber";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeasonNumber);
        oprot.WriteFieldEnd();
      }
      // Both the flag and a non-null value are required; a set but null interval is omitted from
      // the output.
      if (ActiveInterval != null && __isset.activeInterval) {
        field.Name = "activeInterval";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ActiveInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Leaderboard != null && __isset.leaderboard) {
        field.Name = "leaderboard";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Leaderboard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        field.Name = "placePrizes";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element count, which is what Read relies on; a set, empty list
          // is still sent as a zero-count list.
          oprot.WriteListBegin(new TList(TType.Struct, PlacePrizes.Count));
          foreach (PlacePrize _iter4 in PlacePrizes)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two null nested values as equal and one null as unequal, otherwise it
      // defers to the nested type's Equals; the prize list goes through TCollections.Equals rather
      // than by reference.
      return ((__isset.seasonNumber == other.__isset.seasonNumber) && ((!__isset.seasonNumber) || (System.Object.Equals(SeasonNumber, other.SeasonNumber))))
        && ((__isset.activeInterval == other.__isset.activeInterval) && ((!__isset.activeInterval) || (System.Object.Equals(ActiveInterval, other.ActiveInterval))))
        && ((__isset.leaderboard == other.__isset.leaderboard) && ((!__isset.leaderboard) || (System.Object.Equals(Leaderboard, other.Leaderboard))))
        && ((__isset.placePrizes == other.__isset.placePrizes) && ((!__isset.placePrizes) || (TCollections.Equals(PlacePrizes, other.PlacePrizes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only SeasonNumber 2 set: 2, then 794, then 315218, then 125141546. Set
        // reference fields must be non-null here, because their hashes are requested directly.
        hashcode = (hashcode * 397) ^ (!__isset.seasonNumber ? 0 : SeasonNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeInterval ? 0 : ActiveInterval.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leaderboard ? 0 : Leaderboard.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.placePrizes ? 0 : TCollections.GetHashCode(PlacePrizes));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonLeaderboardResponse(");
      bool __first = true;
      if (__isset.seasonNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonNumber: ");
        __sb.Append(SeasonNumber);
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveInterval: ");
        __sb.Append(ActiveInterval== null ? "<null>" : ActiveInterval.ToString());
      }
      if (Leaderboard != null && __isset.leaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Leaderboard: ");
        __sb.Append(Leaderboard== null ? "<null>" : Leaderboard.ToString());
      }
      // Only set, non-null fields are printed, joined by commas through __first; the prize list is
      // handed to the builder as a whole.
      if (PlacePrizes != null && __isset.placePrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlacePrizes: ");
        __sb.Append(PlacePrizes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
