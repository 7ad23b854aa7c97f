/*
 * Carries team-wide settings: a bonus list, chat and cooldown integers, a two-level map from
 * league and level to per-level config, and a list of decal ids. Each property setter flags the
 * field in __isset. Read fills fields through those setters as they arrive on a Thrift protocol,
 * building nested lists and maps element by element and handing each struct element to its own
 * Read. Write emits only flagged fields, and for collections only non-null ones, in field-id order
 * and ending with a stop marker. Equals, GetHashCode and ToString all follow the same presence
 * rules.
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
  public partial class TeamConfig : TBase
  {
    private List<TeamBonus> _bonuses;
    private int _chatMessageLimit;
    private int _chatRefreshIntervalInSeconds;
    private int _chatRefreshIntervalInSecondsWhileOnMap;
    private int _teamJoinCooldownInSeconds;
    private int _teamEventOneDayTimeInMinutes;
    /// <summary>
    /// Outer key is a league and inner key a level; each inner dictionary is owned by its outer
    /// entry, and both levels are rebuilt from scratch by Read.
    /// </summary>
    private Dictionary<TeamLeague, Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>> _entries;
    private List<int> _exclusiveTeamLogoDecalIds;

    public TeamConfig() {
    }

    public List<TeamBonus> Bonuses {
      get { return _bonuses; }
      set { __isset.bonuses = true; this._bonuses = value; }
    }

    public int ChatMessageLimit {
      get { return _chatMessageLimit; }
      set { __isset.chatMessageLimit = true; this._chatMessageLimit = value; }
    }

    public int ChatRefreshIntervalInSeconds {
      get { return _chatRefreshIntervalInSeconds; }
      set { __isset.chatRefreshIntervalInSeconds = true; this._chatRefreshIntervalInSeconds = value; }
    }

    public int ChatRefreshIntervalInSecondsWhileOnMap {
      get { return _chatRefreshIntervalInSecondsWhileOnMap; }
      set { __isset.chatRefreshIntervalInSecondsWhileOnMap = true; this._chatRefreshIntervalInSecondsWhileOnMap = value; }
    }

    public int TeamJoinCooldownInSeconds {
      get { return _teamJoinCooldownInSeconds; }
      set { __isset.teamJoinCooldownInSeconds = true; this._teamJoinCooldownInSeconds = value; }
    }

    public int TeamEventOneDayTimeInMinutes {
      get { return _teamEventOneDayTimeInMinutes; }
      set { __isset.teamEventOneDayTimeInMinutes = true; this._teamEventOneDayTimeInMinutes = value; }
    }

    public Dictionary<TeamLeague, Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>> Entries {
      get { return _entries; }
      set { __isset.entries = true; this._entries = value; }
    }

    public List<int> ExclusiveTeamLogoDecalIds {
      get { return _exclusiveTeamLogoDecalIds; }
      set { __isset.exclusiveTeamLogoDecalIds = true; this._exclusiveTeamLogoDecalIds = value; }
    }


    /// <summary>
    /// Each flag turns true on the first assignment of its property, including an assignment of
    /// null, and is never reset, so "set" is not the same as "non-null".
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool bonuses;
      public bool chatMessageLimit;
      public bool chatRefreshIntervalInSeconds;
      public bool chatRefreshIntervalInSecondsWhileOnMap;
      public bool teamJoinCooldownInSeconds;
      public bool teamEventOneDayTimeInMinutes;
      public bool entries;
      public bool exclusiveTeamLogoDecalIds;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker, in whatever order they arrive; a field id that repeats
      // is simply read again and replaces the earlier value.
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
              // A fresh list replaces any previous one, so Read does not append to a list the
              // caller assigned earlier.
              Bonuses = new List<TeamBonus>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, so exactly that many TeamBonus
                // structs are consumed. An empty list (count 0) still leaves Bonuses as a flagged,
                // empty, non-null list.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamBonus _elem3 = new TeamBonus();
                  // Each element parses its own nested struct from the same stream, which must be
                  // positioned right after the list header or a previous element.
                  _elem3.Read(iprot);
                  Bonuses.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A wrong wire type for a known id is skipped whole, so the stream stays aligned and
              // the property keeps its earlier value and flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ChatMessageLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ChatRefreshIntervalInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ChatRefreshIntervalInSecondsWhileOnMap = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TeamJoinCooldownInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              TeamEventOneDayTimeInMinutes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              // The outer map is built in a local-then-assign style: each inner dictionary is
              // completed before it is stored under its league key.
              Entries = new Dictionary<TeamLeague, Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>>();
              {
                TMap _map4 = iprot.ReadMapBegin();
                for(int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  // Any i32 is cast to TeamLeague without a range check, so numbers with no named
                  // member are kept as they come.
                  TeamLeague _key6 = (TeamLeague)iprot.ReadI32();
                  Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig> _val7 = new Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>();
                  {
                    TMap _map8 = iprot.ReadMapBegin();
                    for(int _i9 = 0; _i9 < _map8.Count; ++_i9)
                    {
                      TeamLeagueLevel _key10 = (TeamLeagueLevel)iprot.ReadI32();
                      TeamLeagueLevelConfig _val11 = new TeamLeagueLevelConfig();
                      _val11.Read(iprot);
                      // The indexer is used rather than Add, so a duplicate level key inside one
                      // league overwrites the earlier config instead of throwing.
                      _val7[_key10] = _val11;
                    }
                    iprot.ReadMapEnd();
                  }
                  // Likewise, a league key that repeats replaces its whole inner dictionary. For
                  // example, two entries for the same league with 2 and 3 levels leave only the
                  // 3-level map.
                  Entries[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              ExclusiveTeamLogoDecalIds = new List<int>();
              {
                TList _list12 = iprot.ReadListBegin();
                // An empty list header gives count 0, leaving an empty but flagged list.
                for(int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  int _elem14 = iprot.ReadI32();
                  ExclusiveTeamLogoDecalIds.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped by type, so a sender with extra fields can still be
            // read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed: a collection property assigned null stays flagged but is left
      // off the wire instead of failing on Count.
      if (Bonuses != null && __isset.bonuses) {
        field.Name = "bonuses";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the count before any element, which is
          // what Read's loop relies on.
          oprot.WriteListBegin(new TList(TType.Struct, Bonuses.Count));
          foreach (TeamBonus _iter15 in Bonuses)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Integer fields are written whenever flagged, including a value of 0.
      if (__isset.chatMessageLimit) {
        field.Name = "chatMessageLimit";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChatMessageLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.chatRefreshIntervalInSeconds) {
        field.Name = "chatRefreshIntervalInSeconds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChatRefreshIntervalInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.chatRefreshIntervalInSecondsWhileOnMap) {
        field.Name = "chatRefreshIntervalInSecondsWhileOnMap";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChatRefreshIntervalInSecondsWhileOnMap);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamJoinCooldownInSeconds) {
        field.Name = "teamJoinCooldownInSeconds";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamJoinCooldownInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamEventOneDayTimeInMinutes) {
        field.Name = "teamEventOneDayTimeInMinutes";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamEventOneDayTimeInMinutes);
        oprot.WriteFieldEnd();
      }
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares i32 keys and map values; each inner header then declares i32
          // keys and struct values with its own count.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, Entries.Count));
          // Keys are emitted in the dictionary's enumeration order, so the wire order of entries
          // is not guaranteed to match the order Read inserted them.
          foreach (TeamLeague _iter16 in Entries.Keys)
          {
            oprot.WriteI32((int)_iter16);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Entries[_iter16].Count));
              foreach (TeamLeagueLevel _iter17 in Entries[_iter16].Keys)
              {
                oprot.WriteI32((int)_iter17);
                // Each level config writes itself inline right after its i32 level key, mirroring
                // the key-then-Read order in Read.
                Entries[_iter16][_iter17].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Decal ids are written as a flat list of i32 with the count taken at write time.
      if (ExclusiveTeamLogoDecalIds != null && __isset.exclusiveTeamLogoDecalIds) {
        field.Name = "exclusiveTeamLogoDecalIds";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ExclusiveTeamLogoDecalIds.Count));
          foreach (int _iter18 in ExclusiveTeamLogoDecalIds)
          {
            oprot.WriteI32(_iter18);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's loop; without it Read would keep consuming the
      // next bytes as fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field must agree on presence first; only when both sides flag it are the values
      // compared, with collections going through TCollections.Equals instead of reference
      // comparison.
      return ((__isset.bonuses == other.__isset.bonuses) && ((!__isset.bonuses) || (TCollections.Equals(Bonuses, other.Bonuses))))
        && ((__isset.chatMessageLimit == other.__isset.chatMessageLimit) && ((!__isset.chatMessageLimit) || (System.Object.Equals(ChatMessageLimit, other.ChatMessageLimit))))
        && ((__isset.chatRefreshIntervalInSeconds == other.__isset.chatRefreshIntervalInSeconds) && ((!__isset.chatRefreshIntervalInSeconds) || (System.Object.Equals(ChatRefreshIntervalInSeconds, other.ChatRefreshIntervalInSeconds))))
        && ((__isset.chatRefreshIntervalInSecondsWhileOnMap == other.__isset.chatRefreshIntervalInSecondsWhileOnMap) && ((!__isset.chatRefreshIntervalInSecondsWhileOnMap) || (System.Object.Equals(ChatRefreshIntervalInSecondsWhileOnMap, other.ChatRefreshIntervalInSecondsWhileOnMap))))
        && ((__isset.teamJoinCooldownInSeconds == other.__isset.teamJoinCooldownInSeconds) && ((!__isset.teamJoinCooldownInSeconds) || (System.Object.Equals(TeamJoinCooldownInSeconds, other.TeamJoinCooldownInSeconds))))
        && ((__isset.teamEventOneDayTimeInMinutes == other.__isset.teamEventOneDayTimeInMinutes) && ((!__isset.teamEventOneDayTimeInMinutes) || (System.Object.Equals(TeamEventOneDayTimeInMinutes, other.TeamEventOneDayTimeInMinutes))))
        && ((__isset.entries == other.__isset.entries) && ((!__isset.entries) || (TCollections.Equals(Entries, other.Entries))))
        && ((__isset.exclusiveTeamLogoDecalIds == other.__isset.exclusiveTeamLogoDecalIds) && ((!__isset.exclusiveTeamLogoDecalIds) || (TCollections.Equals(ExclusiveTeamLogoDecalIds, other.ExclusiveTeamLogoDecalIds))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field, wrapping
        // silently on overflow inside the unchecked block. For example, with only ChatMessageLimit
        // = 5 flagged, the value is 5 after that step and becomes 1985 after the next unflagged
        // field.
        hashcode = (hashcode * 397) ^ (!__isset.bonuses ? 0 : TCollections.GetHashCode(Bonuses));
        hashcode = (hashcode * 397) ^ (!__isset.chatMessageLimit ? 0 : ChatMessageLimit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.chatRefreshIntervalInSeconds ? 0 : ChatRefreshIntervalInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.chatRefreshIntervalInSecondsWhileOnMap ? 0 : ChatRefreshIntervalInSecondsWhileOnMap.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamJoinCooldownInSeconds ? 0 : TeamJoinCooldownInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamEventOneDayTimeInMinutes ? 0 : TeamEventOneDayTimeInMinutes.GetHashCode());
        // The nested dictionary is hashed through TCollections, matching how Equals compares it.
        hashcode = (hashcode * 397) ^ (!__isset.entries ? 0 : TCollections.GetHashCode(Entries));
        hashcode = (hashcode * 397) ^ (!__isset.exclusiveTeamLogoDecalIds ? 0 : TCollections.GetHashCode(ExclusiveTeamLogoDecalIds));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamConfig(");
      bool __first = true;
      // __first makes the ", " separator appear only between printed fields. A flagged collection
      // that is null is left out of the text entirely.
      if (Bonuses != null && __isset.bonuses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonuses: ");
        __sb.Append(Bonuses);
      }
      if (__isset.chatMessageLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChatMessageLimit: ");
        __sb.Append(ChatMessageLimit);
      }
      if (__isset.chatRefreshIntervalInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChatRefreshIntervalInSeconds: ");
        __sb.Append(ChatRefreshIntervalInSeconds);
      }
      if (__isset.chatRefreshIntervalInSecondsWhileOnMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChatRefreshIntervalInSecondsWhileOnMap: ");
        __sb.Append(ChatRefreshIntervalInSecondsWhileOnMap);
      }
      if (__isset.teamJoinCooldownInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamJoinCooldownInSeconds: ");
        __sb.Append(TeamJoinCooldownInSeconds);
      }
      if (__isset.teamEventOneDayTimeInMinutes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamEventOneDayTimeInMinutes: ");
        __sb.Append(TeamEventOneDayTimeInMinutes);
      }
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        __sb.Append(Entries);
      }
      if (ExclusiveTeamLogoDecalIds != null && __isset.exclusiveTeamLogoDecalIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExclusiveTeamLogoDecalIds: ");
        __sb.Append(ExclusiveTeamLogoDecalIds);
      }
      // With nothing flagged the result is just the type name followed by empty parentheses.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
