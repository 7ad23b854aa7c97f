/*
 * Describes a team and moves it over a Thrift protocol. The data is an id, a name and description,
 * a logo struct, type and style enums, a member restriction struct, rating and bonus point
 * counters, and three lists of structs: bonuses, join petitions and event members. A separate join
 * petition count sits beside the petition list. Read dispatches on IDs 1 to 13 and assigns through
 * the setters so presence flags rise as values arrive. Write emits value fields when flagged, and
 * reference fields only when they are flagged and not null. Equals, GetHashCode and ToString all
 * honour the same flags.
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
  public partial class Team : TBase
  {
    /// <summary>
    /// Travels as a 64-bit integer (I64) under ID 1.
    /// </summary>
    private long _id;
    /// <summary>
    /// Strings, structs and lists stay null until assigned. Their flag and a non-null value are
    /// both needed for Write to send them.
    /// </summary>
    private string _name;
    private string _description;
    private TeamLogo _logo;
    private TeamType _type;
    private TeamStyle _style;
    private TeamMemberRestriction _memberRestriction;
    private int _rating;
    private int _bonusPoints;
    private List<TeamBonus> _bonuses;
    private List<TeamJoinPetition> _joinPetitions;
    /// <summary>
    /// Stored independently of _joinPetitions. Nothing here derives one from the other, so a count
    /// of 7 can travel with a list of 2 entries or with no list at all.
    /// </summary>
    private int _joinPetitionsCount;
    private List<TeamEventFullInfo> _eventMembers;

    public Team() {
    }

    public long Id {
      get { return _id; }
      // Any assignment, even 0, raises the flag. From then on Id is always written and always
      // compared.
      set { __isset.id = true; this._id = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public string Description {
      get { return _description; }
      set { __isset.description = true; this._description = value; }
    }

    public TeamLogo Logo {
      get { return _logo; }
      set { __isset.logo = true; this._logo = value; }
    }

    public TeamType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public TeamStyle Style {
      get { return _style; }
      set { __isset.style = true; this._style = value; }
    }

    public TeamMemberRestriction MemberRestriction {
      get { return _memberRestriction; }
      set { __isset.memberRestriction = true; this._memberRestriction = value; }
    }

    public int Rating {
      get { return _rating; }
      set { __isset.rating = true; this._rating = value; }
    }

    public int BonusPoints {
      get { return _bonusPoints; }
      set { __isset.bonusPoints = true; this._bonusPoints = value; }
    }

    public List<TeamBonus> Bonuses {
      get { return _bonuses; }
      set { __isset.bonuses = true; this._bonuses = value; }
    }

    public List<TeamJoinPetition> JoinPetitions {
      get { return _joinPetitions; }
      set { __isset.joinPetitions = true; this._joinPetitions = value; }
    }

    public int JoinPetitionsCount {
      get { return _joinPetitionsCount; }
      set { __isset.joinPetitionsCount = true; this._joinPetitionsCount = value; }
    }

    public List<TeamEventFullInfo> EventMembers {
      get { return _eventMembers; }
      set { __isset.eventMembers = true; this._eventMembers = value; }
    }


    /// <summary>
    /// One flag per property, all false on a new Team. Clearing one by hand drops that field from
    /// Write, Equals and GetHashCode.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool description;
      public bool logo;
      public bool type;
      public bool style;
      public bool memberRestriction;
      public bool rating;
      public bool bonusPoints;
      public bool bonuses;
      public bool joinPetitions;
      public bool joinPetitionsCount;
      public bool eventMembers;
    }

    /// <summary>
    /// Reads fields by ID until a Stop field. A field whose wire type does not match is skipped and
    /// leaves its property and flag untouched. Nested structs and list elements are each filled by
    /// their own Read, which consumes their bytes before this loop continues.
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
            if (field.Type == TType.I64) {
              // Only I64 is accepted. If a peer sends ID 1 as I32, it is skipped, and Id stays 0
              // with its flag false.
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A fresh TeamLogo is assigned before its Read runs, so the flag is already set if
              // that nested read fails partway.
              Logo = new TeamLogo();
              Logo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // The cast keeps any integer, so a type code with no named TeamType member is still
              // stored and flagged.
              Type = (TeamType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Style = (TeamStyle)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              MemberRestriction = new TeamMemberRestriction();
              MemberRestriction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              BonusPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one. An empty list on the wire still sets the
              // flag and yields an empty list, which Equals treats differently from an absent
              // field.
              Bonuses = new List<TeamBonus>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element is a new TeamBonus filled by its own Read, so entries never share
                  // state.
                  TeamBonus _elem3 = new TeamBonus();
                  _elem3.Read(iprot);
                  Bonuses.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              JoinPetitions = new List<TeamJoinPetition>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  TeamJoinPetition _elem6 = new TeamJoinPetition();
                  _elem6.Read(iprot);
                  JoinPetitions.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              // Stored as received, with no check against the length of JoinPetitions.
              JoinPetitionsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              EventMembers = new List<TeamEventFullInfo>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  TeamEventFullInfo _elem9 = new TeamEventFullInfo();
                  _elem9.Read(iprot);
                  EventMembers.Add(_elem9);
                }
                iprot.ReadListEnd();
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

    /// <summary>
    /// Fields go out in ascending ID order. Value fields need only their flag, while strings,
    /// structs and lists also need a non-null value, so a null assigned through a setter is
    /// silently left out.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Team");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The id is always written as I64, which matches the only wire type Read accepts for ID 1.
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      // The null check guards WriteString when Name was set to null through the setter.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (Logo != null && __isset.logo) {
        field.Name = "logo";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Logo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.style) {
        field.Name = "style";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Style);
        oprot.WriteFieldEnd();
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        field.Name = "memberRestriction";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        MemberRestriction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusPoints) {
        field.Name = "bonusPoints";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusPoints);
        oprot.WriteFieldEnd();
      }
      if (Bonuses != null && __isset.bonuses) {
        field.Name = "bonuses";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the list's count. Elements then write
          // themselves in list order, so Read rebuilds the same order.
          oprot.WriteListBegin(new TList(TType.Struct, Bonuses.Count));
          foreach (TeamBonus _iter10 in Bonuses)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (JoinPetitions != null && __isset.joinPetitions) {
        field.Name = "joinPetitions";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, JoinPetitions.Count));
          foreach (TeamJoinPetition _iter11 in JoinPetitions)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.joinPetitionsCount) {
        field.Name = "joinPetitionsCount";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(JoinPetitionsCount);
        oprot.WriteFieldEnd();
      }
      if (EventMembers != null && __isset.eventMembers) {
        field.Name = "eventMembers";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EventMembers.Count));
          foreach (TeamEventFullInfo _iter12 in EventMembers)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct and releases the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For each field, the flags must match and flagged values must be equal. The three lists
    /// compare through TCollections.Equals rather than by reference. For example, a Team with an
    /// empty Bonuses list set does not equal one whose Bonuses was never set, because their flags
    /// differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Team;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.description == other.__isset.description) && ((!__isset.description) || (System.Object.Equals(Description, other.Description))))
        && ((__isset.logo == other.__isset.logo) && ((!__isset.logo) || (System.Object.Equals(Logo, other.Logo))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.style == other.__isset.style) && ((!__isset.style) || (System.Object.Equals(Style, other.Style))))
        && ((__isset.memberRestriction == other.__isset.memberRestriction) && ((!__isset.memberRestriction) || (System.Object.Equals(MemberRestriction, other.MemberRestriction))))
        && ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.bonusPoints == other.__isset.bonusPoints) && ((!__isset.bonusPoints) || (System.Object.Equals(BonusPoints, other.BonusPoints))))
        && ((__isset.bonuses == other.__isset.bonuses) && ((!__isset.bonuses) || (TCollections.Equals(Bonuses, other.Bonuses))))
        && ((__isset.joinPetitions == other.__isset.joinPetitions) && ((!__isset.joinPetitions) || (TCollections.Equals(JoinPetitions, other.JoinPetitions))))
        && ((__isset.joinPetitionsCount == other.__isset.joinPetitionsCount) && ((!__isset.joinPetitionsCount) || (System.Object.Equals(JoinPetitionsCount, other.JoinPetitionsCount))))
        && ((__isset.eventMembers == other.__isset.eventMembers) && ((!__isset.eventMembers) || (TCollections.Equals(EventMembers, other.EventMembers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Combines fields in ID order, multiplying by 397 and XORing each flagged field's hash,
        // with 0 for unflagged ones. Unchecked arithmetic wraps on overflow. With only rating = 3
        // flagged: seven zero steps give 0, then 0*397 XOR 3 gives 3, and the five remaining steps
        // each multiply by 397.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.description ? 0 : Description.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.logo ? 0 : Logo.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.style ? 0 : Style.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.memberRestriction ? 0 : MemberRestriction.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rating ? 0 : Rating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusPoints ? 0 : BonusPoints.GetHashCode());
        // Lists hash through TCollections.GetHashCode, so equal contents give equal hashes,
        // consistent with Equals.
        hashcode = (hashcode * 397) ^ (!__isset.bonuses ? 0 : TCollections.GetHashCode(Bonuses));
        hashcode = (hashcode * 397) ^ (!__isset.joinPetitions ? 0 : TCollections.GetHashCode(JoinPetitions));
        hashcode = (hashcode * 397) ^ (!__isset.joinPetitionsCount ? 0 : JoinPetitionsCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventMembers ? 0 : TCollections.GetHashCode(EventMembers));
      }
      return hashcode;
    }

    /// <summary>
    /// A field is listed only when flagged and, for reference fields, not null. __first keeps the
    /// separator off the first entry shown. With only Id = 42 flagged, the result is "Team(Id:
    /// 42)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Team(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (Logo != null && __isset.logo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Logo: ");
        __sb.Append(Logo== null ? "<null>" : Logo.ToString());
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.style) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Style: ");
        __sb.Append(Style);
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MemberRestriction: ");
        __sb.Append(MemberRestriction== null ? "<null>" : MemberRestriction.ToString());
      }
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      if (__isset.bonusPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPoints: ");
        __sb.Append(BonusPoints);
      }
      if (Bonuses != null && __isset.bonuses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonuses: ");
        // The list object is passed straight to TStringBuilder.Append, so its text depends on that
        // builder's handling of collections.
        __sb.Append(Bonuses);
      }
      if (JoinPetitions != null && __isset.joinPetitions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("JoinPetitions: ");
        __sb.Append(JoinPetitions);
      }
      if (__isset.joinPetitionsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("JoinPetitionsCount: ");
        __sb.Append(JoinPetitionsCount);
      }
      if (EventMembers != null && __isset.eventMembers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventMembers: ");
        __sb.Append(EventMembers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
