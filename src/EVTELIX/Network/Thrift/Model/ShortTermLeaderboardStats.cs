/*
 * Holds one player's short-term leaderboard event result in Thrift form: event id, rank, special
 * prize, place prizes and a localized event name. Each property setter raises a matching flag in
 * __isset. Read, Write, Equals, GetHashCode and ToString all consult those flags, so a field
 * counts as present once it has been assigned, even if it was assigned null. Read consumes field
 * headers until a Stop marker and dispatches on field ID. Write emits the same IDs, so the two
 * round-trip. IsInTop, WonSomething and SortedPlacePrizes derive display facts from the rank and
 * prize fields.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace EVTELIX.Network.Thrift.Model
{
    [Serializable]
    public class ShortTermLeaderboardStats : TBase
    {
        private int _eventId;
        private int _rank;
        private Prize _specialPrize;
        private List<PlacePrize> _placePrizes;
        private Variant _eventLocalizedName;

        /// <summary>
        /// Presence flags, one per field; the setters only ever set them to true.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Sorted copy of PlacePrizes, filled on first read of SortedPlacePrizes. Once it is filled
        /// it keeps its contents, even if PlacePrizes is later replaced.
        /// </summary>
        private readonly List<PlacePrize> sortedPlacePrizes = new List<PlacePrize>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public ShortTermLeaderboardStats() {}

        /// <summary>
        /// True when the rank is numerically at or below any prize's Place threshold. For example,
        /// rank 3 against places 1, 5 and 10 fails at 1 and succeeds at 5. Returns false when
        /// placePrizes was never set.
        /// </summary>
        public bool IsInTop()
        {
            if (__isset.placePrizes) {
                foreach (var placePrize in PlacePrizes) {
                    if (Rank <= placePrize.Place) {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool WonSomething()
        {
            // Requires the special prize to have been set; the prize's own WonSomething decides
            // the rest.
            return __isset.specialPrize && SpecialPrize.WonSomething();
        }

        public List<PlacePrize> SortedPlacePrizes
        {
            get
            {
                // An empty cache is refilled on each read, so an empty prize list is re-sorted
                // every time; a null PlacePrizes leaves the cache empty.
                if (sortedPlacePrizes.Count == 0 && PlacePrizes != null) {
                    sortedPlacePrizes.AddRange(PlacePrizes);
                    // Ascending by Place, so places 10, 1, 5 become 1, 5, 10.
                    sortedPlacePrizes.Sort((pp1, pp2) => pp1.Place.CompareTo(pp2.Place));
                }
                return sortedPlacePrizes;
            }
        }

        public int EventId
        {
            get
            {
                return _eventId;
            }
            set
            {
                // The flag is raised before the value is stored, so assigning the default 0 still
                // marks the field as present.
                __isset.eventId = true;
                this._eventId = value;
            }
        }

        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                __isset.rank = true;
                this._rank = value;
            }
        }

        public Prize SpecialPrize
        {
            get
            {
                return _specialPrize;
            }
            set
            {
                __isset.specialPrize = true;
                this._specialPrize = value;
            }
        }

        public List<PlacePrize> PlacePrizes
        {
            get
            {
                return _placePrizes;
            }
            set
            {
                __isset.placePrizes = true;
                this._placePrizes = value;
            }
        }

        public Variant EventLocalizedName
        {
            get
            {
                return _eventLocalizedName;
            }
            set
            {
                __isset.eventLocalizedName = true;
                this._eventLocalizedName = value;
            }
        }

        /// <summary>
        /// Reads fields in any order until the Stop marker. An unknown ID, or a known ID with an
        /// unexpected wire type, is skipped rather than failing, so data carrying extra or changed
        /// fields still loads.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                // The Stop type marks the end of the struct's fields.
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // The wire type is checked before reading, because reading with the wrong
                        // type would desynchronize the stream.
                        if (field.Type == TType.I32) {
                            EventId = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32) {
                            Rank = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Struct) {
                            // A fresh Prize is created and assigned before reading, which also
                            // raises the specialPrize flag.
                            SpecialPrize = new Prize();
                            SpecialPrize.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.List) {
                            {
                                // Any earlier list is replaced. The element count comes from the
                                // list header read next.
                                PlacePrizes = new List<PlacePrize>();
                                TList _list137 = iprot.ReadListBegin();
                                for( int _i138 = 0; _i138 < _list137.Count; ++_i138)
                                {
                                    PlacePrize _elem139 = new PlacePrize();
                                    _elem139 = new PlacePrize();
                                    _elem139.Read(iprot);
                                    PlacePrizes.Add(_elem139);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.Struct) {
                            EventLocalizedName = new Variant();
                            EventLocalizedName.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Each field is closed before the next header is read, including skipped ones.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Integer fields are written whenever flagged. Reference fields must also be non-null, so
        /// a field flagged by assigning null is simply left out.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("ShortTermLeaderboardStats");
            oprot.WriteStructBegin(struc);
            // One TField instance is reused; its name, type and ID are overwritten for each field
            // before it is written.
            TField field = new TField();
            if (__isset.eventId) {
                field.Name = "eventId";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(EventId);
                oprot.WriteFieldEnd();
            }
            if (__isset.rank) {
                field.Name = "rank";
                field.Type = TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Rank);
                oprot.WriteFieldEnd();
            }
            if (SpecialPrize != null && __isset.specialPrize) {
                field.Name = "specialPrize";
                field.Type = TType.Struct;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                SpecialPrize.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (PlacePrizes != null && __isset.placePrizes) {
                field.Name = "placePrizes";
                field.Type = TType.List;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                {
                    // The list header gives the element type (Struct) and count before the
                    // elements, which is what Read relies on to know how many to read.
                    oprot.WriteListBegin(new TList(TType.Struct, PlacePrizes.Count));
                    foreach (PlacePrize _iter140 in PlacePrizes)
                    {
                        _iter140.Write(oprot);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (EventLocalizedName != null && __isset.eventLocalizedName) {
                field.Name = "eventLocalizedName";
                field.Type = TType.Struct;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                EventLocalizedName.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // The Stop marker terminates the field loop in Read.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Two instances are equal when every field's presence flag matches and, for present
        /// fields, the values match. Values of unset fields are ignored. PlacePrizes is compared
        /// with TCollections.Equals rather than by reference.
        /// </summary>
        public override bool Equals(object that)
        {
            ShortTermLeaderboardStats other = that as ShortTermLeaderboardStats;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId || (System.Object.Equals(EventId, other.EventId))))) && ((__isset.rank == other.__isset.rank) && ((!__isset.rank || (System.Object.Equals(Rank, other.Rank))))) && ((__isset.specialPrize == other.__isset.specialPrize) && ((!__isset.specialPrize || (System.Object.Equals(SpecialPrize, other.SpecialPrize))))) && ((__isset.placePrizes == other.__isset.placePrizes) && ((!__isset.placePrizes || (TCollections.Equals(PlacePrizes, other.PlacePrizes))))) && ((__isset.eventLocalizedName == other.__isset.eventLocalizedName) && ((!__isset.eventLocalizedName || (System.Object.Equals(EventLocalizedName, other.EventLocalizedName)))));
        }

        /// <summary>
        /// Folds each field in as hash * 397 XOR field hash, with unset fields contributing 0. This
        /// keeps it consistent with Equals ignoring unset values. The unchecked block lets the
        /// multiplication wrap instead of throwing.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ ((!__isset.eventId) ? 0 : EventId.GetHashCode());
                hashcode = (hashcode * 397) ^ ((!__isset.rank) ? 0 : Rank.GetHashCode());
                hashcode = (hashcode * 397) ^ ((!__isset.specialPrize) ? 0 : SpecialPrize.GetHashCode());
                hashcode = (hashcode * 397) ^ ((!__isset.placePrizes) ? 0 : TCollections.GetHashCode(PlacePrizes));
                hashcode = (hashcode * 397) ^ ((!__isset.eventLocalizedName) ? 0 : EventLocalizedName.GetHashCode());
            }
            return hashcode;
        }

        /// <summary>
        /// Lists the present fields in ID order, separated by commas; __first suppresses the
        /// separator before the first one. With only rank 4 set, the result is
        /// "ShortTermLeaderboardStats(Rank: 4)".
        /// </summary>
        public override string ToString() {
            TStringBuilder __sb = new TStringBuilder("ShortTermLeaderboardStats(");
            bool __first = true;
            if (__isset.eventId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("EventId: ");
                __sb.Append(EventId);
            }
            if (__isset.rank) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Rank: ");
                __sb.Append(Rank);
            }
            if (SpecialPrize != null && __isset.specialPrize) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SpecialPrize: ");
                __sb.Append(SpecialPrize == null ? "<null>" : SpecialPrize.ToString());
            }
            if (PlacePrizes != null && __isset.placePrizes) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PlacePrizes: ");
                __sb.Append(PlacePrizes);
            }
            if (EventLocalizedName != null && __isset.eventLocalizedName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("EventLocalizedName: ");
                __sb.Append(EventLocalizedName == null ? "<null>" : EventLocalizedName.ToString());
            }
            __sb.Append(")");
            return __sb.ToString();
        }

		/// <summary>
		/// Default-constructed with every flag false, so a new instance reports no fields present.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool eventId;
			public bool rank;
			public bool specialPrize;
			public bool placePrizes;
			public bool eventLocalizedName;
		}
    }
}
