/*
 * Returns a set of UpgradeUnit values as the only field of a Thrift struct, with an __isset flag
 * raised by its setter. Read builds the set from a Thrift set of 32-bit integers, casting each to
 * the enum. Write sends the set back the same way, but only when it is both flagged and non-null.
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
  public partial class ApplyWildCardResponse : TBase
  {
    private THashSet<UpgradeUnit> _unitsBestUpgradeAlreadyInstalled;

    public ApplyWildCardResponse() {
    }

    public THashSet<UpgradeUnit> UnitsBestUpgradeAlreadyInstalled {
      get { return _unitsBestUpgradeAlreadyInstalled; }
      set { __isset.unitsBestUpgradeAlreadyInstalled = true; this._unitsBestUpgradeAlreadyInstalled = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool unitsBestUpgradeAlreadyInstalled;
    }

    /// <summary>
    /// If field 1 is missing from the stream, any earlier set and its flag stay untouched.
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
            if (field.Type == TType.Set) {
              // A new set is created before reading, so elements from an earlier set never mix in.
              // Duplicates on the wire collapse: a header count of 3 carrying 2, 2, 5 yields two
              // units.
              UnitsBestUpgradeAlreadyInstalled = new THashSet<UpgradeUnit>();
              {
                TSet _set1 = iprot.ReadSetBegin();
                for(int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  // The cast keeps an enum number with no named member as a raw value rather than
                  // rejecting it.
                  UpgradeUnit _elem3 = (UpgradeUnit)iprot.ReadI32();
                  UnitsBestUpgradeAlreadyInstalled.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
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
      TStruct struc = new TStruct("ApplyWildCardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (UnitsBestUpgradeAlreadyInstalled != null && __isset.unitsBestUpgradeAlreadyInstalled) {
        field.Name = "unitsBestUpgradeAlreadyInstalled";
        field.Type = TType.Set;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count is read from Count just before the elements are written, so it
          // matches the number of items the loop writes.
          oprot.WriteSetBegin(new TSet(TType.I32, UnitsBestUpgradeAlreadyInstalled.Count));
          foreach (UpgradeUnit _iter4 in UnitsBestUpgradeAlreadyInstalled)
          {
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ApplyWildCardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset field equals another unset one. When both are set, TCollections.Equals compares
      // the contents.
      return ((__isset.unitsBestUpgradeAlreadyInstalled == other.__isset.unitsBestUpgradeAlreadyInstalled) && ((!__isset.unitsBestUpgradeAlreadyInstalled) || (TCollections.Equals(UnitsBestUpgradeAlreadyInstalled, other.UnitsBestUpgradeAlreadyInstalled))));
    }

    /// <summary>
    /// With only one field, the result is just the set's hash from TCollections.GetHashCode, or 0
    /// when the field is unset, since 0 × 397 XOR h is h.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.unitsBestUpgradeAlreadyInstalled ? 0 : TCollections.GetHashCode(UnitsBestUpgradeAlreadyInstalled));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ApplyWildCardResponse(");
      bool __first = true;
      if (UnitsBestUpgradeAlreadyInstalled != null && __isset.unitsBestUpgradeAlreadyInstalled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnitsBestUpgradeAlreadyInstalled: ");
        __sb.Append(UnitsBestUpgradeAlreadyInstalled);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
