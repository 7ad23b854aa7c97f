/*
 * Carries a compact team record (numeric id, name, logo, rating, member restriction, member count
 * and a bonus list) and moves it across a Thrift protocol. Each property setter records in __isset
 * that its value was supplied, and Read, Write, Equals, GetHashCode and ToString all check those
 * flags, so a field counts only once it has been assigned, by caller code or by Read. Read
 * rebuilds the object from numbered wire fields, and Write emits only the flagged ones, so a round
 * trip keeps track of which fields were absent.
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
  public partial class ShortTeam : TBase
  {
    private long _id;
    private string _name;
    private TeamLogo _logo;
    private int _rating;
    private TeamMemberRestriction _memberRestriction;
    private int _membersQty;
    private List<TeamBonus> _bonuses;

    public ShortTeam() {
    }

    public long Id {
      get { return _id; }
      // Any assignment marks the field as present, even a default such as 0, so Write will then
      // send it.
      set { __isset.id = true; this._id = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public TeamLogo Logo {
      get { return _logo; }
      set { __isset.logo = true; this._logo = value; }
    }

    public int Rating {
      get { return _rating; }
      set { __isset.rating = true; this._rating = value; }
    }

    public TeamMemberRestriction MemberRestriction {
      get { return _memberRestriction; }
      set { __isset.memberRestriction = true; this._memberRestriction = value; }
    }

    public int MembersQty {
      get { return _membersQty; }
      set { __isset.membersQty = true; this._membersQty = value; }
    }

    public List<TeamBonus> Bonuses {
      get { return _bonuses; }
      // The setter keeps the list reference it is given, so later changes to that list show up in
      // what Write sends.
      set { __isset.bonuses = true; this._bonuses = value; }
    }


    /// <summary>
    /// Per-field presence flags, all false on a new instance. They are public, so clearing one
    /// directly removes that field from Write, Equals and GetHashCode while its backing value stays
    /// in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool logo;
      public bool rating;
      public bool memberRestriction;
      public bool membersQty;
      public bool bonuses;
    }

    /// <summary>
    /// Reads fields until the Stop marker and dispatches by field ID, so wire order doesn't matter.
    /// A known ID with an unexpected wire type, or an unknown ID, is skipped instead of failing,
    /// and that field stays unset. If an ID appears twice, the later value replaces the earlier
    /// one.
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
              // The value goes through the property rather than the backing field, and that is
              // what sets the presence flag.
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
            if (field.Type == TType.Struct) {
              // Each occurrence creates a fresh TeamLogo, which consumes its nested struct from
              // the same protocol.
              Logo = new TeamLogo();
              Logo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              MemberRestriction = new TeamMemberRestriction();
              MemberRestriction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              MembersQty = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              // A new list is created every time, so a repeated field 7 discards the earlier
              // bonuses instead of appending to them.
              Bonuses = new List<TeamBonus>();
              {
                TList _list1 = iprot.ReadListBegin();
                // Reads exactly the count given in the list header, each element as a TeamBonus
                // struct. A count of 0 leaves an empty list that still counts as set.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed, whether it was read or skipped, before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the flagged fields in ID order. Reference-typed fields also need a non-null value, so
    /// a flagged but null Name, Logo, MemberRestriction or Bonuses is left out. A new instance with
    /// nothing set produces only the struct begin, the stop marker and the struct end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ShortTeam");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field, and each block overwrites its name, type and ID
      // before calling WriteFieldBegin.
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Logo != null && __isset.logo) {
        field.Name = "logo";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Logo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        field.Name = "memberRestriction";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        MemberRestriction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.membersQty) {
        field.Name = "membersQty";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MembersQty);
        oprot.WriteFieldEnd();
      }
      if (Bonuses != null && __isset.bonuses) {
        field.Name = "bonuses";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Bonuses.Count));
          foreach (TeamBonus _iter4 in Bonuses)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends Read's loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal only when every presence flag matches and every flagged value
    /// matches. Unset values are ignored, so objects with different leftover backing values but the
    /// same flags compare equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ShortTeam;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each clause first requires the flags to match and compares the value only when the flag is
      // set. Bonuses go through TCollections.Equals, so separate lists with equal elements match.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.logo == other.__isset.logo) && ((!__isset.logo) || (System.Object.Equals(Logo, other.Logo))))
        && ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.memberRestriction == other.__isset.memberRestriction) && ((!__isset.memberRestriction) || (System.Object.Equals(MemberRestriction, other.MemberRestriction))))
        && ((__isset.membersQty == other.__isset.membersQty) && ((!__isset.membersQty) || (System.Object.Equals(MembersQty, other.MembersQty))))
        && ((__isset.bonuses == other.__isset.bonuses) && ((!__isset.bonuses) || (TCollections.Equals(Bonuses, other.Bonuses))));
    }

    /// <summary>
    /// Folds the fields in as hash*397 XOR fieldHash, using 0 for unset fields, so objects equal
    /// under Equals hash alike. The unchecked block lets the multiplication wrap instead of
    /// throwing. Example: with only Id = 5 set, the first step gives 5, the second 1985, then
    /// 788045, and multiplication by 397 continues through the remaining steps.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.logo ? 0 : Logo.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rating ? 0 : Rating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.memberRestriction ? 0 : MemberRestriction.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.membersQty ? 0 : MembersQty.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonuses ? 0 : TCollections.GetHashCode(Bonuses));
      }
      return hashcode;
    }

    /// <summary>
    /// Starts with "ShortTeam(" and appends "Label: value" for each flagged field in ID order,
    /// putting ", " before every field after the first. Example: with only Id 5 and Rating 10 set,
    /// the result is "ShortTeam(Id: 5, Rating: 10)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ShortTeam(");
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
      if (Logo != null && __isset.logo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Logo: ");
        __sb.Append(Logo== null ? "<null>" : Logo.ToString());
      }
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MemberRestriction: ");
        __sb.Append(MemberRestriction== null ? "<null>" : MemberRestriction.ToString());
      }
      if (__isset.membersQty) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MembersQty: ");
        __sb.Append(MembersQty);
      }
      if (Bonuses != null && __isset.bonuses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonuses: ");
        __sb.Append(Bonuses);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
