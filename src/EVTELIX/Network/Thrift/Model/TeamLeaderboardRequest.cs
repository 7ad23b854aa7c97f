/*
 * Carries a size, a list of nested TeamLeagueRank structs, a list of CarClassLevel values and a
 * team name to and from a Thrift protocol. Each property setter raises its flag in __isset, and
 * Read, Write, Equals, GetHashCode and ToString all consult those flags, so a field counts as
 * present only after it has been assigned. Read routes values by wire IDs 1 to 4, and Write emits
 * them in that ID order and ends with a stop marker.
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
  public partial class TeamLeaderboardRequest : TBase
  {
    private int _size;
    private List<TeamLeagueRank> _teamLeagueRanks;
    private List<CarClassLevel> _carClassLevels;
    private string _teamName;

    public TeamLeaderboardRequest() {
    }

    public int Size {
      get { return _size; }
      set { __isset.size = true; this._size = value; }
    }

    public List<TeamLeagueRank> TeamLeagueRanks {
      get { return _teamLeagueRanks; }
      set { __isset.teamLeagueRanks = true; this._teamLeagueRanks = value; }
    }

    public List<CarClassLevel> CarClassLevels {
      get { return _carClassLevels; }
      set { __isset.carClassLevels = true; this._carClassLevels = value; }
    }

    public string TeamName {
      get { return _teamName; }
      set { __isset.teamName = true; this._teamName = value; }
    }


    /// <summary>
    /// The flags are public and mutable: clearing one hides that field from Write, Equals,
    /// GetHashCode and ToString without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool size;
      public bool teamLeagueRanks;
      public bool carClassLevels;
      public bool teamName;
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
        // The field ID, not the position in the stream, decides which property a value goes to. An
        // expected ID arriving with another wire type is skipped, so that property and its flag
        // stay as they were.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Size = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // A new list is made each time field 2 appears, so a repeated field replaces the
              // earlier one rather than appending to it. An empty wire list still sets the flag,
              // with an empty list.
              TeamLeagueRanks = new List<TeamLeagueRank>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamLeagueRank _elem3 = new TeamLeagueRank();
                  _elem3.Read(iprot);
                  TeamLeagueRanks.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              CarClassLevels = new List<CarClassLevel>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // Enum elements travel as 32-bit integers. The cast accepts any int, so values
                  // that match no named CarClassLevel member are kept as they are.
                  CarClassLevel _elem6 = (CarClassLevel)iprot.ReadI32();
                  CarClassLevels.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              TeamName = iprot.ReadString();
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
      TStruct struc = new TStruct("TeamLeaderboardRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Size is a value type, so only its flag decides whether it is written; a Size explicitly
      // set to 0 is still sent.
      if (__isset.size) {
        field.Name = "size";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Size);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a raised flag and a non-null value. A list assigned null has
      // its flag set but is left out of the output.
      if (TeamLeagueRanks != null && __isset.teamLeagueRanks) {
        field.Name = "teamLeagueRanks";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TeamLeagueRanks.Count));
          foreach (TeamLeagueRank _iter7 in TeamLeagueRanks)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarClassLevels != null && __isset.carClassLevels) {
        field.Name = "carClassLevels";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarClassLevels.Count));
          foreach (CarClassLevel _iter8 in CarClassLevels)
          {
            oprot.WriteI32((int)_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamName != null && __isset.teamName) {
        field.Name = "teamName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TeamName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamLeaderboardRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match first, and values are compared only for fields this instance has set. An
      // unset field therefore equals another unset field whatever is stored, while a Size set to 0
      // differs from an unset one. Lists compare through TCollections.Equals.
      return ((__isset.size == other.__isset.size) && ((!__isset.size) || (System.Object.Equals(Size, other.Size))))
        && ((__isset.teamLeagueRanks == other.__isset.teamLeagueRanks) && ((!__isset.teamLeagueRanks) || (TCollections.Equals(TeamLeagueRanks, other.TeamLeagueRanks))))
        && ((__isset.carClassLevels == other.__isset.carClassLevels) && ((!__isset.carClassLevels) || (TCollections.Equals(CarClassLevels, other.CarClassLevels))))
        && ((__isset.teamName == other.__isset.teamName) && ((!__isset.teamName) || (System.Object.Equals(TeamName, other.TeamName))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, with 0
        // for unset fields, so field order matters. With only Size = 3 set the value goes 3, 1191,
        // 472827, 187712319.
        hashcode = (hashcode * 397) ^ (!__isset.size ? 0 : Size.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamLeagueRanks ? 0 : TCollections.GetHashCode(TeamLeagueRanks));
        hashcode = (hashcode * 397) ^ (!__isset.carClassLevels ? 0 : TCollections.GetHashCode(CarClassLevels));
        hashcode = (hashcode * 397) ^ (!__isset.teamName ? 0 : TeamName.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamLeaderboardRequest(");
      bool __first = true;
      // __first puts a comma only between printed fields, so a request with just Size = 3 prints
      // TeamLeaderboardRequest(Size: 3).
      if (__isset.size) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Size: ");
        __sb.Append(Size);
      }
      if (TeamLeagueRanks != null && __isset.teamLeagueRanks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamLeagueRanks: ");
        __sb.Append(TeamLeagueRanks);
      }
      if (CarClassLevels != null && __isset.carClassLevels) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClassLevels: ");
        __sb.Append(CarClassLevels);
      }
      if (TeamName != null && __isset.teamName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamName: ");
        __sb.Append(TeamName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
