/*
 * Describes a realtime drift race session and serializes it over a Thrift protocol. It holds the
 * RaceTrack, a race time, a starting point, bonus points, a token string, an OpponentGame and a
 * host flag. Setters flag fields in __isset, and Write, Equals, GetHashCode and ToString act only
 * on flagged fields. The token, bonus list and opponent must also be non-null to be written or
 * printed. Read walks fields until the Stop marker, handing each bonus point to
 * DriftRaceBonusPoint.Read and the opponent to OpponentGame.Read, so one call consumes the whole
 * nested tree.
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
  public partial class DriftRealtimeRace : TBase
  {
    private RaceTrack _raceTrack;
    private int _raceTime;
    private DriftRacePointId _startPointId;
    private List<DriftRaceBonusPoint> _bonusPoints;
    private string _token;
    private OpponentGame _opponent;
    private bool _host;

    public DriftRealtimeRace() {
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public int RaceTime {
      get { return _raceTime; }
      set { __isset.raceTime = true; this._raceTime = value; }
    }

    public DriftRacePointId StartPointId {
      get { return _startPointId; }
      set { __isset.startPointId = true; this._startPointId = value; }
    }

    public List<DriftRaceBonusPoint> BonusPoints {
      get { return _bonusPoints; }
      set { __isset.bonusPoints = true; this._bonusPoints = value; }
    }

    public string Token {
      get { return _token; }
      set { __isset.token = true; this._token = value; }
    }

    public OpponentGame Opponent {
      get { return _opponent; }
      set { __isset.opponent = true; this._opponent = value; }
    }

    public bool Host {
      get { return _host; }
      set { __isset.host = true; this._host = value; }
    }


    /// <summary>
    /// Seven value-type flags, all false on a new instance. Host = false still raises host, so the
    /// reader gets an explicit false instead of an absent field.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceTrack;
      public bool raceTime;
      public bool startPointId;
      public bool bonusPoints;
      public bool token;
      public bool opponent;
      public bool host;
    }

    /// <summary>
    /// Unknown IDs and fields with the wrong wire type are skipped, so only the seven known fields
    /// in their expected types are taken. Fields missing from the stream are not reset.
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
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              RaceTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any I32 is cast to DriftRacePointId without a check.
              StartPointId = (DriftRacePointId)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // Each bonus point is built fresh and read from the stream in turn. The header
                // count sets how many, and 0 gives an empty flagged list.
                BonusPoints = new List<DriftRaceBonusPoint>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DriftRaceBonusPoint _elem3;
                  _elem3 = new DriftRaceBonusPoint();
                  _elem3.Read(iprot);
                  BonusPoints.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // A fresh OpponentGame is assigned first, which flags opponent, and then reads its
              // nested struct in place.
              Opponent = new OpponentGame();
              Opponent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              // Host must arrive as a Bool field; an I32 or any other type under ID 7 is skipped
              // and leaves Host unchanged.
              Host = iprot.ReadBool();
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
    /// Writes fields 1 to 7 in order, each only when flagged, then the Stop marker that ends Read's
    /// loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DriftRealtimeRace");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceTrack);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceTime) {
        field.Name = "raceTime";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.startPointId) {
        field.Name = "startPointId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StartPointId);
        oprot.WriteFieldEnd();
      }
      // The header gives element type Struct and BonusPoints.Count, and each bonus point then
      // writes its own struct.
      if (BonusPoints != null && __isset.bonusPoints) {
        field.Name = "bonusPoints";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BonusPoints.Count));
          foreach (DriftRaceBonusPoint _iter4 in BonusPoints)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A Token that is flagged but null is skipped, so the reader sees no token at all.
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Opponent != null && __isset.opponent) {
        field.Name = "opponent";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Opponent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // host is a value type, so only its flag is checked, unlike token and opponent above.
      if (__isset.host) {
        field.Name = "host";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Host);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftRealtimeRace;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // BonusPoints is compared element by element through TCollections.Equals, Opponent through
      // its own Equals, and the other fields by value.
      return ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.raceTime == other.__isset.raceTime) && ((!__isset.raceTime) || (System.Object.Equals(RaceTime, other.RaceTime))))
        && ((__isset.startPointId == other.__isset.startPointId) && ((!__isset.startPointId) || (System.Object.Equals(StartPointId, other.StartPointId))))
        && ((__isset.bonusPoints == other.__isset.bonusPoints) && ((!__isset.bonusPoints) || (TCollections.Equals(BonusPoints, other.BonusPoints))))
        && ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.opponent == other.__isset.opponent) && ((!__isset.opponent) || (System.Object.Equals(Opponent, other.Opponent))))
        && ((__isset.host == other.__isset.host) && ((!__isset.host) || (System.Object.Equals(Host, other.Host))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0. With only Host = true, every step before the last yields 0 and the
        // result is 0*397 ^ 1 = 1, since true hashes to 1. unchecked makes larger products wrap
        // instead of throwing when checked arithmetic is on.
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceTime ? 0 : RaceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.startPointId ? 0 : StartPointId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusPoints ? 0 : TCollections.GetHashCode(BonusPoints));
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponent ? 0 : Opponent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.host ? 0 : Host.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRealtimeRace(");
      bool __first = true;
      // Fields appear in ID order joined by ", ", for example DriftRealtimeRace(RaceTime: 90,
      // Host: True).
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        __sb.Append(RaceTrack);
      }
      if (__isset.raceTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTime: ");
        __sb.Append(RaceTime);
      }
      if (__isset.startPointId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartPointId: ");
        __sb.Append(StartPointId);
      }
      if (BonusPoints != null && __isset.bonusPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPoints: ");
        __sb.Append(BonusPoints);
      }
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (Opponent != null && __isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent== null ? "<null>" : Opponent.ToString());
      }
      if (__isset.host) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Host: ");
        __sb.Append(Host);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
