/*
 * A Thrift struct for one achievement's state. Each property setter marks its field in __isset.
 * Read fills fields through those setters, so every field it reads is marked. Write sends only
 * marked fields, and Equals, GetHashCode and ToString likewise look only at marked fields. Field
 * ids the reader does not know, or fields with the wrong wire type, are skipped so that the rest
 * of the struct still parses.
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
  public partial class Achievement : TBase
  {
    private AchievementType _type;
    private int _value;
    private int _progress;
    private int _maxProgress;
    private bool _isNew;

    public Achievement() {
    }

    public AchievementType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public int Value {
      get { return _value; }
      set { __isset.value = true; this._value = value; }
    }

    public int Progress {
      get { return _progress; }
      set { __isset.progress = true; this._progress = value; }
    }

    public int MaxProgress {
      get { return _maxProgress; }
      set { __isset.maxProgress = true; this._maxProgress = value; }
    }

    public bool IsNew {
      get { return _isNew; }
      set { __isset.isNew = true; this._isNew = value; }
    }


    /// <summary>
    /// This is a public, mutable struct. Clearing a flag drops that field from Write, Equals,
    /// hashing and text without changing its stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool type;
      public bool value;
      public bool progress;
      public bool maxProgress;
      public bool isNew;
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
        // The ids 1 to 5 must match the ids that Write sends.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // Casting an int to an enum does not check the range, so values that AchievementType
              // does not define are kept as they are.
              Type = (AchievementType)iprot.ReadI32();
            } else { 
              // A field sent with the wrong type is skipped and keeps its unset flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Progress = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MaxProgress = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              IsNew = iprot.ReadBool();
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
      TStruct struc = new TStruct("Achievement");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field written, with its name, type and id overwritten
      // each time.
      TField field = new TField();
      // An unset field is left out of the output, so a reader keeps that field's default value and
      // its unset flag.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.value) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      if (__isset.progress) {
        field.Name = "progress";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Progress);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxProgress) {
        field.Name = "maxProgress";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxProgress);
        oprot.WriteFieldEnd();
      }
      if (__isset.isNew) {
        field.Name = "isNew";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsNew);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Achievement;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two fields match when both are unset, or when both are set with equal values. Example:
      // Progress set to 0 does not equal Progress unset, even though both read as 0.
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (System.Object.Equals(Value, other.Value))))
        && ((__isset.progress == other.__isset.progress) && ((!__isset.progress) || (System.Object.Equals(Progress, other.Progress))))
        && ((__isset.maxProgress == other.__isset.maxProgress) && ((!__isset.maxProgress) || (System.Object.Equals(MaxProgress, other.MaxProgress))))
        && ((__isset.isNew == other.__isset.isNew) && ((!__isset.isNew) || (System.Object.Equals(IsNew, other.IsNew))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0. Example: with only Value set to 5, the hash goes 0, 5, 1985,
        // 788045, 312853865. The unchecked block lets larger products wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.value ? 0 : Value.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.progress ? 0 : Progress.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maxProgress ? 0 : MaxProgress.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.isNew ? 0 : IsNew.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Achievement(");
      bool __first = true;
      if (__isset.type) {
        // A separator goes before every printed field except the first.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value);
      }
      if (__isset.progress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progress: ");
        __sb.Append(Progress);
      }
      if (__isset.maxProgress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxProgress: ");
        __sb.Append(MaxProgress);
      }
      if (__isset.isNew) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsNew: ");
        __sb.Append(IsNew);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
