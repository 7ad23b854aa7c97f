/*
 * Pairs two maps from SpecialAppearance to HolidayQuestNodes, Quest and Progress, and carries them
 * over a TProtocol as map fields 1 and 2. Read decodes each key as a 32-bit integer cast to the
 * enum, then hands the following bytes to HolidayQuestNodes.Read, so key and value must alternate
 * in exactly that sequence. Write mirrors this by emitting each key and then calling that value's
 * Write. Property setters raise the matching __isset flag, which gates writing, equality, hashing
 * and printing.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class HolidayQuests : TBase
  {
    /// <summary>
    /// Both maps key on the enum; Read replaces each map wholesale rather than merging into an
    /// existing dictionary.
    /// </summary>
    private Dictionary<SpecialAppearance, HolidayQuestNodes> _quest;
    private Dictionary<SpecialAppearance, HolidayQuestNodes> _progress;

    public HolidayQuests() {
    }

    public Dictionary<SpecialAppearance, HolidayQuestNodes> Quest {
      get { return _quest; }
      set { __isset.quest = true; this._quest = value; }
    }

    public Dictionary<SpecialAppearance, HolidayQuestNodes> Progress {
      get { return _progress; }
      set { __isset.progress = true; this._progress = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool quest;
      public bool progress;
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
            if (field.Type == TType.Map) {
              {
                Quest = new Dictionary<SpecialAppearance, HolidayQuestNodes>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  SpecialAppearance _key3;
                  HolidayQuestNodes _val4;
                  // The cast does not check the value, so an integer with no named
                  // SpecialAppearance member is kept as a key as it is.
                  _key3 = (SpecialAppearance)iprot.ReadI32();
                  _val4 = new HolidayQuestNodes();
                  _val4.Read(iprot);
                  // Indexer assignment lets a later entry with the same key overwrite an earlier
                  // one; for keys 3, 5, 3 the map ends with two entries, and key 3 holds the nodes
                  // read second.
                  Quest[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                Progress = new Dictionary<SpecialAppearance, HolidayQuestNodes>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  SpecialAppearance _key7;
                  HolidayQuestNodes _val8;
                  _key7 = (SpecialAppearance)iprot.ReadI32();
                  _val8 = new HolidayQuestNodes();
                  _val8.Read(iprot);
                  Progress[_key7] = _val8;
                }
                iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("HolidayQuests");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Quest != null && __isset.quest) {
        field.Name = "quest";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys and struct values with Quest.Count entries, so exactly
          // that many key/value pairs must follow before WriteMapEnd.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Quest.Count));
          foreach (SpecialAppearance _iter9 in Quest.Keys)
          {
            oprot.WriteI32((int)_iter9);
            // Each value writes its own complete struct, including its field stop, inside the map
            // body.
            Quest[_iter9].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Progress is written independently of Quest; either, both or neither may appear.
      if (Progress != null && __isset.progress) {
        field.Name = "progress";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Progress.Count));
          foreach (SpecialAppearance _iter10 in Progress.Keys)
          {
            oprot.WriteI32((int)_iter10);
            Progress[_iter10].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as HolidayQuests;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each map counts only when both instances agree it is set; unset maps are ignored, so two
      // instances with no flags raised are equal whatever their dictionaries hold.
      return ((__isset.quest == other.__isset.quest) && ((!__isset.quest) || (TCollections.Equals(Quest, other.Quest))))
        && ((__isset.progress == other.__isset.progress) && ((!__isset.progress) || (TCollections.Equals(Progress, other.Progress))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Starts from 0 and folds in each field by multiplying by 397 and XORing; an unset field
        // contributes 0, so with only Progress set the result is just that map's hash.
        hashcode = (hashcode * 397) ^ (!__isset.quest ? 0 : TCollections.GetHashCode(Quest));
        hashcode = (hashcode * 397) ^ (!__isset.progress ? 0 : TCollections.GetHashCode(Progress));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("HolidayQuests(");
      bool __first = true;
      if (Quest != null && __isset.quest) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quest: ");
        __sb.Append(Quest);
      }
      if (Progress != null && __isset.progress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progress: ");
        __sb.Append(Progress);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
