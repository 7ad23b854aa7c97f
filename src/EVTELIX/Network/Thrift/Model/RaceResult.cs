/*
 * Holds the five optional fields of a race outcome and converts them to and from the Apache Thrift
 * wire format. The fields are a win flag, two nested structs and two 32-bit integers. Each
 * property setter records presence in __isset, and that flag, not the value, decides what Write
 * emits, what Equals compares, what GetHashCode mixes in and what ToString prints. Read assigns
 * through the same setters, so a field is marked present exactly when it arrived with the expected
 * wire type. Nested structs decode and encode themselves through their own Read and Write.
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
  public partial class RaceResult : TBase
  {
    private bool _win;
    private RaceAwards _awards;
    private int _verifiedRaceTime;
    private int _verifiedDriftPoints;
    private RaceAwardResult _awardResult;

    public RaceResult() {
    }

    public bool Win {
      get { return _win; }
      // Every setter raises its presence flag, even when assigned false, 0 or null; nothing in
      // this class lowers a flag again.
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

    public int VerifiedDriftPoints {
      get { return _verifiedDriftPoints; }
      set { __isset.verifiedDriftPoints = true; this._verifiedDriftPoints = value; }
    }

    public RaceAwardResult AwardResult {
      get { return _awardResult; }
      set { __isset.awardResult = true; this._awardResult = value; }
    }


    /// <summary>
    /// Presence flags, all false on a new object. The struct is public, so clearing a flag by hand
    /// drops that field from Write, Equals, GetHashCode and ToString while the stored value stays.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool win;
      public bool awards;
      public bool verifiedRaceTime;
      public bool verifiedDriftPoints;
      public bool awardResult;
    }

    /// <summary>
    /// The protocol must be positioned at the start of this struct; fields are taken in whatever
    /// order they arrive, a missing field keeps its default with its flag false, and a repeated
    /// field ID overwrites the earlier value.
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
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              // A known ID with an unexpected wire type is skipped rather than failing, so that
              // field stays unset.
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
            if (field.Type == TType.I32) {
              VerifiedDriftPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              AwardResult = new RaceAwardResult();
              AwardResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so input carrying extra fields still decodes.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceResult");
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
      // Struct fields need both a set flag and a non-null reference; a setter given null marks the
      // field set, yet it is left out here.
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
      if (__isset.verifiedDriftPoints) {
        field.Name = "verifiedDriftPoints";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VerifiedDriftPoints);
        oprot.WriteFieldEnd();
      }
      if (AwardResult != null && __isset.awardResult) {
        field.Name = "awardResult";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        AwardResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's field loop, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when every field has the same presence on both sides and equal values where present; a
    /// value behind a cleared flag is ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceResult;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.win == other.__isset.win) && ((!__isset.win) || (System.Object.Equals(Win, other.Win))))
        && ((__isset.awards == other.__isset.awards) && ((!__isset.awards) || (System.Object.Equals(Awards, other.Awards))))
        && ((__isset.verifiedRaceTime == other.__isset.verifiedRaceTime) && ((!__isset.verifiedRaceTime) || (System.Object.Equals(VerifiedRaceTime, other.VerifiedRaceTime))))
        && ((__isset.verifiedDriftPoints == other.__isset.verifiedDriftPoints) && ((!__isset.verifiedDriftPoints) || (System.Object.Equals(VerifiedDriftPoints, other.VerifiedDriftPoints))))
        && ((__isset.awardResult == other.__isset.awardResult) && ((!__isset.awardResult) || (System.Object.Equals(AwardResult, other.AwardResult))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Overflow wraps by design. With only Win set to true, the first step gives 0 * 397 ^ 1 = 1,
      // and the four unset fields each multiply by 397 and XOR with 0, giving 397 to the fourth
      // power, 24,840,596,881, which wraps to -929,206,895.
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.win ? 0 : Win.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.awards ? 0 : Awards.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.verifiedRaceTime ? 0 : VerifiedRaceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.verifiedDriftPoints ? 0 : VerifiedDriftPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.awardResult ? 0 : AwardResult.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceResult(");
      bool __first = true;
      // __first keeps the comma off the first printed field; unset and null struct fields are left
      // out, so an empty object prints as RaceResult().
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
      if (__isset.verifiedDriftPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VerifiedDriftPoints: ");
        __sb.Append(VerifiedDriftPoints);
      }
      if (AwardResult != null && __isset.awardResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AwardResult: ");
        __sb.Append(AwardResult== null ? "<null>" : AwardResult.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
