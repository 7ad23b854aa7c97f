/*
 * A Thrift struct that holds the name of the last finished car serie and the prize result for that
 * serie. As with the other model structs, setters flag fields in __isset, and Write, Equals,
 * GetHashCode and ToString consider only flagged fields. Read restores the fields by id: 1 for the
 * string, 2 for the PrizeAwardResult struct.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class CarSeriesSeriePrizeData : TBase
  {
    private string _lastFinishedCarSerieName;
    private PrizeAwardResult _seriePrizeAwardResult;

    public CarSeriesSeriePrizeData() {
    }

    public string LastFinishedCarSerieName {
      get { return _lastFinishedCarSerieName; }
      set { __isset.lastFinishedCarSerieName = true; this._lastFinishedCarSerieName = value; }
    }

    public PrizeAwardResult SeriePrizeAwardResult {
      get { return _seriePrizeAwardResult; }
      set { __isset.seriePrizeAwardResult = true; this._seriePrizeAwardResult = value; }
    }


    /// <summary>
    /// Assigning null through a setter still sets the flag. Write and ToString then leave the field
    /// out because of their null check.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool lastFinishedCarSerieName;
      public bool seriePrizeAwardResult;
    }

    /// <summary>
    /// Loops until the Stop marker. A field with an unknown id or an unexpected wire type is
    /// skipped, so that property keeps its flag and value from before the read.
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
            // The name is taken only when it arrives as a Thrift string; any other type is
            // skipped.
            if (field.Type == TType.String) {
              LastFinishedCarSerieName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new PrizeAwardResult reads its own nested fields from the same protocol.
              SeriePrizeAwardResult = new PrizeAwardResult();
              SeriePrizeAwardResult.Read(iprot);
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
      TStruct struc = new TStruct("CarSeriesSeriePrizeData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged null name is omitted, so the reader sees the field as unset.
      if (LastFinishedCarSerieName != null && __isset.lastFinishedCarSerieName) {
        field.Name = "lastFinishedCarSerieName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastFinishedCarSerieName);
        oprot.WriteFieldEnd();
      }
      if (SeriePrizeAwardResult != null && __isset.seriePrizeAwardResult) {
        field.Name = "seriePrizeAwardResult";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SeriePrizeAwardResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Ends the field list; the reader stops on this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesSeriePrizeData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both flags must match. A name set on one object and unset on the other makes them unequal,
      // even if the values look alike.
      return ((__isset.lastFinishedCarSerieName == other.__isset.lastFinishedCarSerieName) && ((!__isset.lastFinishedCarSerieName) || (System.Object.Equals(LastFinishedCarSerieName, other.LastFinishedCarSerieName))))
        && ((__isset.seriePrizeAwardResult == other.__isset.seriePrizeAwardResult) && ((!__isset.seriePrizeAwardResult) || (System.Object.Equals(SeriePrizeAwardResult, other.SeriePrizeAwardResult))));
    }

    /// <summary>
    /// Folds each flagged field in as hash*397 XOR field hash; unset fields add 0, so two objects
    /// with nothing set hash to 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.lastFinishedCarSerieName ? 0 : LastFinishedCarSerieName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seriePrizeAwardResult ? 0 : SeriePrizeAwardResult.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only the flagged, non-null fields, separated by ", ".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesSeriePrizeData(");
      bool __first = true;
      if (LastFinishedCarSerieName != null && __isset.lastFinishedCarSerieName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastFinishedCarSerieName: ");
        __sb.Append(LastFinishedCarSerieName);
      }
      if (SeriePrizeAwardResult != null && __isset.seriePrizeAwardResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeriePrizeAwardResult: ");
        __sb.Append(SeriePrizeAwardResult== null ? "<null>" : SeriePrizeAwardResult.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
