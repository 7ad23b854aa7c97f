/*
 * Wraps a single SimpleRealtimeResult as field 1 of the reply to a race-end call and converts it
 * to and from a Thrift protocol. The Result setter raises __isset.result. Write sends the field
 * only when that flag is set and the value is non-null. Read assigns through the same setter, so a
 * reply whose field 1 is missing or mistyped leaves Result unset.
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
  public partial class SimpleRealtimeRaceEndResponse : TBase
  {
    private SimpleRealtimeResult _result;

    public SimpleRealtimeRaceEndResponse() {
    }

    public SimpleRealtimeResult Result {
      get { return _result; }
      set { __isset.result = true; this._result = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool result;
    }

    /// <summary>
    /// Only ID 1 with struct type is accepted, and its contents are parsed by
    /// SimpleRealtimeResult.Read. Anything else is skipped, so later fields and the Stop marker are
    /// still found.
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
            if (field.Type == TType.Struct) {
              Result = new SimpleRealtimeResult();
              Result.Read(iprot);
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
    /// Writes at most one field before the Stop marker. An empty reply is just the struct begin,
    /// the Stop marker and the struct end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SimpleRealtimeRaceEndResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Result != null && __isset.result) {
        field.Name = "result";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Result.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SimpleRealtimeRaceEndResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two replies without a result are equal whatever their stored value. With the flag set, the
      // results are compared through System.Object.Equals.
      return ((__isset.result == other.__isset.result) && ((!__isset.result) || (System.Object.Equals(Result, other.Result))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field the hash is simply Result's own hash, or 0 when unset, because 0 *
        // 397 is 0.
        hashcode = (hashcode * 397) ^ (!__isset.result ? 0 : Result.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SimpleRealtimeRaceEndResponse(");
      bool __first = true;
      if (Result != null && __isset.result) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Result: ");
        __sb.Append(Result== null ? "<null>" : Result.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
