/*
 * Carries a ticker entry made of a TickerType, an integer creation time and a list of string
 * parameters, with Thrift read and write support. Setters flag each field in __isset; Read assigns
 * through them, and Write emits only flagged fields, the list only when it is also non-null.
 * Equality and hashing likewise consider only flagged fields. The parameter list goes over the
 * wire as a Thrift list of strings: a header holding the element type and count, then each element
 * in order.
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
  public partial class Ticker : TBase
  {
    private TickerType _type;
    private int _timeCreated;
    private List<string> _parameters;

    public Ticker() {
    }

    public TickerType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public int TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }

    /// <summary>
    /// Assigning replaces the list reference; adding items to the current list leaves the flag
    /// alone, so a list counts only once it has been assigned.
    /// </summary>
    public List<string> Parameters {
      get { return _parameters; }
      set { __isset.parameters = true; this._parameters = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool type;
      public bool timeCreated;
      public bool parameters;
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
              // The wire int is cast straight to TickerType, so a number with no named member is
              // kept as that raw value.
              Type = (TickerType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TimeCreated = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // A new list replaces any earlier one, and its size comes from the list header; a
              // count of 0 gives an empty list that is still flagged as present.
              Parameters = new List<string>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3 = iprot.ReadString();
                  Parameters.Add(_elem3);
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
      TStruct struc = new TStruct("Ticker");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeCreated);
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        field.Name = "parameters";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The count written in the header comes from Parameters.Count; the foreach below throws
          // if the list is changed while it is being written.
          oprot.WriteListBegin(new TList(TType.String, Parameters.Count));
          foreach (string _iter4 in Parameters)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Ticker;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))))
        && ((__isset.parameters == other.__isset.parameters) && ((!__isset.parameters) || (TCollections.Equals(Parameters, other.Parameters))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only TimeCreated = 10 set: 0 after Type, (0 * 397) ^ 10 = 10 after
        // TimeCreated, then 10 * 397 ^ 0 = 3970 after the unset list.
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
        // Hashes the list contents, in step with the element comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.parameters ? 0 : TCollections.GetHashCode(Parameters));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Ticker(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      if (Parameters != null && __isset.parameters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Parameters: ");
        __sb.Append(Parameters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
