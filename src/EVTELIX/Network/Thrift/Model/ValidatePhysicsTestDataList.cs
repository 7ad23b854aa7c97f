/*
 * Holds a list of ValidatePhysicsTestData records and moves it over a Thrift protocol as struct
 * field 1. Read rebuilds the list by calling each element's own Read, and Write sends each
 * element's own Write. The __isset flag for the list links the property setter to Write, Equals,
 * GetHashCode and ToString: a list that was never assigned is left out of all four.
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
  public partial class ValidatePhysicsTestDataList : TBase
  {
    /// <summary>
    /// Backing store for DataList; it stays null until the setter or Read assigns it.
    /// </summary>
    private List<ValidatePhysicsTestData> _dataList;

    public ValidatePhysicsTestDataList() {
    }

    public List<ValidatePhysicsTestData> DataList {
      get { return _dataList; }
      // The flag is set even when the value is null; Write and ToString still skip a null list
      // because they also test for null.
      set { __isset.dataList = true; this._dataList = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool dataList;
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
              // A new list replaces any earlier one each time field 1 arrives, so elements are not
              // merged across reads or repeated fields.
              DataList = new List<ValidatePhysicsTestData>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header; for example, a header count of 3
                // means exactly three ValidatePhysicsTestData structs are read, in stream order.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ValidatePhysicsTestData _elem3 = new ValidatePhysicsTestData();
                  _elem3.Read(iprot);
                  DataList.Add(_elem3);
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
      TStruct struc = new TStruct("ValidatePhysicsTestDataList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The field is written only when the list is both assigned and non-null; otherwise only the
      // stop marker follows the struct header.
      if (DataList != null && __isset.dataList) {
        field.Name = "dataList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares the element type as Struct and gives the current count, so
          // the reader knows how many element structs follow.
          oprot.WriteListBegin(new TList(TType.Struct, DataList.Count));
          foreach (ValidatePhysicsTestData _iter4 in DataList)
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
      var other = that as ValidatePhysicsTestDataList;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal only if both have the list set or both have it unset; list
      // contents are compared through TCollections only when it is set.
      return ((__isset.dataList == other.__isset.dataList) && ((!__isset.dataList) || (TCollections.Equals(DataList, other.DataList))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With no list set the hash stays 0; otherwise it is the TCollections hash of the list.
        hashcode = (hashcode * 397) ^ (!__isset.dataList ? 0 : TCollections.GetHashCode(DataList));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ValidatePhysicsTestDataList(");
      bool __first = true;
      if (DataList != null && __isset.dataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DataList: ");
        __sb.Append(DataList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
