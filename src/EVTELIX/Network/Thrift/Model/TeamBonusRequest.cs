/*
 * Carries a list of 32-bit integer bonus IDs across a Thrift protocol as field 1 of a struct. The
 * BonusIds setter records presence in __isset. Read fills the list through that setter, and Write
 * emits the field only when it is both marked present and non-null. Equals, GetHashCode and
 * ToString all consult the same presence flag, so an object whose list is unset never equals one
 * whose list is set.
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
  public partial class TeamBonusRequest : TBase
  {
    private List<int> _bonusIds;

    public TeamBonusRequest() {
    }

    public List<int> BonusIds {
      get { return _bonusIds; }
      // Assigning null still marks the field present; Write and ToString then omit it, but Equals
      // still treats it as set.
      set { __isset.bonusIds = true; this._bonusIds = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool bonusIds;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields are read in any order until the Stop marker. Unknown IDs, and known IDs of an
      // unexpected type, are skipped, so extra fields from a newer sender do not break decoding.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so a repeated field 1 keeps only its last
              // occurrence, and an empty list on the wire still counts as present.
              BonusIds = new List<int>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3 = iprot.ReadI32();
                  BonusIds.Add(_elem3);
                }
                iprot.ReadListEnd();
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
      TStruct struc = new TStruct("TeamBonusRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (BonusIds != null && __isset.bonusIds) {
        field.Name = "bonusIds";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BonusIds.Count));
          foreach (int _iter4 in BonusIds)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamBonusRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both sides must agree on presence; when both are unset they are equal regardless of
      // whatever list reference is stored.
      return ((__isset.bonusIds == other.__isset.bonusIds) && ((!__isset.bonusIds) || (TCollections.Equals(BonusIds, other.BonusIds))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field the result is just the list's hash, because (0 * 397) ^ h equals h;
        // an unset list gives 0.
        hashcode = (hashcode * 397) ^ (!__isset.bonusIds ? 0 : TCollections.GetHashCode(BonusIds));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamBonusRequest(");
      bool __first = true;
      if (BonusIds != null && __isset.bonusIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusIds: ");
        __sb.Append(BonusIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
