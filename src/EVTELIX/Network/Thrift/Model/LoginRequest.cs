/*
 * Holds the fields of a login message and moves them to and from a Thrift protocol stream. Each
 * property setter stores a value and raises a matching flag in the public Isset struct, and those
 * flags decide what Write sends, what Equals compares, what GetHashCode mixes in and what ToString
 * prints. Read walks the incoming fields by numeric ID and fills the matching properties through
 * their setters, so every field it decodes is flagged as set. Nested DeviceInfo and
 * GameCenterIdentityVerification values delegate their own Read, Write, Equals, GetHashCode and
 * ToString to their types.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  /// <summary>
  /// Request struct with optional fields; a field counts as present only while its flag in __isset
  /// is true, not merely when its value differs from the type default.
  /// </summary>
  [System.SerializableAttribute]
  public class LoginRequest : TBase
  {
    /// <summary>
    /// Backing fields start at C# defaults (zero, false, null). Because a zero Platform or a false
    /// DoNotCreateNewProfile looks the same as "never assigned", the Isset flags carry presence
    /// separately.
    /// </summary>
    private Platform _platform;
    private long _userId;
    private string _usernameOrEmail;
    private byte[] _password;
    private string _facebookAccessToken;
    private DeviceInfo _deviceInfo;
    private string _version;
    private string _languageObsolete;
    private string _googleAccessTokenObsolete;
    private string _buildHash;
    private GameCenterIdentityVerification _gameCenterIdentityVerification;
    private bool _doNotCreateNewProfile;
    private Language _language;
    private string _googleIdToken;
    private int _privacyPolicyTimestamp;

    /// <summary>
    /// One flag per field, all false on a new instance. Value-type fields such as UserId or
    /// PrivacyPolicyTimestamp have no null, so without these flags an explicit 0 could not be told
    /// apart from an unset field.
    /// </summary>
    [System.SerializableAttribute]
    public struct Isset {
      public bool platform;
      public bool userId;
      public bool usernameOrEmail;
      public bool password;
      public bool facebookAccessToken;
      public bool deviceInfo;
      public bool version;
      public bool languageObsolete;
      public bool googleAccessTokenObsolete;
      public bool buildHash;
      public bool gameCenterIdentityVerification;
      public bool doNotCreateNewProfile;
      public bool language;
      public bool googleIdToken;
      public bool privacyPolicyTimestamp;
    }

    /// <summary>
    /// Leaves every flag false, so writing a fresh instance produces only the struct header, the
    /// stop marker and the struct end.
    /// </summary>
    public LoginRequest() {
    }

    public Platform Platform
    {
      get
      {
        return _platform;
      }
      set
      {
        // The flag is raised on every assignment, including assigning the default value, so
        // Platform = 0 is still written out as field 2.
        __isset.platform = true;
        this._platform = value;
      }
    }

    public long UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public string UsernameOrEmail
    {
      get
      {
        return _usernameOrEmail;
      }
      set
      {
        // The flag becomes true even when null is assigned; Write and ToString also test for null,
        // so a null string is flagged but never sent.
        __isset.usernameOrEmail = true;
        this._usernameOrEmail = value;
      }
    }

    public byte[] Password
    {
      get
      {
        return _password;
      }
      set
      {
        // Only the array reference is stored, so later changes the caller makes to the same array
        // show up in what Write sends.
        __isset.password = true;
        this._password = value;
      }
    }

    public string FacebookAccessToken
    {
      get
      {
        return _facebookAccessToken;
      }
      set
      {
        __isset.facebookAccessToken = true;
        this._facebookAccessToken = value;
      }
    }

    public DeviceInfo DeviceInfo
    {
      get
      {
        return _deviceInfo;
      }
      set
      {
        __isset.deviceInfo = true;
        this._deviceInfo = value;
      }
    }

    public string Version
    {
      get
      {
        return _version;
      }
      set
      {
        __isset.version = true;
        this._version = value;
      }
    }

    public string LanguageObsolete
    {
      get
      {
        return _languageObsolete;
      }
      set
      {
        __isset.languageObsolete = true;
        this._languageObsolete = value;
      }
    }

    public string GoogleAccessTokenObsolete
    {
      get
      {
        return _googleAccessTokenObsolete;
      }
      set
      {
        __isset.googleAccessTokenObsolete = true;
        this._googleAccessTokenObsolete = value;
      }
    }

    public string BuildHash
    {
      get
      {
        return _buildHash;
      }
      set
      {
        __isset.buildHash = true;
        this._buildHash = value;
      }
    }

    public GameCenterIdentityVerification GameCenterIdentityVerification
    {
      get
      {
        return _gameCenterIdentityVerification;
      }
      set
      {
        __isset.gameCenterIdentityVerification = true;
        this._gameCenterIdentityVerification = value;
      }
    }

    public bool DoNotCreateNewProfile
    {
      get
      {
        return _doNotCreateNewProfile;
      }
      set
      {
        // Assigning false still marks the field present, and Write then sends an explicit false
        // rather than omitting field 15.
        __isset.doNotCreateNewProfile = true;
        this._doNotCreateNewProfile = value;
      }
    }

    public Language Language
    {
      get
      {
        return _language;
      }
      set
      {
        __isset.language = true;
        this._language = value;
      }
    }

    public string GoogleIdToken
    {
      get
      {
        return _googleIdToken;
      }
      set
      {
        __isset.googleIdToken = true;
        this._googleIdToken = value;
      }
    }

    public int PrivacyPolicyTimestamp
    {
      get
      {
        return _privacyPolicyTimestamp;
      }
      set
      {
        __isset.privacyPolicyTimestamp = true;
        this._privacyPolicyTimestamp = value;
      }
    }

    /// <summary>
    /// Public mutable struct field, so callers can clear a single flag in place, for example
    /// req.__isset.userId = false, which drops UserId from Write, Equals, GetHashCode and ToString
    /// without touching the stored value.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Reads field headers until the stop marker and dispatches on the numeric ID. A known ID is
    /// accepted only with its expected wire type; otherwise its payload is skipped. Fields absent
    /// from the input keep their earlier values and flags, because nothing is reset first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The writer ends every struct with a stop marker; that marker is the loop's only exit, so
        // a stream missing it keeps reading field headers.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast to the enum without a range check, so an ID-2 value with no named
              // Platform member is kept as its raw number. For example, an I32 value of 99 becomes
              // (Platform)99 and is later written back as 99.
              Platform = (Platform)iprot.ReadI32();
            } else { 
              // A type mismatch is consumed rather than thrown on, so the stream stays aligned for
              // the next field header and the property keeps its prior value and flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              UsernameOrEmail = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              // Binary data travels under the String wire type, so this branch checks for
              // TType.String and reads raw bytes with ReadBinary instead of decoding text.
              Password = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              FacebookAccessToken = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // A new instance is created before reading so the nested fields are never merged
              // into a DeviceInfo left over from an earlier Read; the setter also raises the
              // deviceInfo flag.
              DeviceInfo = new DeviceInfo();
              DeviceInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              Version = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              LanguageObsolete = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              GoogleAccessTokenObsolete = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              BuildHash = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // Same pattern as field 7: fresh nested instance, then its own Read consumes the
              // nested struct up to its stop marker.
              GameCenterIdentityVerification = new GameCenterIdentityVerification();
              GameCenterIdentityVerification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Bool) {
              DoNotCreateNewProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Language = (Language)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              GoogleIdToken = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              PrivacyPolicyTimestamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so input carrying fields this class does not define
          // still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, whether it was decoded or skipped, to keep the protocol's
        // begin/end calls balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, and reference-typed ones only when non-null, in ascending ID
    /// order from 2 to 18, then a stop marker. Value-type fields depend on the flag alone.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LoginRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block sets Name, Type and ID before
      // WriteFieldBegin, so no value carries over from the previous field.
      TField field = new TField();
      if (__isset.platform) {
        field.Name = "platform";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying int, matching the I32 type that Read checks for ID
        // 2.
        oprot.WriteI32((int)Platform);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed because the setter raises the flag even for null; without the null
      // test WriteString would be handed null.
      if (UsernameOrEmail != null && __isset.usernameOrEmail) {
        field.Name = "usernameOrEmail";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UsernameOrEmail);
        oprot.WriteFieldEnd();
      }
      if (Password != null && __isset.password) {
        field.Name = "password";
        // Binary is declared as String on the wire, which is the type the ID-5 branch of Read
        // expects before calling ReadBinary.
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Password);
        oprot.WriteFieldEnd();
      }
      if (FacebookAccessToken != null && __isset.facebookAccessToken) {
        field.Name = "facebookAccessToken";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookAccessToken);
        oprot.WriteFieldEnd();
      }
      if (DeviceInfo != null && __isset.deviceInfo) {
        field.Name = "deviceInfo";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own header, fields, stop marker and end between this
        // field's begin and end.
        DeviceInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Version != null && __isset.version) {
        field.Name = "version";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Version);
        oprot.WriteFieldEnd();
      }
      if (LanguageObsolete != null && __isset.languageObsolete) {
        field.Name = "languageObsolete";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LanguageObsolete);
        oprot.WriteFieldEnd();
      }
      if (GoogleAccessTokenObsolete != null && __isset.googleAccessTokenObsolete) {
        field.Name = "googleAccessTokenObsolete";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleAccessTokenObsolete);
        oprot.WriteFieldEnd();
      }
      if (BuildHash != null && __isset.buildHash) {
        field.Name = "buildHash";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuildHash);
        oprot.WriteFieldEnd();
      }
      if (GameCenterIdentityVerification != null && __isset.gameCenterIdentityVerification) {
        field.Name = "gameCenterIdentityVerification";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        GameCenterIdentityVerification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Bool, enum and int fields have no null state, so the flag alone decides whether they are
      // sent.
      if (__isset.doNotCreateNewProfile) {
        field.Name = "doNotCreateNewProfile";
        field.Type = TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DoNotCreateNewProfile);
        oprot.WriteFieldEnd();
      }
      if (__isset.language) {
        field.Name = "language";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Language);
        oprot.WriteFieldEnd();
      }
      if (GoogleIdToken != null && __isset.googleIdToken) {
        field.Name = "googleIdToken";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleIdToken);
        oprot.WriteFieldEnd();
      }
      if (__isset.privacyPolicyTimestamp) {
        field.Name = "privacyPolicyTimestamp";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PrivacyPolicyTimestamp);
        oprot.WriteFieldEnd();
      }
      // This marker ends the field list; Read here, and in the nested types, leaves its loop only
      // on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two requests are equal when, for every field, their flags match and, when set, their values
    /// match under Object.Equals. Values of unset fields are ignored: if a.UserId = 5 and
    /// a.__isset.userId is then cleared, a equals a fresh instance on that field. Nested structs
    /// compare through their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as LoginRequest;
      if (other == null) return false;
      // Same-reference check lets identical instances return true without walking all fifteen
      // fields.
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.platform == other.__isset.platform) && ((!__isset.platform) || (System.Object.Equals(Platform, other.Platform))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.usernameOrEmail == other.__isset.usernameOrEmail) && ((!__isset.usernameOrEmail) || (System.Object.Equals(UsernameOrEmail, other.UsernameOrEmail))))
        && ((__isset.password == other.__isset.password) && ((!__isset.password) || (System.Object.Equals(Password, other.Password))))
        && ((__isset.facebookAccessToken == other.__isset.facebookAccessToken) && ((!__isset.facebookAccessToken) || (System.Object.Equals(FacebookAccessToken, other.FacebookAccessToken))))
        && ((__isset.deviceInfo == other.__isset.deviceInfo) && ((!__isset.deviceInfo) || (System.Object.Equals(DeviceInfo, other.DeviceInfo))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.languageObsolete == other.__isset.languageObsolete) && ((!__isset.languageObsolete) || (System.Object.Equals(LanguageObsolete, other.LanguageObsolete))))
        && ((__isset.googleAccessTokenObsolete == other.__isset.googleAccessTokenObsolete) && ((!__isset.googleAccessTokenObsolete) || (System.Object.Equals(GoogleAccessTokenObsolete, other.GoogleAccessTokenObsolete))))
        && ((__isset.buildHash == other.__isset.buildHash) && ((!__isset.buildHash) || (System.Object.Equals(BuildHash, other.BuildHash))))
        && ((__isset.gameCenterIdentityVerification == other.__isset.gameCenterIdentityVerification) && ((!__isset.gameCenterIdentityVerification) || (System.Object.Equals(GameCenterIdentityVerification, other.GameCenterIdentityVerification))))
        && ((__isset.doNotCreateNewProfile == other.__isset.doNotCreateNewProfile) && ((!__isset.doNotCreateNewProfile) || (System.Object.Equals(DoNotCreateNewProfile, other.DoNotCreateNewProfile))))
        && ((__isset.language == other.__isset.language) && ((!__isset.language) || (System.Object.Equals(Language, other.Language))))
        && ((__isset.googleIdToken == other.__isset.googleIdToken) && ((!__isset.googleIdToken) || (System.Object.Equals(GoogleIdToken, other.GoogleIdToken))))
        && ((__isset.privacyPolicyTimestamp == other.__isset.privacyPolicyTimestamp) && ((!__isset.privacyPolicyTimestamp) || (System.Object.Equals(PrivacyPolicyTimestamp, other.PrivacyPolicyTimestamp))));
    }

    /// <summary>
    /// Folds each field into the hash as hash*397 xor fieldHash, in ID order, with unset or null
    /// fields adding 0. Example with only UserId = 5 set: after the Platform step the hash is 0,
    /// after UserId it is 0*397 ^ 5 = 5, and each of the thirteen later steps multiplies by 397 and
    /// xors in 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // The repeated multiplication by 397 soon exceeds int range; unchecked makes it wrap instead
      // of throwing in a checked build.
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.platform ? Platform.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.userId ? UserId.GetHashCode() : 0);
        // Testing for null as well as the flag keeps a flagged null string from throwing; it adds
        // 0, the same as an unset field.
        hashcode = (hashcode * 397) ^ ((__isset.usernameOrEmail && (UsernameOrEmail != null)) ? UsernameOrEmail.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.password && (Password != null)) ? Password.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.facebookAccessToken && (FacebookAccessToken != null)) ? FacebookAccessToken.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.deviceInfo && (DeviceInfo != null)) ? DeviceInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.version && (Version != null)) ? Version.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.languageObsolete && (LanguageObsolete != null)) ? LanguageObsolete.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.googleAccessTokenObsolete && (GoogleAccessTokenObsolete != null)) ? GoogleAccessTokenObsolete.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.buildHash && (BuildHash != null)) ? BuildHash.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.gameCenterIdentityVerification && (GameCenterIdentityVerification != null)) ? GameCenterIdentityVerification.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.doNotCreateNewProfile ? DoNotCreateNewProfile.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.language ? Language.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.googleIdToken && (GoogleIdToken != null)) ? GoogleIdToken.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.privacyPolicyTimestamp ? PrivacyPolicyTimestamp.GetHashCode() : 0);
        return hashcode;
      }
    }

    /// <summary>
    /// Builds "LoginRequest(" followed by each present field as "Name: value" in ID order,
    /// separated by ", ", then ")". With only Platform and UserId set it gives
    /// "LoginRequest(Platform: &lt;enum name&gt;, UserId: &lt;number&gt;)"; with nothing set it
    /// gives "LoginRequest()".
    /// </summary>
    public override string ToString() {
      var __sb = new global::Thrift.Collections.TStringBuilder("LoginRequest(");
      bool __first = true;
      if (__isset.platform) {
        // __first suppresses the separator before whichever field happens to print first, since
        // any field may be absent.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Platform: ");
        __sb.Append(Platform);
      }
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if (UsernameOrEmail != null && __isset.usernameOrEmail) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UsernameOrEmail: ");
        __sb.Append(UsernameOrEmail);
      }
      if (Password != null && __isset.password) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Password: ");
        __sb.Append(Password);
      }
      if (FacebookAccessToken != null && __isset.facebookAccessToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookAccessToken: ");
        __sb.Append(FacebookAccessToken);
      }
      if (DeviceInfo != null && __isset.deviceInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeviceInfo: ");
        // Nested structs print through their own ToString, so their fields appear inline in the
        // same parenthesised form.
        __sb.Append(DeviceInfo== null ? "<null>" : DeviceInfo.ToString());
      }
      if (Version != null && __isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (LanguageObsolete != null && __isset.languageObsolete) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LanguageObsolete: ");
        __sb.Append(LanguageObsolete);
      }
      if (GoogleAccessTokenObsolete != null && __isset.googleAccessTokenObsolete) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleAccessTokenObsolete: ");
        __sb.Append(GoogleAccessTokenObsolete);
      }
      if (BuildHash != null && __isset.buildHash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuildHash: ");
        __sb.Append(BuildHash);
      }
      if (GameCenterIdentityVerification != null && __isset.gameCenterIdentityVerification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameCenterIdentityVerification: ");
        __sb.Append(GameCenterIdentityVerification== null ? "<null>" : GameCenterIdentityVerification.ToString());
      }
      if (__isset.doNotCreateNewProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DoNotCreateNewProfile: ");
        __sb.Append(DoNotCreateNewProfile);
      }
      if (__isset.language) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Language: ");
        __sb.Append(Language);
      }
      if (GoogleIdToken != null && __isset.googleIdToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleIdToken: ");
        __sb.Append(GoogleIdToken);
      }
      if (__isset.privacyPolicyTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrivacyPolicyTimestamp: ");
        __sb.Append(PrivacyPolicyTimestamp);
      }
      // The closing parenthesis is added even when no field printed, giving the empty form
      // "LoginRequest()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
