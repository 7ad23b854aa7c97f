/*
 * Carries a version number and a two-level string table across a Thrift protocol, where each outer
 * string key maps to a table from Language to string. Each property setter also raises its flag in
 * __isset. Write, Equals, GetHashCode and ToString all consult those flags, so a field counts as
 * present only once it is assigned, either directly or by Read. Read walks the incoming fields
 * until a Stop marker and fills the outer and inner dictionaries in stream order. Write emits the
 * same nesting, announcing the element types and count before each map's entries.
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
  public partial class LocalizationConfig : TBase
  {
    /// <summary>
    /// Only meaningful when __isset.version is true; an unset version and a version of zero both
    /// hold 0 here.
    /// </summary>
    private int _version;
    private Dictionary<string, Dictionary<Language, string>> _localizations;

    public LocalizationConfig() {
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public Dictionary<string, Dictionary<Language, string>> Localizations {
      get { return _localizations; }
      set { __isset.localizations = true; this._localizations = value; }
    }


    /// <summary>
    /// Presence flags, one per field. They start false and are set only by the property setters.
    /// Nothing in this class clears them, so assigning null still marks localizations as set.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool localizations;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop field ends the struct. Fields may arrive in any order, and unknown IDs fall to
        // the default branch and are skipped, so a sender with extra fields can still be read.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A known ID with an unexpected wire type is skipped instead of failing, which leaves
            // Version and its flag untouched.
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one, so if field 2 appears twice only
                // the last copy is kept.
                Localizations = new Dictionary<string, Dictionary<Language, string>>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  Dictionary<Language, string> _val4;
                  _key3 = iprot.ReadString();
                  {
                    _val4 = new Dictionary<Language, string>();
                    TMap _map5 = iprot.ReadMapBegin();
                    for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                    {
                      Language _key7;
                      string _val8;
                      // Language keys arrive as raw int32 values and are cast unchecked, so
                      // numbers with no named member still become keys.
                      _key7 = (Language)iprot.ReadI32();
                      _val8 = iprot.ReadString();
                      // Indexer assignment means a repeated key in the stream overwrites the
                      // earlier value instead of throwing, as Add would.
                      _val4[_key7] = _val8;
                    }
                    iprot.ReadMapEnd();
                  }
                  Localizations[_key3] = _val4;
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
      TStruct struc = new TStruct("LocalizationConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      // A null Localizations is left out even when it is flagged as set, so a reader sees field 2
      // as absent.
      if (Localizations != null && __isset.localizations) {
        field.Name = "localizations";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares string keys, map values and the outer count; each inner map
          // then carries its own int32/string header and count.
          oprot.WriteMapBegin(new TMap(TType.String, TType.Map, Localizations.Count));
          foreach (string _iter9 in Localizations.Keys)
          {
            oprot.WriteString(_iter9);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.String, Localizations[_iter9].Count));
              foreach (Language _iter10 in Localizations[_iter9].Keys)
              {
                oprot.WriteI32((int)_iter10);
                oprot.WriteString(Localizations[_iter9][_iter10]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LocalizationConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal when each field has the same presence flag and, where present, an equal value. The
      // dictionaries compare by content through TCollections.Equals, not by reference.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.localizations == other.__isset.localizations) && ((!__isset.localizations) || (TCollections.Equals(Localizations, other.Localizations))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each field is folded in with multiply-by-397 and xor, and an unset field adds 0.
        // Example: only Version 5 set gives 0*397^5 = 5, then 5*397^0 = 1985.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizations ? 0 : TCollections.GetHashCode(Localizations));
      }
      return hashcode;
    }

    public override string ToString() {
      // Lists only the fields that are flagged, and for the dictionary also non-null,
      // comma-separated inside the type name's parentheses.
      var __sb = new TStringBuilder("LocalizationConfig(");
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (Localizations != null && __isset.localizations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Localizations: ");
        __sb.Append(Localizations);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
