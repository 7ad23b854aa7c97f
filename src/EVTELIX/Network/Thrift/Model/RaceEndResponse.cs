/*
 * Holds the server's answer to a finished race: a win flag, awards, a verified time, car
 * modifications, a new rank, a profile, an error code and a list of event types, all optional and
 * exchanged over a Thrift protocol. Setters record presence in __isset, and those flags drive
 * Write, Equals, GetHashCode and ToString. Struct and list fields also need a non-null value to be
 * written or printed. Read fills fields by id from 1 to 8 as they arrive, skipping unknown ids and
 * wrong types, until the stop marker that Write always appends. The error code and the list
 * elements travel as 32-bit integers and are cast to and from their enum types.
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
  public partial class RaceEndResponse : TBase
  {
    /// <summary>
    /// Unset fields hold their defaults (false, 0, null), which look the same as sent defaults
    /// unless __isset is checked.
    /// </summary>
    private bool _win;
    private RaceAwards _awards;
    private int _verifiedRaceTime;
    private PlayerCarModifications _playerCarModifications;
    private int _newRankAfterRace;
    private Profile _profile;
    /// <summary>
    /// Holds the enum value 0 until assigned, so presence of an error must be tested through
    /// __isset.error rather than by comparing Error with a member.
    /// </summary>
    private ResponseError _error;
    /// <summary>
    /// A null list and an empty list differ: only the empty one is written, as a list header with
    /// count 0.
    /// </summary>
    private List<EventType> _resetRacePrepareCacheForEventTypes;

    public RaceEndResponse() {
    }

    public bool Win {
      get { return _win; }
      set { __isset.win = true; this._win = value; }
    }

    public RaceAwards Awards {
      get { return _awards; }
      set { __isset.awards = true; this._awards = value; }
    }

    public int VerifiedRaceTime {
      get { return _verifiedRaceTime; }
      set { __isset.verifiedRaceTime = true; this._verifiedRaceTime = value; }
    }

    public PlayerCarModifications PlayerCarModifications {
      get { return _playerCarModifications; }
      set { __isset.playerCarModifications = true; this._playerCarModifications = value; }
    }

    public int NewRankAfterRace {
      get { return _newRankAfterRace; }
      set { __isset.newRankAfterRace = true; this._newRankAfterRace = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }

    public ResponseError Error {
      get { return _error; }
      set { __isset.error = true; this._error = value; }
    }

    public List<EventType> ResetRacePrepareCacheForEventTypes {
      get { return _resetRacePrepareCacheForEventTypes; }
      // The list is stored by reference, so later changes made through the caller's reference show
      // up in Write, Equals, GetHashCode and ToString.
      set { __isset.resetRacePrepareCacheForEventTypes = true; this._resetRacePrepareCacheForEventTypes = value; }
    }


    /// <summary>
    /// One flag per field, in the same order as the field ids 1 to 8. A flag stays false until its
    /// property is assigned or Read decodes that field.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool win;
      public bool awards;
      public bool verifiedRaceTime;
      public bool playerCarModifications;
      public bool newRankAfterRace;
      public bool profile;
      public bool error;
      public bool resetRacePrepareCacheForEventTypes;
    }

    /// <summary>
    /// Fields may arrive in any order and are matched by id. Fields not in the stream keep whatever
    /// value and flag the object already had.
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
        // Unknown ids and known ids with an unexpected wire type are skipped with
        // TProtocolUtil.Skip, which consumes the whole value so the next field header lines up.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Awards = new RaceAwards();
              Awards.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              VerifiedRaceTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              PlayerCarModifications = new PlayerCarModifications();
              PlayerCarModifications.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              NewRankAfterRace = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Profile = new Profile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              // The cast does not check the number against ResponseError's declared members, so an
              // unknown code is kept as a raw value and later written back unchanged.
              Error = (ResponseError)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              // A new list replaces any earlier one, so if field 8 appears twice only the last
              // occurrence survives.
              ResetRacePrepareCacheForEventTypes = new List<EventType>();
              {
                // The loop runs for the count given in the list header, reading each element as a
                // 32-bit integer and casting it to EventType. A count of 0 yields an empty but
                // present list.
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  EventType _elem3 = (EventType)iprot.ReadI32();
                  ResetRacePrepareCacheForEventTypes.Add(_elem3);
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
        // Called after every field, including skipped ones, so the protocol's per-field
        // bookkeeping stays balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in id order, and only when their flag is set. For awards, car modifications,
    /// profile and the list, the value must also be non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceEndResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.win) {
        field.Name = "win";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      if (Awards != null && __isset.awards) {
        field.Name = "awards";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Awards.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.verifiedRaceTime) {
        field.Name = "verifiedRaceTime";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VerifiedRaceTime);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        field.Name = "playerCarModifications";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        PlayerCarModifications.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.newRankAfterRace) {
        field.Name = "newRankAfterRace";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NewRankAfterRace);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // Writes the integer behind Error, so an undefined value decoded earlier goes out as the
        // same number.
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (ResetRacePrepareCacheForEventTypes != null && __isset.resetRacePrepareCacheForEventTypes) {
        field.Name = "resetRacePrepareCacheForEventTypes";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the current Count, which Read uses as its loop
          // bound. For example, a list of three event types is sent as a header with count 3
          // followed by three integers.
          oprot.WriteListBegin(new TList(TType.I32, ResetRacePrepareCacheForEventTypes.Count));
          foreach (EventType _iter4 in ResetRacePrepareCacheForEventTypes)
          {
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker must follow the last field; Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceEndResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence flags must match field by field before values are compared. The list is compared
      // through TCollections.Equals, element by element rather than by reference, so two separate
      // lists with equal entries in the same order match.
      return ((__isset.win == other.__isset.win) && ((!__isset.win) || (System.Object.Equals(Win, other.Win))))
        && ((__isset.awards == other.__isset.awards) && ((!__isset.awards) || (System.Object.Equals(Awards, other.Awards))))
        && ((__isset.verifiedRaceTime == other.__isset.verifiedRaceTime) && ((!__isset.verifiedRaceTime) || (System.Object.Equals(VerifiedRaceTime, other.VerifiedRaceTime))))
        && ((__isset.playerCarModifications == other.__isset.playerCarModifications) && ((!__isset.playerCarModifications) || (System.Object.Equals(PlayerCarModifications, other.PlayerCarModifications))))
        && ((__isset.newRankAfterRace == other.__isset.newRankAfterRace) && ((!__isset.newRankAfterRace) || (System.Object.Equals(NewRankAfterRace, other.NewRankAfterRace))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))))
        && ((__isset.resetRacePrepareCacheForEventTypes == other.__isset.resetRacePrepareCacheForEventTypes) && ((!__isset.resetRacePrepareCacheForEventTypes) || (TCollections.Equals(ResetRacePrepareCacheForEventTypes, other.ResetRacePrepareCacheForEventTypes))));
    }

    /// <summary>
    /// Uses the same 397-multiply-and-XOR fold as the other models over eight fields, with the list
    /// hashed through TCollections.GetHashCode so that equal contents give equal hashes. With only
    /// Win = true set, the running value starts at 1 and becomes 397, then 157609, and keeps
    /// growing until it wraps past the int range.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.win ? 0 : Win.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.awards ? 0 : Awards.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.verifiedRaceTime ? 0 : VerifiedRaceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarModifications ? 0 : PlayerCarModifications.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.newRankAfterRace ? 0 : NewRankAfterRace.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.resetRacePrepareCacheForEventTypes ? 0 : TCollections.GetHashCode(ResetRacePrepareCacheForEventTypes));
      }
      return hashcode;
    }

    /// <summary>
    /// Present fields appear in id order, separated by a comma and space. With nothing set, the
    /// result is RaceEndResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceEndResponse(");
      bool __first = true;
      if (__isset.win) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Win: ");
        __sb.Append(Win);
      }
      if (Awards != null && __isset.awards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Awards: ");
        __sb.Append(Awards== null ? "<null>" : Awards.ToString());
      }
      if (__isset.verifiedRaceTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VerifiedRaceTime: ");
        __sb.Append(VerifiedRaceTime);
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarModifications: ");
        __sb.Append(PlayerCarModifications== null ? "<null>" : PlayerCarModifications.ToString());
      }
      if (__isset.newRankAfterRace) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewRankAfterRace: ");
        __sb.Append(NewRankAfterRace);
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (__isset.error) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Error: ");
        __sb.Append(Error);
      }
      if (ResetRacePrepareCacheForEventTypes != null && __isset.resetRacePrepareCacheForEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResetRacePrepareCacheForEventTypes: ");
        __sb.Append(ResetRacePrepareCacheForEventTypes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
