/*
 * Groups three optional nested results for a race: a prize award result that includes the bonus, a
 * RaceBonusAward and a second PrizeAwardResult for an additional award. Read builds each nested
 * struct from the stream by field ID, and Write sends only the ones that are flagged and non-null.
 * Equals and GetHashCode consult the __isset flags first and then defer to the nested objects' own
 * Equals and GetHashCode. Each nested struct reads and writes its own fields, ending with its own
 * Stop marker.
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
  public partial class RaceAwardResult : TBase
  {
    private PrizeAwardResult _raceAwardIncludingBonusResult;
    private RaceBonusAward _raceBonusAward;
    private PrizeAwardResult _lastRaceAdditionalAwardResult;

    public RaceAwardResult() {
    }

    /// <summary>
    /// Setting any of the three properties raises its flag even when the value is null; Write and
    /// ToString still omit a null one.
    /// </summary>
    public PrizeAwardResult RaceAwardIncludingBonusResult {
      get { return _raceAwardIncludingBonusResult; }
      set { __isset.raceAwardIncludingBonusResult = true; this._raceAwardIncludingBonusResult = value; }
    }

    public RaceBonusAward RaceBonusAward {
      get { return _raceBonusAward; }
      set { __isset.raceBonusAward = true; this._raceBonusAward = value; }
    }

    public PrizeAwardResult LastRaceAdditionalAwardResult {
      get { return _lastRaceAdditionalAwardResult; }
      set { __isset.lastRaceAdditionalAwardResult = true; this._lastRaceAdditionalAwardResult = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceAwardIncludingBonusResult;
      public bool raceBonusAward;
      public bool lastRaceAdditionalAwardResult;
    }

    /// <summary>
    /// Reads until the Stop marker; fields missing from the stream keep their earlier values and
    /// flags, as in the other structs.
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
              // A new object is created before it reads, so a repeated field 1 replaces the
              // earlier result rather than merging into it.
              RaceAwardIncludingBonusResult = new PrizeAwardResult();
              RaceAwardIncludingBonusResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The nested Read consumes everything up to the nested struct's own Stop, leaving
              // the stream at the next outer field.
              RaceBonusAward = new RaceBonusAward();
              RaceBonusAward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              LastRaceAdditionalAwardResult = new PrizeAwardResult();
              LastRaceAdditionalAwardResult.Read(iprot);
            } else { 
              // A field 3 of the wrong type is skipped whole and LastRaceAdditionalAwardResult
              // stays as it was.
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
    /// Writes the flagged, non-null nested results in ID order 1, 2, 3, then the outer Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceAwardResult");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RaceAwardIncludingBonusResult != null && __isset.raceAwardIncludingBonusResult) {
        field.Name = "raceAwardIncludingBonusResult";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The nested Write emits its own Stop marker, which is separate from the outer one written
        // at the end.
        RaceAwardIncludingBonusResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaceBonusAward != null && __isset.raceBonusAward) {
        field.Name = "raceBonusAward";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceBonusAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LastRaceAdditionalAwardResult != null && __isset.lastRaceAdditionalAwardResult) {
        field.Name = "lastRaceAdditionalAwardResult";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        LastRaceAdditionalAwardResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when the three flags match and every flagged pair is equal by Object.Equals, which
    /// calls the nested types' own Equals for non-null values.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceAwardResult;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.raceAwardIncludingBonusResult == other.__isset.raceAwardIncludingBonusResult) && ((!__isset.raceAwardIncludingBonusResult) || (System.Object.Equals(RaceAwardIncludingBonusResult, other.RaceAwardIncludingBonusResult))))
        && ((__isset.raceBonusAward == other.__isset.raceBonusAward) && ((!__isset.raceBonusAward) || (System.Object.Equals(RaceBonusAward, other.RaceBonusAward))))
        && ((__isset.lastRaceAdditionalAwardResult == other.__isset.lastRaceAdditionalAwardResult) && ((!__isset.lastRaceAdditionalAwardResult) || (System.Object.Equals(LastRaceAdditionalAwardResult, other.LastRaceAdditionalAwardResult))));
    }

    /// <summary>
    /// Same 397-multiply-and-XOR scheme as the other structs; an unset field contributes 0 but
    /// still advances the multiplier.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.raceAwardIncludingBonusResult ? 0 : RaceAwardIncludingBonusResult.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceBonusAward ? 0 : RaceBonusAward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lastRaceAdditionalAwardResult ? 0 : LastRaceAdditionalAwardResult.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only the flagged, non-null nested results, separated by commas, each through its own
    /// ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceAwardResult(");
      bool __first = true;
      if (RaceAwardIncludingBonusResult != null && __isset.raceAwardIncludingBonusResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceAwardIncludingBonusResult: ");
        __sb.Append(RaceAwardIncludingBonusResult== null ? "<null>" : RaceAwardIncludingBonusResult.ToString());
      }
      if (RaceBonusAward != null && __isset.raceBonusAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceBonusAward: ");
        __sb.Append(RaceBonusAward== null ? "<null>" : RaceBonusAward.ToString());
      }
      if (LastRaceAdditionalAwardResult != null && __isset.lastRaceAdditionalAwardResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastRaceAdditionalAwardResult: ");
        __sb.Append(LastRaceAdditionalAwardResult== null ? "<null>" : LastRaceAdditionalAwardResult.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
