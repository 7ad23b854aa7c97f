/*
 * Describes a set of rims as an Apache Thrift struct with an integer ID, an integer color and a
 * low-profile flag, all value types. Because none of them can be null, presence depends only on
 * __isset: a 0 or false is sent when its setter ran, and omitted otherwise. Read, Write, Equals
 * and GetHashCode all follow the same order of IDs 1 to 3.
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
  public partial class Rims : TBase
  {
    private int _rimsId;
    private int _color;
    private bool _lowProfile;

    public Rims() {
    }

    public int RimsId {
      get { return _rimsId; }
      set { __isset.rimsId = true; this._rimsId = value; }
    }

    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }

    public bool LowProfile {
      get { return _lowProfile; }
      set { __isset.lowProfile = true; this._lowProfile = value; }
    }


    /// <summary>
    /// Clearing a flag here hides that field from Write, Equals, GetHashCode and ToString, while
    /// the stored number stays in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool rimsId;
      public bool color;
      public bool lowProfile;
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
            if (field.Type == TType.I32) {
              RimsId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Color is stored as the raw 32-bit integer from the wire, with no conversion.
              Color = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              LowProfile = iprot.ReadBool();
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
      TStruct struc = new TStruct("Rims");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag is checked, so a RimsId of 0 is written when it was assigned explicitly.
      if (__isset.rimsId) {
        field.Name = "rimsId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RimsId);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.lowProfile) {
        field.Name = "lowProfile";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LowProfile);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Rims;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset field and a field set to its default differ: a Rims whose Color was never set is
      // not equal to one whose Color was set to 0.
      return ((__isset.rimsId == other.__isset.rimsId) && ((!__isset.rimsId) || (System.Object.Equals(RimsId, other.RimsId))))
        && ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))))
        && ((__isset.lowProfile == other.__isset.lowProfile) && ((!__isset.lowProfile) || (System.Object.Equals(LowProfile, other.LowProfile))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example with RimsId 2, Color 3 and LowProfile unset. The first step gives
        // (0*397)^2 = 2. The second gives 794^3 = 793. The last gives 793*397 = 314821, XOR 0, so
        // the result is 314821.
        hashcode = (hashcode * 397) ^ (!__isset.rimsId ? 0 : RimsId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lowProfile ? 0 : LowProfile.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Rims(");
      bool __first = true;
      // Only flagged fields are printed, and each one after the first is preceded by a comma.
      if (__isset.rimsId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RimsId: ");
        __sb.Append(RimsId);
      }
      if (__isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      if (__isset.lowProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LowProfile: ");
        __sb.Append(LowProfile);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
