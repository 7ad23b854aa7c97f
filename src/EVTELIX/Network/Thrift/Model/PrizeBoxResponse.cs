/*
 * Holds an optional nested PrizeAwardResult (field 1) and a PrizeRouletteSector sent as a 32-bit
 * int (field 2). Read builds a fresh PrizeAwardResult and hands the same protocol to its Read, so
 * the nested struct is consumed inline before the outer loop goes on; Write does the reverse
 * through the nested Write. Presence follows __isset, and the nested struct is also skipped when
 * it is null.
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
  public partial class PrizeBoxResponse : TBase
  {
    private PrizeAwardResult _awardResult;
    private PrizeRouletteSector _wonRouletteSector;

    public PrizeBoxResponse() {
    }

    public PrizeAwardResult AwardResult {
      get { return _awardResult; }
      set { __isset.awardResult = true; this._awardResult = value; }
    }

    public PrizeRouletteSector WonRouletteSector {
      get { return _wonRouletteSector; }
      set { __isset.wonRouletteSector = true; this._wonRouletteSector = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool awardResult;
      public bool wonRouletteSector;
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
              // A new PrizeAwardResult is created every time, so any previous AwardResult is
              // replaced rather than merged.
              AwardResult = new PrizeAwardResult();
              AwardResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast to PrizeRouletteSector without a range check, so an unnamed number
              // is kept as it is.
              WonRouletteSector = (PrizeRouletteSector)iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeBoxResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null AwardResult is left out of the output, so after a round trip the
      // receiver sees it as unset.
      if (AwardResult != null && __isset.awardResult) {
        field.Name = "awardResult";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        AwardResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The enum needs no null test; a flagged sector is always written, even with value 0.
      if (__isset.wonRouletteSector) {
        field.Name = "wonRouletteSector";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)WonRouletteSector);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeBoxResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // AwardResult is compared with System.Object.Equals, which here reaches PrizeAwardResult's
      // own field-by-field Equals.
      return ((__isset.awardResult == other.__isset.awardResult) && ((!__isset.awardResult) || (System.Object.Equals(AwardResult, other.AwardResult))))
        && ((__isset.wonRouletteSector == other.__isset.wonRouletteSector) && ((!__isset.wonRouletteSector) || (System.Object.Equals(WonRouletteSector, other.WonRouletteSector))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.awardResult ? 0 : AwardResult.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wonRouletteSector ? 0 : WonRouletteSector.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Output includes the nested result's own ToString text, for example
      // PrizeBoxResponse(AwardResult: PrizeAwardResult(...), WonRouletteSector: ...).
      var __sb = new TStringBuilder("PrizeBoxResponse(");
      bool __first = true;
      if (AwardResult != null && __isset.awardResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AwardResult: ");
        __sb.Append(AwardResult== null ? "<null>" : AwardResult.ToString());
      }
      if (__isset.wonRouletteSector) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WonRouletteSector: ");
        __sb.Append(WonRouletteSector);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
