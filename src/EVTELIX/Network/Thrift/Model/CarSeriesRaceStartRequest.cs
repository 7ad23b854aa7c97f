/*
 * Carries the request to start a series race over a Thrift protocol, as two integers: a set ID and
 * a zero-based number. Setters flag each field in __isset and Read assigns through them. Write,
 * Equals, GetHashCode and ToString act only on flagged fields, so an unassigned value is distinct
 * from an explicit 0.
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
  public partial class CarSeriesRaceStartRequest : TBase
  {
    private int _carSeriesSetId;
    private int _carSeriesZeroBasedNr;

    public CarSeriesRaceStartRequest() {
    }

    public int CarSeriesSetId {
      get { return _carSeriesSetId; }
      set { __isset.carSeriesSetId = true; this._carSeriesSetId = value; }
    }

    public int CarSeriesZeroBasedNr {
      get { return _carSeriesZeroBasedNr; }
      set { __isset.carSeriesZeroBasedNr = true; this._carSeriesZeroBasedNr = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carSeriesSetId;
      public bool carSeriesZeroBasedNr;
    }

    /// <summary>
    /// Both fields must arrive as I32. Anything else, or an unknown ID, is skipped and leaves the
    /// field unflagged.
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
              CarSeriesSetId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CarSeriesZeroBasedNr = iprot.ReadI32();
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
    /// Writes each flagged field, ID 1 then ID 2, followed by Stop. With nothing set the output is
    /// an empty struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarSeriesRaceStartRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carSeriesSetId) {
        field.Name = "carSeriesSetId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarSeriesSetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.carSeriesZeroBasedNr) {
        field.Name = "carSeriesZeroBasedNr";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarSeriesZeroBasedNr);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesRaceStartRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only when both flags match and the flagged values are the same.
      return ((__isset.carSeriesSetId == other.__isset.carSeriesSetId) && ((!__isset.carSeriesSetId) || (System.Object.Equals(CarSeriesSetId, other.CarSeriesSetId))))
        && ((__isset.carSeriesZeroBasedNr == other.__isset.carSeriesZeroBasedNr) && ((!__isset.carSeriesZeroBasedNr) || (System.Object.Equals(CarSeriesZeroBasedNr, other.CarSeriesZeroBasedNr))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With CarSeriesSetId 1 and CarSeriesZeroBasedNr 2 both flagged, 0*397 XOR 1 gives 1, and
        // then 1*397 XOR 2 gives 399.
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesSetId ? 0 : CarSeriesSetId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesZeroBasedNr ? 0 : CarSeriesZeroBasedNr.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order, for example CarSeriesRaceStartRequest(CarSeriesSetId: 1,
    /// CarSeriesZeroBasedNr: 2).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesRaceStartRequest(");
      bool __first = true;
      if (__isset.carSeriesSetId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesSetId: ");
        __sb.Append(CarSeriesSetId);
      }
      if (__isset.carSeriesZeroBasedNr) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesZeroBasedNr: ");
        __sb.Append(CarSeriesZeroBasedNr);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
