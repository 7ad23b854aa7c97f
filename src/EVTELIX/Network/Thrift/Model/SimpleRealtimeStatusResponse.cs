/*
 * Holds a status reply of eleven optional fields (four integers, a RealtimeBet and six
 * RealtimeLeague structs) and moves it to and from a Thrift protocol. Each property setter raises
 * a matching flag in __isset. That flag, not the value, decides whether Write sends the field,
 * whether Equals and GetHashCode look at it and whether ToString prints it. Read fills the object
 * by field ID through the same setters, so a decoded instance has flags set exactly for the fields
 * that arrived with the expected wire type. Nested structs are built fresh and decode themselves
 * from the same protocol.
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
  public partial class SimpleRealtimeStatusResponse : TBase
  {
    /// <summary>
    /// Backing fields keep values even when unset. An unset value field reads as its default, such
    /// as 0 for _fundsAward, and an unset struct reference reads as null.
    /// </summary>
    private Distance _distance;
    private int _fundsAward;
    private long _nextDistanceTime;
    private RealtimeBet _betEntryFee;
    private int _playersOnline;
    private RealtimeLeague _completedLeague;
    private RealtimeLeague _activeLeague;
    private RealtimeLeague _upcomingLeague;
    private RealtimeLeague _completedTeamLeague;
    private RealtimeLeague _activeTeamLeague;
    private RealtimeLeague _upcomingTeamLeague;

    public SimpleRealtimeStatusResponse() {
    }

    /// <summary>
    /// Assigning through any of these properties marks the field as present even when the value is
    /// the type's default. Setting FundsAward to 0 makes Write send field 2 carrying 0, whereas
    /// never setting it sends nothing. Assigning null to a struct property also raises its flag.
    /// </summary>
    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public int FundsAward {
      get { return _fundsAward; }
      set { __isset.fundsAward = true; this._fundsAward = value; }
    }

    public long NextDistanceTime {
      get { return _nextDistanceTime; }
      set { __isset.nextDistanceTime = true; this._nextDistanceTime = value; }
    }

    public RealtimeBet BetEntryFee {
      get { return _betEntryFee; }
      set { __isset.betEntryFee = true; this._betEntryFee = value; }
    }

    public int PlayersOnline {
      get { return _playersOnline; }
      set { __isset.playersOnline = true; this._playersOnline = value; }
    }

    public RealtimeLeague CompletedLeague {
      get { return _completedLeague; }
      set { __isset.completedLeague = true; this._completedLeague = value; }
    }

    public RealtimeLeague ActiveLeague {
      get { return _activeLeague; }
      set { __isset.activeLeague = true; this._activeLeague = value; }
    }

    public RealtimeLeague UpcomingLeague {
      get { return _upcomingLeague; }
      set { __isset.upcomingLeague = true; this._upcomingLeague = value; }
    }

    public RealtimeLeague CompletedTeamLeague {
      get { return _completedTeamLeague; }
      set { __isset.completedTeamLeague = true; this._completedTeamLeague = value; }
    }

    public RealtimeLeague ActiveTeamLeague {
      get { return _activeTeamLeague; }
      set { __isset.activeTeamLeague = true; this._activeTeamLeague = value; }
    }

    public RealtimeLeague UpcomingTeamLeague {
      get { return _upcomingTeamLeague; }
      set { __isset.upcomingTeamLeague = true; this._upcomingTeamLeague = value; }
    }


    /// <summary>
    /// Presence flags, one per field, all false on construction. The field is public, so clearing a
    /// flag by hand hides the stored value from Write, Equals, GetHashCode and ToString without
    /// erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool distance;
      public bool fundsAward;
      public bool nextDistanceTime;
      public bool betEntryFee;
      public bool playersOnline;
      public bool completedLeague;
      public bool activeLeague;
      public bool upcomingLeague;
      public bool completedTeamLeague;
      public bool activeTeamLeague;
      public bool upcomingTeamLeague;
    }

    /// <summary>
    /// Consumes one struct from the protocol. Fields may arrive in any order, each case assigns
    /// through the property so its flag is raised, and the loop ends only at the field-stop marker.
    /// Read never clears earlier flags or values, so a reused instance keeps whatever the stream
    /// leaves out.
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
        // Dispatch is by numeric ID, not by name; IDs 1 to 11 must stay in step with the IDs Write
        // uses and with the peer's definition.
        switch (field.ID)
        {
          case 1:
            // An ID that arrives with an unexpected wire type is skipped rather than coerced,
            // leaving that field unset.
            if (field.Type == TType.I32) {
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FundsAward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              NextDistanceTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A new RealtimeBet replaces any previous one and then reads its own fields from the
              // same protocol, so the nested object is never shared with an earlier decode.
              BetEntryFee = new RealtimeBet();
              BetEntryFee.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              PlayersOnline = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              CompletedLeague = new RealtimeLeague();
              CompletedLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ActiveLeague = new RealtimeLeague();
              ActiveLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              UpcomingLeague = new RealtimeLeague();
              UpcomingLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              CompletedTeamLeague = new RealtimeLeague();
              CompletedTeamLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              ActiveTeamLeague = new RealtimeLeague();
              ActiveTeamLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              UpcomingTeamLeague = new RealtimeLeague();
              UpcomingTeamLeague.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs this definition does not know are consumed by TProtocolUtil.Skip, so the stream
          // stays positioned at the next field.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits present fields in ascending ID order, then the stop marker that Read waits for. Value
    /// fields need only their flag; struct fields also need a non-null reference, so a struct
    /// property set to null is left out.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SimpleRealtimeStatusResponse");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so all three must be set in every block.
      TField field = new TField();
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.fundsAward) {
        field.Name = "fundsAward";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FundsAward);
        oprot.WriteFieldEnd();
      }
      if (__isset.nextDistanceTime) {
        field.Name = "nextDistanceTime";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NextDistanceTime);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: the flag alone would let a null struct reach BetEntryFee.Write.
      if (BetEntryFee != null && __isset.betEntryFee) {
        field.Name = "betEntryFee";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        BetEntryFee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.playersOnline) {
        field.Name = "playersOnline";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayersOnline);
        oprot.WriteFieldEnd();
      }
      if (CompletedLeague != null && __isset.completedLeague) {
        field.Name = "completedLeague";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        CompletedLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ActiveLeague != null && __isset.activeLeague) {
        field.Name = "activeLeague";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ActiveLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpcomingLeague != null && __isset.upcomingLeague) {
        field.Name = "upcomingLeague";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        UpcomingLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CompletedTeamLeague != null && __isset.completedTeamLeague) {
        field.Name = "completedTeamLeague";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        CompletedTeamLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ActiveTeamLeague != null && __isset.activeTeamLeague) {
        field.Name = "activeTeamLeague";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        ActiveTeamLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpcomingTeamLeague != null && __isset.upcomingTeamLeague) {
        field.Name = "upcomingTeamLeague";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        UpcomingTeamLeague.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Without the stop marker, a reader's field loop would not end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two responses are equal when every field has the same flag on both sides and, where set,
    /// equal values; unset fields are ignored whatever their stored value. Nested structs compare
    /// through System.Object.Equals, which also treats two null references as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SimpleRealtimeStatusResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Example: if both have only FundsAward set to 5, they are equal. If one had FundsAward set
      // explicitly to 0 and the other never set it, they are not equal, because the flags differ
      // even though both read 0.
      return ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.fundsAward == other.__isset.fundsAward) && ((!__isset.fundsAward) || (System.Object.Equals(FundsAward, other.FundsAward))))
        && ((__isset.nextDistanceTime == other.__isset.nextDistanceTime) && ((!__isset.nextDistanceTime) || (System.Object.Equals(NextDistanceTime, other.NextDistanceTime))))
        && ((__isset.betEntryFee == other.__isset.betEntryFee) && ((!__isset.betEntryFee) || (System.Object.Equals(BetEntryFee, other.BetEntryFee))))
        && ((__isset.playersOnline == other.__isset.playersOnline) && ((!__isset.playersOnline) || (System.Object.Equals(PlayersOnline, other.PlayersOnline))))
        && ((__isset.completedLeague == other.__isset.completedLeague) && ((!__isset.completedLeague) || (System.Object.Equals(CompletedLeague, other.CompletedLeague))))
        && ((__isset.activeLeague == other.__isset.activeLeague) && ((!__isset.activeLeague) || (System.Object.Equals(ActiveLeague, other.ActiveLeague))))
        && ((__isset.upcomingLeague == other.__isset.upcomingLeague) && ((!__isset.upcomingLeague) || (System.Object.Equals(UpcomingLeague, other.UpcomingLeague))))
        && ((__isset.completedTeamLeague == other.__isset.completedTeamLeague) && ((!__isset.completedTeamLeague) || (System.Object.Equals(CompletedTeamLeague, other.CompletedTeamLeague))))
        && ((__isset.activeTeamLeague == other.__isset.activeTeamLeague) && ((!__isset.activeTeamLeague) || (System.Object.Equals(ActiveTeamLeague, other.ActiveTeamLeague))))
        && ((__isset.upcomingTeamLeague == other.__isset.upcomingTeamLeague) && ((!__isset.upcomingTeamLeague) || (System.Object.Equals(UpcomingTeamLeague, other.UpcomingTeamLeague))));
    }

    /// <summary>
    /// Mixes the fields in ID order with multiply-by-397 and XOR. An unset field counts as 0, so
    /// equal objects, which ignore unset fields, hash alike.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the product wrap around instead of throwing, which it soon does once
      // several fields follow a non-zero value.
      unchecked {
        // With only FundsAward = 5 set, the running value is 0 after this line and 5 after the
        // next. It then becomes 1985 and 788045 as each later unset field multiplies it by 397,
        // wrapping once it passes the int range.
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.fundsAward ? 0 : FundsAward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nextDistanceTime ? 0 : NextDistanceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.betEntryFee ? 0 : BetEntryFee.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playersOnline ? 0 : PlayersOnline.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.completedLeague ? 0 : CompletedLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeLeague ? 0 : ActiveLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upcomingLeague ? 0 : UpcomingLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.completedTeamLeague ? 0 : CompletedTeamLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeTeamLeague ? 0 : ActiveTeamLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upcomingTeamLeague ? 0 : UpcomingTeamLeague.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Builds a one-line form listing only present fields in ID order, such as
    /// SimpleRealtimeStatusResponse(FundsAward: 5, PlayersOnline: 3). An instance with no flags
    /// gives SimpleRealtimeStatusResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SimpleRealtimeStatusResponse(");
      // __first suppresses the separator before the first printed field, so the output never
      // starts with a comma.
      bool __first = true;
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.fundsAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FundsAward: ");
        __sb.Append(FundsAward);
      }
      if (__isset.nextDistanceTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NextDistanceTime: ");
        __sb.Append(NextDistanceTime);
      }
      // As in Write, a struct field is printed only when it is both flagged and non-null, and its
      // own ToString supplies the nested text.
      if (BetEntryFee != null && __isset.betEntryFee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BetEntryFee: ");
        __sb.Append(BetEntryFee== null ? "<null>" : BetEntryFee.ToString());
      }
      if (__isset.playersOnline) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayersOnline: ");
        __sb.Append(PlayersOnline);
      }
      if (CompletedLeague != null && __isset.completedLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedLeague: ");
        __sb.Append(CompletedLeague== null ? "<null>" : CompletedLeague.ToString());
      }
      if (ActiveLeague != null && __isset.activeLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveLeague: ");
        __sb.Append(ActiveLeague== null ? "<null>" : ActiveLeague.ToString());
      }
      if (UpcomingLeague != null && __isset.upcomingLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpcomingLeague: ");
        __sb.Append(UpcomingLeague== null ? "<null>" : UpcomingLeague.ToString());
      }
      if (CompletedTeamLeague != null && __isset.completedTeamLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedTeamLeague: ");
        __sb.Append(CompletedTeamLeague== null ? "<null>" : CompletedTeamLeague.ToString());
      }
      if (ActiveTeamLeague != null && __isset.activeTeamLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveTeamLeague: ");
        __sb.Append(ActiveTeamLeague== null ? "<null>" : ActiveTeamLeague.ToString());
      }
      if (UpcomingTeamLeague != null && __isset.upcomingTeamLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpcomingTeamLeague: ");
        __sb.Append(UpcomingTeamLeague== null ? "<null>" : UpcomingTeamLeague.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
