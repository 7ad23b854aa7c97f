/*
 * Describes a time span by two 32-bit integer endpoints, starts and ends, and carries it over
 * Thrift as fields 1 and 2. Setters flag each endpoint in __isset; Read assigns an endpoint only
 * when it is present with the I32 wire type, and Write, Equals, GetHashCode and ToString look only
 * at flagged endpoints. Nothing here checks that Starts comes before Ends, so any pair, or a
 * single endpoint alone, is accepted.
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
  public partial class UnixTimeInterval : TBase
  {
    private int _starts;
    private int _ends;

    public UnixTimeInterval() {
    }

    /// <summary>
    /// A signed 32-bit int, so the largest value it can hold is 2147483647.
    /// </summary>
    public int Starts {
      get { return _starts; }
      set { __isset.starts = true; this._starts = value; }
    }

    public int Ends {
      get { return _ends; }
      set { __isset.ends = true; this._ends = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool starts;
      public bool ends;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Either endpoint may be missing from the stream; the other still reads normally and the
        // missing one keeps its flag unchanged.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Starts = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Ends = iprot.ReadI32();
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
      TStruct struc = new TStruct("UnixTimeInterval");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unset endpoint is left out rather than sent as 0, so the reader can tell the two cases
      // apart.
      if (__isset.starts) {
        field.Name = "starts";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Starts);
        oprot.WriteFieldEnd();
      }
      if (__isset.ends) {
        field.Name = "ends";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Ends);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UnixTimeInterval;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two intervals with only Starts set are equal when their Starts match, however their stored
      // Ends differ.
      return ((__isset.starts == other.__isset.starts) && ((!__isset.starts) || (System.Object.Equals(Starts, other.Starts))))
        && ((__isset.ends == other.__isset.ends) && ((!__isset.ends) || (System.Object.Equals(Ends, other.Ends))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With Starts = 1 and Ends = 2: 1 after this line, then 1 * 397 ^ 2 = 397 ^ 2 = 399.
        hashcode = (hashcode * 397) ^ (!__isset.starts ? 0 : Starts.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ends ? 0 : Ends.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("UnixTimeInterval(");
      bool __first = true;
      // Prints as, for example, "UnixTimeInterval(Starts: 1, Ends: 2)".
      if (__isset.starts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Starts: ");
        __sb.Append(Starts);
      }
      if (__isset.ends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ends: ");
        __sb.Append(Ends);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
