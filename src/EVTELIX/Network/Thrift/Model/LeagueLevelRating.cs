/*
 * Pairs a league and a league level, both enums, with an integer rating, and moves the three to
 * and from a Thrift protocol. The enums travel as their underlying I32 numbers: Read casts the
 * number back to the enum and Write casts the enum to int, so a value round-trips as a number.
 * Flags in __isset, raised by the setters, decide what is written, compared, hashed and printed.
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
  public partial class LeagueLevelRating : TBase
  {
    private PlayerLeague _playerLeague;
    /// <summary>
    /// Enum fields start at numeric 0 until set; the flag, not the value, marks them as given.
    /// </summary>
    private PlayerLeagueLevel _playerLeagueLevel;
    private int _rating;

    public LeagueLevelRating() {
    }

    public PlayerLeague PlayerLeague {
      get { return _playerLeague; }
      set { __isset.playerLeague = true; this._playerLeague = value; }
    }

    public PlayerLeagueLevel PlayerLeagueLevel {
      get { return _playerLeagueLevel; }
      set { __isset.playerLeagueLevel = true; this._playerLeagueLevel = value; }
    }

    public int Rating {
      get { return _rating; }
      set { __isset.rating = true; this._rating = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerLeague;
      public bool playerLeagueLevel;
      public bool rating;
    }

    /// <summary>
    /// Fields missing from the stream keep their earlier value and flag, since Read only assigns
    /// what it finds.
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
            if (field.Type == TType.I32) {
              // The cast does not check the number against the enum's members, so a value the enum
              // does not name is stored as is and written back unchanged.
              PlayerLeague = (PlayerLeague)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PlayerLeagueLevel = (PlayerLeagueLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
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
      TStruct struc = new TStruct("LeagueLevelRating");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerLeague) {
        field.Name = "playerLeague";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Cast to int so the enum goes out as an I32 number, matching how Read restores it.
        oprot.WriteI32((int)PlayerLeague);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerLeagueLevel) {
        field.Name = "playerLeagueLevel";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlayerLeagueLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LeagueLevelRating;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // System.Object.Equals on the enums compares boxed type and numeric value; a field set on
      // one side and unset on the other makes the instances unequal.
      return ((__isset.playerLeague == other.__isset.playerLeague) && ((!__isset.playerLeague) || (System.Object.Equals(PlayerLeague, other.PlayerLeague))))
        && ((__isset.playerLeagueLevel == other.__isset.playerLeagueLevel) && ((!__isset.playerLeagueLevel) || (System.Object.Equals(PlayerLeagueLevel, other.PlayerLeagueLevel))))
        && ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Enum hashes come from the enum's own GetHashCode; with only Rating = 10 set the running
        // hash is 0, 0, then 10.
        hashcode = (hashcode * 397) ^ (!__isset.playerLeague ? 0 : PlayerLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerLeagueLevel ? 0 : PlayerLeagueLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rating ? 0 : Rating.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LeagueLevelRating(");
      bool __first = true;
      // Each set field is preceded by a comma except the first, so only Rating = 10 prints
      // LeagueLevelRating(Rating: 10).
      if (__isset.playerLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerLeague: ");
        __sb.Append(PlayerLeague);
      }
      if (__isset.playerLeagueLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerLeagueLevel: ");
        __sb.Append(PlayerLeagueLevel);
      }
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
