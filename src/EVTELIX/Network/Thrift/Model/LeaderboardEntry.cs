/*
 * Describes one leaderboard row as a Thrift struct with twenty optional fields: user identity,
 * rank and score figures, team details including a nested TeamLogo, profile flags, and three
 * account ids. Every setter raises its __isset flag; Read assigns only fields that arrive with the
 * expected wire type, and Write sends set fields in ID order, leaving out strings and the logo
 * when they are null. Equals, GetHashCode and ToString look only at set fields, so an entry
 * decoded from a sparse message equals one built by hand with the same fields set.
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
  public partial class LeaderboardEntry : TBase
  {
    /// <summary>
    /// _userId and _teamId are 64-bit and travel as I64; every other number here is a 32-bit I32.
    /// </summary>
    private long _userId;
    /// <summary>
    /// String fields may be null; they are written and printed only when non-null and flagged.
    /// </summary>
    private string _name;
    private int _rank;
    private bool _rankImproved;
    private int _carId;
    private int _race;
    /// <summary>
    /// _timeInMillis is a 32-bit int, so it tops out at 2,147,483,647 milliseconds, a little under
    /// 25 days.
    /// </summary>
    private int _timeInMillis;
    private int _totalScore;
    private int _driftPoints;
    private int _seasonPoints;
    private int _countryId;
    private int _clanId;
    private long _teamId;
    private string _teamName;
    /// <summary>
    /// _teamLogo is a nested struct, read and written through its own Read and Write.
    /// </summary>
    private TeamLogo _teamLogo;
    private bool _hiddenProfile;
    private bool _vipAvatarFrameActive;
    private string _facebookId;
    private string _googleId;
    private string _gravatarId;

    public LeaderboardEntry() {
    }

    /// <summary>
    /// Setting UserId to 0 still marks it as set, so 0 goes out on the wire; only a property that
    /// was never assigned is left out.
    /// </summary>
    public long UserId {
      get { return _userId; }
      set { __isset.userId = true; this._userId = value; }
    }

    /// <summary>
    /// A null assignment raises the flag, but Write and ToString still leave the name out.
    /// </summary>
    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public int Rank {
      get { return _rank; }
      set { __isset.rank = true; this._rank = value; }
    }

    /// <summary>
    /// RankImproved false and RankImproved unset are different states: false is sent as a bool,
    /// while an unset flag means nothing is sent.
    /// </summary>
    public bool RankImproved {
      get { return _rankImproved; }
      set { __isset.rankImproved = true; this._rankImproved = value; }
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public int Race {
      get { return _race; }
      set { __isset.race = true; this._race = value; }
    }

    public int TimeInMillis {
      get { return _timeInMillis; }
      set { __isset.timeInMillis = true; this._timeInMillis = value; }
    }

    public int TotalScore {
      get { return _totalScore; }
      set { __isset.totalScore = true; this._totalScore = value; }
    }

    public int DriftPoints {
      get { return _driftPoints; }
      set { __isset.driftPoints = true; this._driftPoints = value; }
    }

    public int SeasonPoints {
      get { return _seasonPoints; }
      set { __isset.seasonPoints = true; this._seasonPoints = value; }
    }

    public int CountryId {
      get { return _countryId; }
      set { __isset.countryId = true; this._countryId = value; }
    }

    public int ClanId {
      get { return _clanId; }
      set { __isset.clanId = true; this._clanId = value; }
    }

    public long TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
    }

    public string TeamName {
      get { return _teamName; }
      set { __isset.teamName = true; this._teamName = value; }
    }

    /// <summary>
    /// Assigning a TeamLogo stores the reference, so later changes to that object show up in this
    /// entry's next Write.
    /// </summary>
    public TeamLogo TeamLogo {
      get { return _teamLogo; }
      set { __isset.teamLogo = true; this._teamLogo = value; }
    }

    public bool HiddenProfile {
      get { return _hiddenProfile; }
      set { __isset.hiddenProfile = true; this._hiddenProfile = value; }
    }

    public bool VipAvatarFrameActive {
      get { return _vipAvatarFrameActive; }
      set { __isset.vipAvatarFrameActive = true; this._vipAvatarFrameActive = value; }
    }

    /// <summary>
    /// FacebookId, GoogleId and GravatarId are stored as given; no format or length is checked
    /// anywhere here.
    /// </summary>
    public string FacebookId {
      get { return _facebookId; }
      set { __isset.facebookId = true; this._facebookId = value; }
    }

    public string GoogleId {
      get { return _googleId; }
      set { __isset.googleId = true; this._googleId = value; }
    }

    public string GravatarId {
      get { return _gravatarId; }
      set { __isset.gravatarId = true; this._gravatarId = value; }
    }


    /// <summary>
    /// Flags start false in a new instance because the struct field is zero-initialised; only the
    /// setters or direct writes to these flags change them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool rank;
      public bool rankImproved;
      public bool carId;
      public bool race;
      public bool timeInMillis;
      public bool totalScore;
      public bool driftPoints;
      public bool seasonPoints;
      public bool countryId;
      public bool clanId;
      public bool teamId;
      public bool teamName;
      public bool teamLogo;
      public bool hiddenProfile;
      public bool vipAvatarFrameActive;
      public bool facebookId;
      public bool googleId;
      public bool gravatarId;
    }

    /// <summary>
    /// Loops over the incoming fields until the stop marker, dispatching on IDs 1 to 20. Fields
    /// absent from the message keep whatever the instance already held, so decoding into a fresh
    /// instance is what gives exactly what the peer sent.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each header gives the ID and the wire type; a Stop type breaks out before ReadFieldEnd,
        // since the stop marker has no field body.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // If a field ID appears twice, the later value overwrites the earlier one through the same
        // setter.
        switch (field.ID)
        {
          case 1:
            // A UserId sent with any type other than I64, including I32, is skipped and stays
            // unset.
            if (field.Type == TType.I64) {
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // ReadString decodes the bytes as text; the field counts as set even when the string
            // is empty.
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              RankImproved = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Race = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              TimeInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TotalScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              DriftPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              SeasonPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              CountryId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              ClanId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              TeamName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              // A new TeamLogo is created each time field 15 appears, so only the last occurrence
              // is kept.
              TeamLogo = new TeamLogo();
              TeamLogo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              HiddenProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Bool) {
              VipAvatarFrameActive = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              GoogleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              GravatarId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // IDs outside 1 to 20 are skipped by wire type, so newer peers can add fields without
            // breaking this reader.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd closes each field after its value, skipped ones included, keeping begin and
        // end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes a struct header, then each set field with its name, type and ID, then the stop
    /// marker. The shared TField is refilled before every header, so name, type and ID must all be
    /// assigned for each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LeaderboardEntry");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userId) {
        field.Name = "userId";
        // The type must be I64 to match the ReadI64 branch on the reading side; sending I32 would
        // make the reader skip it.
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      // Strings need a non-null reference as well as the flag; a flagged null name is left out
      // instead of being passed to WriteString.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankImproved) {
        field.Name = "rankImproved";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RankImproved);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.race) {
        field.Name = "race";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Race);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeInMillis) {
        field.Name = "timeInMillis";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalScore) {
        field.Name = "totalScore";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.driftPoints) {
        field.Name = "driftPoints";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DriftPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.seasonPoints) {
        field.Name = "seasonPoints";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeasonPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.countryId) {
        field.Name = "countryId";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CountryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanId) {
        field.Name = "clanId";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanId);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      // TeamName follows the same non-null rule as Name.
      if (TeamName != null && __isset.teamName) {
        field.Name = "teamName";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TeamName);
        oprot.WriteFieldEnd();
      }
      // TeamLogo writes its own fields and stop marker between this header and WriteFieldEnd.
      if (TeamLogo != null && __isset.teamLogo) {
        field.Name = "teamLogo";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        TeamLogo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.hiddenProfile) {
        field.Name = "hiddenProfile";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenProfile);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipAvatarFrameActive) {
        field.Name = "vipAvatarFrameActive";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VipAvatarFrameActive);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (GoogleId != null && __isset.googleId) {
        field.Name = "googleId";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleId);
        oprot.WriteFieldEnd();
      }
      if (GravatarId != null && __isset.gravatarId) {
        field.Name = "gravatarId";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GravatarId);
        oprot.WriteFieldEnd();
      }
      // Readers stop on this marker, so it has to follow the last field written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Requires the same set of flags on both sides and an equal value for each set field. Strings
    /// compare by value through Object.Equals, and TeamLogo through Object.Equals, which calls
    /// TeamLogo's own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as LeaderboardEntry;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two entries that both have Rank 3 set, where one also has RankImproved false set, are not
      // equal because the rankImproved flags differ.
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.rank == other.__isset.rank) && ((!__isset.rank) || (System.Object.Equals(Rank, other.Rank))))
        && ((__isset.rankImproved == other.__isset.rankImproved) && ((!__isset.rankImproved) || (System.Object.Equals(RankImproved, other.RankImproved))))
        && ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.race == other.__isset.race) && ((!__isset.race) || (System.Object.Equals(Race, other.Race))))
        && ((__isset.timeInMillis == other.__isset.timeInMillis) && ((!__isset.timeInMillis) || (System.Object.Equals(TimeInMillis, other.TimeInMillis))))
        && ((__isset.totalScore == other.__isset.totalScore) && ((!__isset.totalScore) || (System.Object.Equals(TotalScore, other.TotalScore))))
        && ((__isset.driftPoints == other.__isset.driftPoints) && ((!__isset.driftPoints) || (System.Object.Equals(DriftPoints, other.DriftPoints))))
        && ((__isset.seasonPoints == other.__isset.seasonPoints) && ((!__isset.seasonPoints) || (System.Object.Equals(SeasonPoints, other.SeasonPoints))))
        && ((__isset.countryId == other.__isset.countryId) && ((!__isset.countryId) || (System.Object.Equals(CountryId, other.CountryId))))
        && ((__isset.clanId == other.__isset.clanId) && ((!__isset.clanId) || (System.Object.Equals(ClanId, other.ClanId))))
        && ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.teamName == other.__isset.teamName) && ((!__isset.teamName) || (System.Object.Equals(TeamName, other.TeamName))))
        && ((__isset.teamLogo == other.__isset.teamLogo) && ((!__isset.teamLogo) || (System.Object.Equals(TeamLogo, other.TeamLogo))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.vipAvatarFrameActive == other.__isset.vipAvatarFrameActive) && ((!__isset.vipAvatarFrameActive) || (System.Object.Equals(VipAvatarFrameActive, other.VipAvatarFrameActive))))
        && ((__isset.facebookId == other.__isset.facebookId) && ((!__isset.facebookId) || (System.Object.Equals(FacebookId, other.FacebookId))))
        && ((__isset.googleId == other.__isset.googleId) && ((!__isset.googleId) || (System.Object.Equals(GoogleId, other.GoogleId))))
        && ((__isset.gravatarId == other.__isset.gravatarId) && ((!__isset.gravatarId) || (System.Object.Equals(GravatarId, other.GravatarId))));
    }

    /// <summary>
    /// Combines the fields in ID order by multiplying by 397 and XORing in the next hash, using 0
    /// for unset fields. With only UserId = 5 and Rank = 2 set: 5, then 5*397 ^ 0 = 1985, then
    /// 1985*397 ^ 2 = 788045 ^ 2 = 788047, and the remaining seventeen zero terms keep multiplying.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the products wrap past int.MaxValue, which happens after only a few fields.
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
        // String hashes come from string.GetHashCode, which on .NET Core can differ between
        // process runs, so these hash codes should not be stored.
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rank ? 0 : Rank.GetHashCode());
        // A bool contributes 1 for true and 0 for false, so RankImproved false adds nothing beyond
        // the multiplication step.
        hashcode = (hashcode * 397) ^ (!__isset.rankImproved ? 0 : RankImproved.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.race ? 0 : Race.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeInMillis ? 0 : TimeInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalScore ? 0 : TotalScore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftPoints ? 0 : DriftPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonPoints ? 0 : SeasonPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.countryId ? 0 : CountryId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanId ? 0 : ClanId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamName ? 0 : TeamName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamLogo ? 0 : TeamLogo.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hiddenProfile ? 0 : HiddenProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipAvatarFrameActive ? 0 : VipAvatarFrameActive.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.facebookId ? 0 : FacebookId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.googleId ? 0 : GoogleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gravatarId ? 0 : GravatarId.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the set fields in ID order as name and value pairs separated by commas; with only
    /// Rank 4 and CarId 12 set, the result is LeaderboardEntry(Rank: 4, CarId: 12).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("LeaderboardEntry(");
      // __first turns false at the first printed field, so separators appear only between fields.
      bool __first = true;
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.rankImproved) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankImproved: ");
        __sb.Append(RankImproved);
      }
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (__isset.race) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Race: ");
        __sb.Append(Race);
      }
      if (__isset.timeInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeInMillis: ");
        __sb.Append(TimeInMillis);
      }
      if (__isset.totalScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalScore: ");
        __sb.Append(TotalScore);
      }
      if (__isset.driftPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftPoints: ");
        __sb.Append(DriftPoints);
      }
      if (__isset.seasonPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonPoints: ");
        __sb.Append(SeasonPoints);
      }
      if (__isset.countryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryId: ");
        __sb.Append(CountryId);
      }
      if (__isset.clanId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanId: ");
        __sb.Append(ClanId);
      }
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
      }
      if (TeamName != null && __isset.teamName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamName: ");
        __sb.Append(TeamName);
      }
      if (TeamLogo != null && __isset.teamLogo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamLogo: ");
        // TeamLogo prints through its own ToString.
        __sb.Append(TeamLogo== null ? "<null>" : TeamLogo.ToString());
      }
      if (__isset.hiddenProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenProfile: ");
        __sb.Append(HiddenProfile);
      }
      if (__isset.vipAvatarFrameActive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipAvatarFrameActive: ");
        __sb.Append(VipAvatarFrameActive);
      }
      // The three account ids print only when they are set and non-null, the same rule as the
      // other strings.
      if (FacebookId != null && __isset.facebookId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookId: ");
        __sb.Append(FacebookId);
      }
      if (GoogleId != null && __isset.googleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleId: ");
        __sb.Append(GoogleId);
      }
      if (GravatarId != null && __isset.gravatarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GravatarId: ");
        __sb.Append(GravatarId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
