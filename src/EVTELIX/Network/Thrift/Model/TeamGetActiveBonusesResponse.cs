/*
 * Wraps the list of TeamBonus entries returned for an active-bonuses query and reads or writes it
 * through a Thrift protocol. Write emits field 1 as a list of structs with its count up front,
 * then each element writes itself. Read mirrors that by asking each new TeamBonus to read its own
 * fields. Equals and GetHashCode look at the list contents only when __isset.bonuses is raised, so
 * two unset responses compare equal.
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
  public partial class TeamGetActiveBonusesResponse : TBase
  {
    private List<TeamBonus> _bonuses;

    public TeamGetActiveBonusesResponse() {
    }

    public List<TeamBonus> Bonuses {
      get { return _bonuses; }
      set { __isset.bonuses = true; this._bonuses = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool bonuses;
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
            if (field.Type == TType.List) {
              // The list is assigned and flagged before its elements are parsed, so an exception
              // partway through leaves a partly filled list in place.
              Bonuses = new List<TeamBonus>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamBonus _elem3 = new TeamBonus();
                  _elem3.Read(iprot);
                  Bonuses.Add(_elem3);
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
      TStruct struc = new TStruct("TeamGetActiveBonusesResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both the flag and a non-null value are required, so a Bonuses set to null is flagged but
      // writes nothing, and the reader sees the field as absent.
      if (Bonuses != null && __isset.bonuses) {
        field.Name = "bonuses";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Bonuses.Count));
          foreach (TeamBonus _iter4 in Bonuses)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamGetActiveBonusesResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.bonuses == other.__isset.bonuses) && ((!__isset.bonuses) || (TCollections.Equals(Bonuses, other.Bonuses))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.bonuses ? 0 : TCollections.GetHashCode(Bonuses));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamGetActiveBonusesResponse(");
      bool __first = true;
      // The field is omitted entirely when it is null or unset, which gives
      // TeamGetActiveBonusesResponse() in that case.
      if (Bonuses != null && __isset.bonuses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonuses: ");
        __sb.Append(Bonuses);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
