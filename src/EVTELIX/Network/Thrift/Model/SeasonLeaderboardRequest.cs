/*
 * Describes a leaderboard query as a season ID, a SeasonLeague value and a Drift flag, sent as
 * Thrift fields 1 to 3. Each setter marks its field present. Write sends only present fields, and
 * Read sets exactly the ones found in the stream, so a receiver can tell an omitted Drift from an
 * explicit false. Equals, GetHashCode and ToString follow the same flags.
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
  public partial class SeasonLeaderboardRequest : TBase
  {
    private int _seasonId;
    private SeasonLeague _seasonLeague;
    private bool _drift;

    public SeasonLeaderboardRequest() {
    }

    public int SeasonId {
      get { return _seasonId; }
      set { __isset.seasonId = true; this._seasonId = value; }
    }

    public SeasonLeague SeasonLeague {
      get { return _seasonLeague; }
      set { __isset.seasonLeague = true; this._seasonLeague = value; }
    }

    /// <summary>
    /// False becomes a real value once assigned; Write then emits it, because only the flag is
    /// checked.
    /// </summary>
    public bool Drift {
      get { return _drift; }
      set { __isset.drift = true; this._drift = value; }
    }


    /// <summary>
    /// Presence flags for the three value-type fields, none of which can be null; they are the only
    /// record of whether a 0 or false was sent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seasonId;
      public bool seasonLeague;
      public bool drift;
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
        // Fields are matched by ID, not by position, so the order of arrival does not matter; the
        // loop ends only at the Stop marker.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              SeasonId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int from the wire, even one outside the named SeasonLeague
              // members.
              SeasonLeague = (SeasonLeague)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A Drift sent under a non-Bool type is skipped, so Drift keeps its current value and
            // its flag is not raised.
            if (field.Type == TType.Bool) {
              Drift = iprot.ReadBool();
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
      TStruct struc = new TStruct("SeasonLeaderboardRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.seasonId) {
        field.Name = "seasonId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeasonId);
        oprot.WriteFieldEnd();
      }
      if (__isset.seasonLeague) {
        field.Name = "seasonLeague";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SeasonLeague);
        oprot.WriteFieldEnd();
      }
      if (__isset.drift) {
        field.Name = "drift";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Drift);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonLeaderboardRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Requests match only when the same fields are set and those set fields hold equal values;
      // backing values of unset fields are ignored even if they differ.
      return ((__isset.seasonId == other.__isset.seasonId) && ((!__isset.seasonId) || (System.Object.Equals(SeasonId, other.SeasonId))))
        && ((__isset.seasonLeague == other.__isset.seasonLeague) && ((!__isset.seasonLeague) || (System.Object.Equals(SeasonLeague, other.SeasonLeague))))
        && ((__isset.drift == other.__isset.drift) && ((!__isset.drift) || (System.Object.Equals(Drift, other.Drift))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only SeasonId 7 set: 7, then 7*397 = 2779, then 2779*397 = 1103263; larger
        // values wrap silently inside unchecked.
        hashcode = (hashcode * 397) ^ (!__isset.seasonId ? 0 : SeasonId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonLeague ? 0 : SeasonLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.drift ? 0 : Drift.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonLeaderboardRequest(");
      bool __first = true;
      // Unset fields are omitted entirely; with SeasonId 7 and Drift false set, the text lists
      // SeasonId then Drift, separated by a comma.
      if (__isset.seasonId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonId: ");
        __sb.Append(SeasonId);
      }
      if (__isset.seasonLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonLeague: ");
        __sb.Append(SeasonLeague);
      }
      if (__isset.drift) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Drift: ");
        __sb.Append(Drift);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
