/*
 * A Thrift struct for achievement settings: a version, the set of active achievement types, and
 * for each type an int-to-int map of points. It uses the same isset pattern as the other model
 * structs, where setters mark fields and only marked fields are written, compared, hashed and
 * printed. The two collections must also be non-null to be written or printed. Equals and
 * GetHashCode go by the flags alone and compare or hash the collection contents through
 * TCollections. Read builds every collection afresh rather than merging into one that already
 * exists.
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
  public partial class AchievementConfig : TBase
  {
    private int _version;
    private THashSet<AchievementType> _activeAchievements;
    /// <summary>
    /// Read and Write handle this as a Thrift map whose values are themselves maps, with the
    /// achievement type sent as an i32.
    /// </summary>
    private Dictionary<AchievementType, Dictionary<int, int>> _achievementPoints;

    public AchievementConfig() {
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public THashSet<AchievementType> ActiveAchievements {
      get { return _activeAchievements; }
      set { __isset.activeAchievements = true; this._activeAchievements = value; }
    }

    public Dictionary<AchievementType, Dictionary<int, int>> AchievementPoints {
      get { return _achievementPoints; }
      set { __isset.achievementPoints = true; this._achievementPoints = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool activeAchievements;
      public bool achievementPoints;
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
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Set) {
              // A new set replaces any earlier one, so reading the field twice keeps only the
              // second set.
              ActiveAchievements = new THashSet<AchievementType>();
              {
                TSet _set1 = iprot.ReadSetBegin();
                // The loop count comes from the set header. Duplicate elements collapse, because
                // the set is a hash set.
                for(int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  AchievementType _elem3 = (AchievementType)iprot.ReadI32();
                  ActiveAchievements.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              // A new outer map replaces any earlier one, and each inner map is built fresh.
              AchievementPoints = new Dictionary<AchievementType, Dictionary<int, int>>();
              {
                TMap _map4 = iprot.ReadMapBegin();
                for(int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  AchievementType _key6 = (AchievementType)iprot.ReadI32();
                  Dictionary<int, int> _val7 = new Dictionary<int, int>();
                  {
                    TMap _map8 = iprot.ReadMapBegin();
                    for(int _i9 = 0; _i9 < _map8.Count; ++_i9)
                    {
                      int _key10 = iprot.ReadI32();
                      int _val11 = iprot.ReadI32();
                      // If an inner key repeats, its last value wins because the indexer
                      // overwrites. Outer keys behave the same way.
                      _val7[_key10] = _val11;
                    }
                    iprot.ReadMapEnd();
                  }
                  AchievementPoints[_key6] = _val7;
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
      TStruct struc = new TStruct("AchievementConfig");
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
      // A field that is flagged but null is left out, which can happen when the property is set to
      // null.
      if (ActiveAchievements != null && __isset.activeAchievements) {
        field.Name = "activeAchievements";
        field.Type = TType.Set;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The set header declares I32 elements and the count, and each enum value is written as
          // its int.
          oprot.WriteSetBegin(new TSet(TType.I32, ActiveAchievements.Count));
          foreach (AchievementType _iter12 in ActiveAchievements)
          {
            oprot.WriteI32((int)_iter12);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AchievementPoints != null && __isset.achievementPoints) {
        field.Name = "achievementPoints";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares I32 keys, Map values and the number of types.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, AchievementPoints.Count));
          foreach (AchievementType _iter13 in AchievementPoints.Keys)
          {
            oprot.WriteI32((int)_iter13);
            {
              // Each inner map gets its own header, with I32 keys and values and its own count.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, AchievementPoints[_iter13].Count));
              foreach (int _iter14 in AchievementPoints[_iter13].Keys)
              {
                oprot.WriteI32(_iter14);
                oprot.WriteI32(AchievementPoints[_iter13][_iter14]);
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
      var other = that as AchievementConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The collections are compared by content through TCollections rather than by reference.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.activeAchievements == other.__isset.activeAchievements) && ((!__isset.activeAchievements) || (TCollections.Equals(ActiveAchievements, other.ActiveAchievements))))
        && ((__isset.achievementPoints == other.__isset.achievementPoints) && ((!__isset.achievementPoints) || (TCollections.Equals(AchievementPoints, other.AchievementPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        // The collections are hashed by content, so equal sets and maps give equal hashes, in line
        // with Equals.
        hashcode = (hashcode * 397) ^ (!__isset.activeAchievements ? 0 : TCollections.GetHashCode(ActiveAchievements));
        hashcode = (hashcode * 397) ^ (!__isset.achievementPoints ? 0 : TCollections.GetHashCode(AchievementPoints));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("AchievementConfig(");
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      // A null collection is left out of the text even when its flag is set, the same rule Write
      // uses.
      if (ActiveAchievements != null && __isset.activeAchievements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveAchievements: ");
        __sb.Append(ActiveAchievements);
      }
      if (AchievementPoints != null && __isset.achievementPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementPoints: ");
        __sb.Append(AchievementPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
