/*
 * Holds a player's result for a season stage: a prize award result record, a rank and a client
 * resource reference for a title. Setters flag each field as assigned. Read fills the fields from
 * IDs 1 to 3 and skips anything else. Write sends only the flagged fields, leaving out a null
 * prize record. Equals, GetHashCode and ToString ignore fields that were never set.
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
  public partial class SeasonStageStats : TBase
  {
    /// <summary>
    /// Stays null until assigned or read from field 1.
    /// </summary>
    private PrizeAwardResult _prizeAwardResult;
    private int _rank;
    private ClientResource _titleResourceId;

    public SeasonStageStats() {
    }

    public PrizeAwardResult PrizeAwardResult {
      get { return _prizeAwardResult; }
      set { __isset.prizeAwardResult = true; this._prizeAwardResult = value; }
    }

    public int Rank {
      get { return _rank; }
      set { __isset.rank = true; this._rank = value; }
    }

    public ClientResource TitleResourceId {
      get { return _titleResourceId; }
      set { __isset.titleResourceId = true; this._titleResourceId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool prizeAwardResult;
      public bool rank;
      public bool titleResourceId;
    }

    /// <summary>
    /// The loop runs until the stop marker, and the same ID repeated overwrites the earlier value.
    /// Fields that are absent keep their prior state.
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
            if (field.Type == TType.Struct) {
              PrizeAwardResult = new PrizeAwardResult();
              PrizeAwardResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The integer is cast to ClientResource without validation, so undefined values pass
              // through.
              TitleResourceId = (ClientResource)iprot.ReadI32();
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
      TStruct struc = new TStruct("SeasonStageStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The prize record is written only when it is flagged and non-null. Rank and the title are
      // written whenever they are flagged, even when zero.
      if (PrizeAwardResult != null && __isset.prizeAwardResult) {
        field.Name = "prizeAwardResult";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PrizeAwardResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.titleResourceId) {
        field.Name = "titleResourceId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TitleResourceId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonStageStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only when all three set flags match and the values of the set fields are equal.
      return ((__isset.prizeAwardResult == other.__isset.prizeAwardResult) && ((!__isset.prizeAwardResult) || (System.Object.Equals(PrizeAwardResult, other.PrizeAwardResult))))
        && ((__isset.rank == other.__isset.rank) && ((!__isset.rank) || (System.Object.Equals(Rank, other.Rank))))
        && ((__isset.titleResourceId == other.__isset.titleResourceId) && ((!__isset.titleResourceId) || (System.Object.Equals(TitleResourceId, other.TitleResourceId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only Rank = 3 set, the steps give 0, then (0·397)^3 = 3, then (3·397)^0 = 1191.
        hashcode = (hashcode * 397) ^ (!__isset.prizeAwardResult ? 0 : PrizeAwardResult.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rank ? 0 : Rank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.titleResourceId ? 0 : TitleResourceId.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// With only Rank = 3 set, the output is "SeasonStageStats(Rank: 3)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SeasonStageStats(");
      bool __first = true;
      if (PrizeAwardResult != null && __isset.prizeAwardResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeAwardResult: ");
        __sb.Append(PrizeAwardResult== null ? "<null>" : PrizeAwardResult.ToString());
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.titleResourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleResourceId: ");
        __sb.Append(TitleResourceId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
