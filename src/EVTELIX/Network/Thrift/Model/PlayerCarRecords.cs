/*
 * Carries two 32-bit records, a best time and a top speed, and serializes them over a Thrift
 * protocol; PlayerCarModifications reads and writes it as its field 4. Setters raise __isset
 * flags, and those flags decide what Write, Equals, GetHashCode and ToString take into account.
 * Read stops at the stop marker and skips unknown or mistyped fields.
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
  public partial class PlayerCarRecords : TBase
  {
    /// <summary>
    /// A stored 0 is indistinguishable from a value that was never received except through the
    /// matching __isset flag.
    /// </summary>
    private int _bestTime;
    private int _topSpeed;

    public PlayerCarRecords() {
    }

    public int BestTime {
      get { return _bestTime; }
      // Setting any value, including 0, raises the flag and so puts the field on the wire.
      set { __isset.bestTime = true; this._bestTime = value; }
    }

    public int TopSpeed {
      get { return _topSpeed; }
      set { __isset.topSpeed = true; this._topSpeed = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool bestTime;
      public bool topSpeed;
    }

    /// <summary>
    /// ID 1 fills BestTime and ID 2 fills TopSpeed, both only as I32. Anything else is skipped so
    /// the stream stays positioned at the next field. It consumes exactly this struct up to
    /// ReadStructEnd, letting a parent reader go on with its own next field.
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
              BestTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TopSpeed = iprot.ReadI32();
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
    /// Writes only flagged fields, then the stop marker; with no flags raised it writes an empty
    /// struct, which Read turns back into an instance with both flags clear.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCarRecords");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.bestTime) {
        field.Name = "bestTime";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BestTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.topSpeed) {
        field.Name = "topSpeed";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TopSpeed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Fields must agree on flag state, and values are compared only where flagged.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PlayerCarRecords;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.bestTime == other.__isset.bestTime) && ((!__isset.bestTime) || (System.Object.Equals(BestTime, other.BestTime))))
        && ((__isset.topSpeed == other.__isset.topSpeed) && ((!__isset.topSpeed) || (System.Object.Equals(TopSpeed, other.TopSpeed))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With BestTime 2 and TopSpeed unset: 0*397 ^ 2 = 2, then 2*397 ^ 0 = 794.
        hashcode = (hashcode * 397) ^ (!__isset.bestTime ? 0 : BestTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.topSpeed ? 0 : TopSpeed.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// With both set, for example to 60 and 200, this gives "PlayerCarRecords(BestTime: 60,
    /// TopSpeed: 200)"; unflagged fields are left out.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCarRecords(");
      bool __first = true;
      if (__isset.bestTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestTime: ");
        __sb.Append(BestTime);
      }
      if (__isset.topSpeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TopSpeed: ");
        __sb.Append(TopSpeed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
