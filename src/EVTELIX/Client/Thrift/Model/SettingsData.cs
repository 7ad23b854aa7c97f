/*
 * Bundles a client settings snapshot (active profile id, cars, profiles, price list with its
 * version, client version code, several nested config structs and client state) and serializes it
 * over a Thrift protocol under field ids 1 to 12. Every setter raises a flag in __isset, and Read
 * assigns through the setters, so decoded fields are marked present. Write walks the ids in
 * ascending order and emits a field only when it is flagged, and for reference types only when it
 * is also non-null. Equals, GetHashCode and ToString apply the same flag-gated rules, so two
 * objects compare equal only when they flag the same fields with equal values. Nested structs read
 * and write themselves through their own Read and Write on the same protocol.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class SettingsData : TBase
  {
    private long _activeProfileId;
    private CarsData _cars;
    private List<ProfileData> _profiles;
    private int _pricelistVersion;
    private int _clientVersionCode;
    private VipConfig _vipConfig;
    private DriftConfig _driftConfig;
    private StateData _clientState;
    private Config _config;
    /// <summary>
    /// Keyed by an int that is written as I32 on the wire; each value is a Price struct.
    /// </summary>
    private Dictionary<int, Price> _pricelist;
    private AchievementConfig _achievementConfig;
    private LocalizationConfig _localizationConfig;

    public SettingsData() {
    }

    public long ActiveProfileId {
      get { return _activeProfileId; }
      set { __isset.activeProfileId = true; this._activeProfileId = value; }
    }

    public CarsData Cars {
      get { return _cars; }
      set { __isset.cars = true; this._cars = value; }
    }

    public List<ProfileData> Profiles {
      get { return _profiles; }
      set { __isset.profiles = true; this._profiles = value; }
    }

    public int PricelistVersion {
      get { return _pricelistVersion; }
      set { __isset.pricelistVersion = true; this._pricelistVersion = value; }
    }

    public int ClientVersionCode {
      get { return _clientVersionCode; }
      set { __isset.clientVersionCode = true; this._clientVersionCode = value; }
    }

    public VipConfig VipConfig {
      get { return _vipConfig; }
      set { __isset.vipConfig = true; this._vipConfig = value; }
    }

    public DriftConfig DriftConfig {
      get { return _driftConfig; }
      set { __isset.driftConfig = true; this._driftConfig = value; }
    }

    public StateData ClientState {
      get { return _clientState; }
      set { __isset.clientState = true; this._clientState = value; }
    }

    public Config Config {
      get { return _config; }
      set { __isset.config = true; this._config = value; }
    }

    public Dictionary<int, Price> Pricelist {
      get { return _pricelist; }
      set { __isset.pricelist = true; this._pricelist = value; }
    }

    public AchievementConfig AchievementConfig {
      get { return _achievementConfig; }
      set { __isset.achievementConfig = true; this._achievementConfig = value; }
    }

    public LocalizationConfig LocalizationConfig {
      get { return _localizationConfig; }
      set { __isset.localizationConfig = true; this._localizationConfig = value; }
    }


    /// <summary>
    /// Presence flags, one per field. Being public, they can be cleared directly to hide a field
    /// from serialization, comparison and printing while its stored value stays.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool activeProfileId;
      public bool cars;
      public bool profiles;
      public bool pricelistVersion;
      public bool clientVersionCode;
      public bool vipConfig;
      public bool driftConfig;
      public bool clientState;
      public bool config;
      public bool pricelist;
      public bool achievementConfig;
      public bool localizationConfig;
    }

    /// <summary>
    /// Fields may arrive in any order and are dispatched by id. Fields absent from the stream keep
    /// whatever this instance already held, because nothing is cleared first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop marker ends the struct and is the only way out of the loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              ActiveProfileId = iprot.ReadI64();
            } else { 
              // A matching id with an unexpected wire type is skipped, so the property is left
              // untouched and its flag is not raised.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new CarsData is created for every occurrence, so a repeated field 2 keeps only
              // the last value.
              Cars = new CarsData();
              Cars.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // The list is replaced, not appended to, so a second field 3 discards the elements
              // of the first.
              Profiles = new List<ProfileData>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header; each ProfileData consumes its own
                // bytes through its Read.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ProfileData _elem3 = new ProfileData();
                  _elem3.Read(iprot);
                  Profiles.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The version is taken as a plain I32 with no range check, so negative values are
              // accepted.
              PricelistVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ClientVersionCode = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              VipConfig = new VipConfig();
              VipConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              DriftConfig = new DriftConfig();
              DriftConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ClientState = new StateData();
              ClientState.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              // Config here is the property, which shadows the type name, so the property receives
              // the new instance and is then read into.
              Config = new Config();
              Config.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              // A new dictionary replaces any earlier one, so only the last pricelist field in the
              // stream is kept.
              Pricelist = new Dictionary<int, Price>();
              {
                TMap _map4 = iprot.ReadMapBegin();
                for(int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  // Each entry is a key followed by its value; the value must be read right after
                  // its key to stay in step with the stream.
                  int _key6 = iprot.ReadI32();
                  Price _val7 = new Price();
                  _val7.Read(iprot);
                  // The indexer is used rather than Add, so a duplicate key in the stream
                  // overwrites the earlier entry instead of throwing. Two entries with key 7 leave
                  // one entry holding the second Price.
                  Pricelist[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              AchievementConfig = new AchievementConfig();
              AchievementConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              LocalizationConfig = new LocalizationConfig();
              LocalizationConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a stream with fields beyond 12 still decodes.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, to keep the protocol's
        // field framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in id order 1 to 12, and a single TField instance is reused for each header.
    /// WriteFieldStop at the end is what lets Read's loop terminate.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SettingsData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Int and long fields are written whenever they are flagged, even when the value is 0.
      if (__isset.activeProfileId) {
        field.Name = "activeProfileId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ActiveProfileId);
        oprot.WriteFieldEnd();
      }
      // Reference fields also need a non-null value; one that is flagged but null is silently
      // omitted.
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Cars.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profiles != null && __isset.profiles) {
        field.Name = "profiles";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares the element type and count before any element, so the count
          // must match the number of Write calls that follow.
          oprot.WriteListBegin(new TList(TType.Struct, Profiles.Count));
          foreach (ProfileData _iter8 in Profiles)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.pricelistVersion) {
        field.Name = "pricelistVersion";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PricelistVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.clientVersionCode) {
        field.Name = "clientVersionCode";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClientVersionCode);
        oprot.WriteFieldEnd();
      }
      if (VipConfig != null && __isset.vipConfig) {
        field.Name = "vipConfig";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        VipConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftConfig != null && __isset.driftConfig) {
        field.Name = "driftConfig";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        DriftConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ClientState != null && __isset.clientState) {
        field.Name = "clientState";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ClientState.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Config != null && __isset.config) {
        field.Name = "config";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Config.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Pricelist != null && __isset.pricelist) {
        field.Name = "pricelist";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The map header fixes the key type as I32, the value type as Struct and the entry
          // count, and these must match what the loop writes.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Pricelist.Count));
          // Entries go out in the dictionary's enumeration order; Read rebuilds them by key, so
          // the order does not change the decoded map.
          foreach (int _iter9 in Pricelist.Keys)
          {
            oprot.WriteI32(_iter9);
            Pricelist[_iter9].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AchievementConfig != null && __isset.achievementConfig) {
        field.Name = "achievementConfig";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        AchievementConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalizationConfig != null && __isset.localizationConfig) {
        field.Name = "localizationConfig";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        LocalizationConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SettingsData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For each field, both sides must agree on the flag, and values are compared only when it is
      // set. Nested structs use their own Equals, while the list and map use TCollections.Equals.
      // A single mismatch anywhere makes the whole result false.
      return ((__isset.activeProfileId == other.__isset.activeProfileId) && ((!__isset.activeProfileId) || (System.Object.Equals(ActiveProfileId, other.ActiveProfileId))))
        && ((__isset.cars == other.__isset.cars) && ((!__isset.cars) || (System.Object.Equals(Cars, other.Cars))))
        && ((__isset.profiles == other.__isset.profiles) && ((!__isset.profiles) || (TCollections.Equals(Profiles, other.Profiles))))
        && ((__isset.pricelistVersion == other.__isset.pricelistVersion) && ((!__isset.pricelistVersion) || (System.Object.Equals(PricelistVersion, other.PricelistVersion))))
        && ((__isset.clientVersionCode == other.__isset.clientVersionCode) && ((!__isset.clientVersionCode) || (System.Object.Equals(ClientVersionCode, other.ClientVersionCode))))
        && ((__isset.vipConfig == other.__isset.vipConfig) && ((!__isset.vipConfig) || (System.Object.Equals(VipConfig, other.VipConfig))))
        && ((__isset.driftConfig == other.__isset.driftConfig) && ((!__isset.driftConfig) || (System.Object.Equals(DriftConfig, other.DriftConfig))))
        && ((__isset.clientState == other.__isset.clientState) && ((!__isset.clientState) || (System.Object.Equals(ClientState, other.ClientState))))
        && ((__isset.config == other.__isset.config) && ((!__isset.config) || (System.Object.Equals(Config, other.Config))))
        && ((__isset.pricelist == other.__isset.pricelist) && ((!__isset.pricelist) || (TCollections.Equals(Pricelist, other.Pricelist))))
        && ((__isset.achievementConfig == other.__isset.achievementConfig) && ((!__isset.achievementConfig) || (System.Object.Equals(AchievementConfig, other.AchievementConfig))))
        && ((__isset.localizationConfig == other.__isset.localizationConfig) && ((!__isset.localizationConfig) || (System.Object.Equals(LocalizationConfig, other.LocalizationConfig))));
    }

    /// <summary>
    /// The hash folds the fields in id order using h = h * 397 ^ fieldHash, with an unflagged field
    /// contributing 0. For example, field hashes 1 then 0 give 0*397^1 = 1, then 1*397^0 = 397.
    /// Overflow wraps because the work is unchecked.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.activeProfileId ? 0 : ActiveProfileId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cars ? 0 : Cars.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profiles ? 0 : TCollections.GetHashCode(Profiles));
        hashcode = (hashcode * 397) ^ (!__isset.pricelistVersion ? 0 : PricelistVersion.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clientVersionCode ? 0 : ClientVersionCode.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipConfig ? 0 : VipConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftConfig ? 0 : DriftConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clientState ? 0 : ClientState.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.config ? 0 : Config.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.pricelist ? 0 : TCollections.GetHashCode(Pricelist));
        hashcode = (hashcode * 397) ^ (!__isset.achievementConfig ? 0 : AchievementConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.localizationConfig ? 0 : LocalizationConfig.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Only fields that would also be written are printed, and __first keeps a comma out of the
      // front. With only PricelistVersion set to 3, the result is "SettingsData(PricelistVersion:
      // 3)".
      var __sb = new TStringBuilder("SettingsData(");
      bool __first = true;
      if (__isset.activeProfileId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveProfileId: ");
        __sb.Append(ActiveProfileId);
      }
      if (Cars != null && __isset.cars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cars: ");
        __sb.Append(Cars== null ? "<null>" : Cars.ToString());
      }
      if (Profiles != null && __isset.profiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profiles: ");
        // The list object itself is handed to the builder, so its printed form depends on how
        // TStringBuilder renders collections.
        __sb.Append(Profiles);
      }
      if (__isset.pricelistVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PricelistVersion: ");
        __sb.Append(PricelistVersion);
      }
      if (__isset.clientVersionCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersionCode: ");
        __sb.Append(ClientVersionCode);
      }
      if (VipConfig != null && __isset.vipConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipConfig: ");
        __sb.Append(VipConfig== null ? "<null>" : VipConfig.ToString());
      }
      if (DriftConfig != null && __isset.driftConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftConfig: ");
        __sb.Append(DriftConfig== null ? "<null>" : DriftConfig.ToString());
      }
      if (ClientState != null && __isset.clientState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientState: ");
        __sb.Append(ClientState== null ? "<null>" : ClientState.ToString());
      }
      if (Config != null && __isset.config) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Config: ");
        __sb.Append(Config== null ? "<null>" : Config.ToString());
      }
      if (Pricelist != null && __isset.pricelist) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pricelist: ");
        __sb.Append(Pricelist);
      }
      if (AchievementConfig != null && __isset.achievementConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementConfig: ");
        __sb.Append(AchievementConfig== null ? "<null>" : AchievementConfig.ToString());
      }
      if (LocalizationConfig != null && __isset.localizationConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationConfig: ");
        __sb.Append(LocalizationConfig== null ? "<null>" : LocalizationConfig.ToString());
      }
      // The closing parenthesis is appended even when no field is flagged, which gives
      // "SettingsData()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
