/*
 * Carries a value that holds an optional string (field 1) and an optional 32-bit integer (field
 * 2), each tracked by its own __isset flag. Read fills whichever fields arrive, and Write emits
 * only the flagged ones, in ID order. Both fields may be set at once, because nothing here makes
 * them exclusive. Equals, GetHashCode and ToString all treat an unset field as absent, whatever
 * its stored value is.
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
  public partial class Variant : TBase
  {
    private string _value_string;
    private int _value_i32;

    public Variant() {
    }

    public string Value_string {
      get { return _value_string; }
      // Assigning any value, null included, marks the string as present; Write still omits a null
      // string.
      set { __isset.value_string = true; this._value_string = value; }
    }

    public int Value_i32 {
      get { return _value_i32; }
      // Setting 0 explicitly marks the integer as present, so it is written; an untouched field
      // holds 0 too but is not written.
      set { __isset.value_i32 = true; this._value_i32 = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool value_string;
      public bool value_i32;
    }

    /// <summary>
    /// Read does not clear earlier state: a field missing from the stream keeps its previous value
    /// and flag.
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
            // If field 1 arrives with a type other than String, its payload is skipped and
            // Value_string is left unchanged.
            if (field.Type == TType.String) {
              Value_string = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Value_i32 = iprot.ReadI32();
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
      TStruct struc = new TStruct("Variant");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Value_string != null && __isset.value_string) {
        field.Name = "value_string";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Value_string);
        oprot.WriteFieldEnd();
      }
      // Only the flag is checked here, since an int cannot be null.
      if (__isset.value_i32) {
        field.Name = "value_i32";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value_i32);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Variant;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both flags must match; a value is compared only where its flag is set, so two Variants
      // whose integers were never set count as equal even if the stored ints differ.
      return ((__isset.value_string == other.__isset.value_string) && ((!__isset.value_string) || (System.Object.Equals(Value_string, other.Value_string))))
        && ((__isset.value_i32 == other.__isset.value_i32) && ((!__isset.value_i32) || (System.Object.Equals(Value_i32, other.Value_i32))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The string's hash is mixed in first and then multiplied by 397 before the integer is
        // XORed in, so the order of fields affects the result.
        hashcode = (hashcode * 397) ^ (!__isset.value_string ? 0 : Value_string.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.value_i32 ? 0 : Value_i32.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Variant(");
      bool __first = true;
      // Each set field is appended with a ", " separator before every field except the first,
      // giving output such as "Variant(Value_string: a, Value_i32: 5)".
      if (Value_string != null && __isset.value_string) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value_string: ");
        __sb.Append(Value_string);
      }
      if (__isset.value_i32) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value_i32: ");
        __sb.Append(Value_i32);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
