/*
 * One row of a league table, holding a member count, a Prize and a score, serialized as Thrift
 * fields 1, 2 and 3. RealtimeLeague reads and writes these rows through its Places list by calling
 * Read and Write here for each element. Prize is a nested struct handled by its own Read and
 * Write. The __isset flags set by each property decide which fields are written, compared, hashed
 * and printed.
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
  public partial class RealtimeLeaguePlace : TBase
  {
    private int _members;
    /// <summary>
    /// This is field 2. The setter stores the reference as given, and Read creates a new Prize
    /// whenever the field arrives with struct type.
    /// </summary>
    private Prize _prize;
    private int _score;

    public RealtimeLeaguePlace() {
    }

    public int Members {
      get { return _members; }
      set { __isset.members = true; this._members = value; }
    }

    public Prize Prize {
      get { return _prize; }
      set { __isset.prize = true; this._prize = value; }
    }

    public int Score {
      get { return _score; }
      set { __isset.score = true; this._score = value; }
    }


    /// <summary>
    /// An assigned score of 0 is distinct from one never set: the first is written and compared,
    /// the second is left out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool members;
      public bool prize;
      public bool score;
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
        // IDs other than 1 to 3, and known IDs with an unexpected wire type, are skipped so the
        // stream stays aligned for the next field.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Members = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Prize = new Prize();
              Prize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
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
      TStruct struc = new TStruct("RealtimeLeaguePlace");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.members) {
        field.Name = "members";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Members);
        oprot.WriteFieldEnd();
      }
      // A Prize assigned as null keeps its flag but is omitted, since writing a struct needs a
      // non-null object.
      if (Prize != null && __isset.prize) {
        field.Name = "prize";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Prize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeLeaguePlace;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Once both sides agree the field is set, Prize equality is decided by Prize.Equals through
      // Object.Equals.
      return ((__isset.members == other.__isset.members) && ((!__isset.members) || (System.Object.Equals(Members, other.Members))))
        && ((__isset.prize == other.__isset.prize) && ((!__isset.prize) || (System.Object.Equals(Prize, other.Prize))))
        && ((__isset.score == other.__isset.score) && ((!__isset.score) || (System.Object.Equals(Score, other.Score))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // For example, Members 2, Score 3 and Prize unset give 2, then 2*397 = 794, then 794*397 =
        // 315218, and finally 315218 ^ 3 = 315217.
        hashcode = (hashcode * 397) ^ (!__isset.members ? 0 : Members.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.prize ? 0 : Prize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.score ? 0 : Score.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Fields print in ID order. Members 2 and Score 3 with no prize give
      // RealtimeLeaguePlace(Members: 2, Score: 3).
      var __sb = new TStringBuilder("RealtimeLeaguePlace(");
      bool __first = true;
      if (__isset.members) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Members: ");
        __sb.Append(Members);
      }
      if (Prize != null && __isset.prize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prize: ");
        __sb.Append(Prize== null ? "<null>" : Prize.ToString());
      }
      if (__isset.score) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Score: ");
        __sb.Append(Score);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
