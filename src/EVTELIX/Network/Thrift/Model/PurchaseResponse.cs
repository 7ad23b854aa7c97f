/*
 * Holds a server reply to a purchase request as a Thrift struct and moves it to and from a
 * TProtocol stream. Each of the fourteen fields has a private backing field, a property whose
 * setter also raises the matching flag in the public __isset struct, and a numeric wire ID used by
 * Read and Write. Read fills fields through those setters, so every field it decodes is marked
 * present. Write, Equals, GetHashCode and ToString then consult those flags, so a field counts
 * only once it has been assigned, either by Read or by caller code.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Collections;

namespace EVTELIX.Network.Thrift.Model
{
	/// <summary>
	/// Contains information about the transaction as well as the confirmation of purchased orders, and
	/// sometimes, the new profile of the player (to update versions, or other things)
	/// </summary>
	[Serializable]
	public class PurchaseResponse : TBase
	{
		/// <summary>
		/// Wire ID 1, sent as a 32-bit integer and cast to and from ResponseError. As a value type
		/// it has no null state, so only __isset.error tells whether the field was received or
		/// assigned.
		/// </summary>
		private ResponseError _error;
		/// <summary>
		/// Wire IDs follow declaration order: _profile is 2, the next three lists are 3 to 5,
		/// _transactions is 7, and the remaining fields take 8 through 15 in order. Every list
		/// holds strings except _transactions, which holds nested structs.
		/// </summary>
		private Profile _profile;
		private List<string> _processedGooglePurchaseOrderIds;
		private List<string> _processedStoreKitTransactionIdentifiers;
		private List<string> _processedAmazonReceiptTokens;
		private List<PurchaseTransaction> _transactions;
		private List<string> _processedWindowsStoreReceipts;
		private List<string> _processedSamsungPurchaseOrderIds;
		private List<string> _processedDevelopmentPurchaseIds;
		private List<string> _processedGooglePurchaseTokens;
		private List<string> _processedSamsungPurchaseTokens;
		private PlayerCars _playerCars;
		private List<string> _processedBazaarPurchaseTokens;
		private List<string> _processedBazaarPurchaseOrderIds;

		/// <summary>
		/// Holds one flag per field. Only the property setters raise a flag, and nothing in this
		/// class clears one. Once raised, a field stays counted even if it is later set to null.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool error;
			public bool profile;
			public bool processedGooglePurchaseOrderIds;
			public bool processedStoreKitTransactionIdentifiers;
			public bool processedAmazonReceiptTokens;
			public bool transactions;
			public bool processedWindowsStoreReceipts;
			public bool processedSamsungPurchaseOrderIds;
			public bool processedDevelopmentPurchaseIds;
			public bool processedGooglePurchaseTokens;
			public bool processedSamsungPurchaseTokens;
			public bool playerCars;
			public bool processedBazaarPurchaseTokens;
			public bool processedBazaarPurchaseOrderIds;
		}

		/// <summary>
		/// Any assignment raises __isset.error, including one of the enum's default value. After
		/// that, Write always emits field 1, because there is no null test for a value type.
		/// </summary>
		public ResponseError Error
		{
			get
			{
				return this._error;
			}
			set
			{
				this.__isset.error = true;
				this._error = value;
			}
		}

		/// <summary>
		/// Setting null still raises the flag. Write and ToString then leave the field out, but
		/// Equals still treats it as present and compares it with Object.Equals.
		/// </summary>
		public Profile Profile
		{
			get
			{
				return this._profile;
			}
			set
			{
				this.__isset.profile = true;
				this._profile = value;
			}
		}

		/// <summary>
		/// These google purchase order id's have already been processed on the server, so don't send
		/// them anymore, even if the purchase has not been reported anymore by the app store!
		/// If you receive a timeout on an iap verification, please send all purchase orders that
		/// have not yet been resolved, we will keep them all in here.
		/// NOTE: It's not valid if you receive an error response ("ResponseError"), but you only
		/// get back an error without any accompanying transaction or something else.
		/// Since the purchase was invalid, this specific order id cannot be in there. It will be
		/// resubmitted every time you do.
		/// </summary>
		public List<string> ProcessedGooglePurchaseOrderIds
		{
			get
			{
				return this._processedGooglePurchaseOrderIds;
			}
			set
			{
				this.__isset.processedGooglePurchaseOrderIds = true;
				this._processedGooglePurchaseOrderIds = value;
			}
		}

		/// <summary>
		/// Like every list property here, the getter returns the stored List reference itself.
		/// Adding to that list changes what Write sends without touching the flag, so the additions
		/// are written only if the flag was already raised by an earlier assignment.
		/// </summary>
		public List<string> ProcessedStoreKitTransactionIdentifiers
		{
			get
			{
				return this._processedStoreKitTransactionIdentifiers;
			}
			set
			{
				this.__isset.processedStoreKitTransactionIdentifiers = true;
				this._processedStoreKitTransactionIdentifiers = value;
			}
		}

		public List<string> ProcessedAmazonReceiptTokens
		{
			get
			{
				return this._processedAmazonReceiptTokens;
			}
			set
			{
				this.__isset.processedAmazonReceiptTokens = true;
				this._processedAmazonReceiptTokens = value;
			}
		}

		/// <summary>
		/// A list of transactions that have been detected server side, that are potentialy valid.
		/// These purchases should not be sent back to the CS Client again (if so, it won't do anything bad,
		/// but just be unnecessary work, as these purchases are ignord anyway)
		/// Please do not use anymore. Rely on the "processed..." values above
		/// </summary>
		public List<PurchaseTransaction> Transactions
		{
			get
			{
				return this._transactions;
			}
			set
			{
				this.__isset.transactions = true;
				this._transactions = value;
			}
		}

		public List<string> ProcessedWindowsStoreReceipts
		{
			get
			{
				return this._processedWindowsStoreReceipts;
			}
			set
			{
				this.__isset.processedWindowsStoreReceipts = true;
				this._processedWindowsStoreReceipts = value;
			}
		}

		public List<string> ProcessedSamsungPurchaseOrderIds
		{
			get
			{
				return this._processedSamsungPurchaseOrderIds;
			}
			set
			{
				this.__isset.processedSamsungPurchaseOrderIds = true;
				this._processedSamsungPurchaseOrderIds = value;
			}
		}

		public List<string> ProcessedDevelopmentPurchaseIds
		{
			get
			{
				return this._processedDevelopmentPurchaseIds;
			}
			set
			{
				this.__isset.processedDevelopmentPurchaseIds = true;
				this._processedDevelopmentPurchaseIds = value;
			}
		}

		public List<string> ProcessedGooglePurchaseTokens
		{
			get
			{
				return this._processedGooglePurchaseTokens;
			}
			set
			{
				this.__isset.processedGooglePurchaseTokens = true;
				this._processedGooglePurchaseTokens = value;
			}
		}

		public List<string> ProcessedSamsungPurchaseTokens
		{
			get
			{
				return this._processedSamsungPurchaseTokens;
			}
			set
			{
				this.__isset.processedSamsungPurchaseTokens = true;
				this._processedSamsungPurchaseTokens = value;
			}
		}

		/// <summary>
		/// A nested struct at wire ID 13, handled like Profile. Read creates and flags it before
		/// reading into it, and Write emits it only when it is both non-null and flagged.
		/// </summary>
		public PlayerCars PlayerCars
		{
			get
			{
				return this._playerCars;
			}
			set
			{
				this.__isset.playerCars = true;
				this._playerCars = value;
			}
		}

		/// <summary>
		/// These mobile bazaar purchase order id's have already been processed on the server, so don't send
		/// them anymore, even if the purchase has not been reported anymore by the app store!
		/// </summary>
		public List<string> ProcessedBazaarPurchaseTokens
		{
			get
			{
				return this._processedBazaarPurchaseTokens;
			}
			set
			{
				this.__isset.processedBazaarPurchaseTokens = true;
				this._processedBazaarPurchaseTokens = value;
			}
		}

		public List<string> ProcessedBazaarPurchaseOrderIds
		{
			get
			{
				return this._processedBazaarPurchaseOrderIds;
			}
			set
			{
				this.__isset.processedBazaarPurchaseOrderIds = true;
				this._processedBazaarPurchaseOrderIds = value;
			}
		}

		/// <summary>
		/// Public and mutable, so callers can raise or clear flags directly. Write, Equals,
		/// GetHashCode and ToString all read these flags. Clearing a flag therefore hides the field
		/// from all four without discarding the stored value.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Decodes one struct from iprot, reading field headers until the Stop marker. Each case
		/// checks the wire type before reading. A mismatched type or an unknown ID is passed to
		/// TProtocolUtil.Skip, which consumes that field's bytes and keeps the stream aligned for
		/// the next header. Fields absent from the stream keep whatever value and flag this
		/// instance already had, so reading into a reused object can mix old and new data.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			iprot.ReadStructBegin();
			for (;;)
			{
				// A Stop-typed header carries no usable ID, which is why the type check comes
				// before the switch and exits the loop before any dispatch.
				TField field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Dispatch uses the numeric ID only, and field names on the wire play no part.
				// Renaming a property is harmless, but changing an ID breaks agreement with
				// whatever peer writes or reads this struct.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I32)
						{
							// The integer is cast without any range check, so a value the enum
							// does not name still lands in Error and marks it as set.
							this.Error = (ResponseError)iprot.ReadI32();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Struct)
						{
							// The new instance is assigned before its own Read runs, so the flag
							// is raised first. If the nested Read throws, Profile is left flagged
							// and only partly filled.
							this.Profile = new Profile();
							this.Profile.Read(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.List)
						{
							// A fresh list replaces any earlier one, so if ID 3 appears twice in
							// the stream only the last occurrence survives. The header's Count
							// drives the loop: for example, Count 2 reads exactly two strings and
							// then calls ReadListEnd. Strings are added in wire order, with
							// duplicates kept.
							this.ProcessedGooglePurchaseOrderIds = new List<string>();
							TList _list125 = iprot.ReadListBegin();
							for (int _i126 = 0; _i126 < _list125.Count; ++_i126)
							{
								string _elem127 = null;
								_elem127 = iprot.ReadString();
								this.ProcessedGooglePurchaseOrderIds.Add(_elem127);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.List)
						{
							// Same list pattern as field 3, applied to ID 4. The remaining
							// string-list cases differ only in their ID and target property.
							this.ProcessedStoreKitTransactionIdentifiers = new List<string>();
							TList _list128 = iprot.ReadListBegin();
							for (int _i129 = 0; _i129 < _list128.Count; ++_i129)
							{
								string _elem130 = null;
								_elem130 = iprot.ReadString();
								this.ProcessedStoreKitTransactionIdentifiers.Add(_elem130);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.List)
						{
							this.ProcessedAmazonReceiptTokens = new List<string>();
							TList _list131 = iprot.ReadListBegin();
							for (int _i132 = 0; _i132 < _list131.Count; ++_i132)
							{
								string _elem133 = null;
								_elem133 = iprot.ReadString();
								this.ProcessedAmazonReceiptTokens.Add(_elem133);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.List)
						{
							// ID 7 is a list of structs rather than strings. Each element is
							// decoded from the same stream by PurchaseTransaction.Read, so the
							// header Count must match the number of structs the sender wrote.
							this.Transactions = new List<PurchaseTransaction>();
							TList _list134 = iprot.ReadListBegin();
							for (int _i135 = 0; _i135 < _list134.Count; ++_i135)
							{
								PurchaseTransaction _elem136 = new PurchaseTransaction();
								_elem136 = new PurchaseTransaction();
								_elem136.Read(iprot);
								this.Transactions.Add(_elem136);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.List)
						{
							this.ProcessedWindowsStoreReceipts = new List<string>();
							TList _list137 = iprot.ReadListBegin();
							for (int _i138 = 0; _i138 < _list137.Count; ++_i138)
							{
								string _elem139 = null;
								_elem139 = iprot.ReadString();
								this.ProcessedWindowsStoreReceipts.Add(_elem139);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.List)
						{
							this.ProcessedSamsungPurchaseOrderIds = new List<string>();
							TList _list140 = iprot.ReadListBegin();
							for (int _i141 = 0; _i141 < _list140.Count; ++_i141)
							{
								string _elem142 = null;
								_elem142 = iprot.ReadString();
								this.ProcessedSamsungPurchaseOrderIds.Add(_elem142);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.List)
						{
							this.ProcessedDevelopmentPurchaseIds = new List<string>();
							TList _list143 = iprot.ReadListBegin();
							for (int _i144 = 0; _i144 < _list143.Count; ++_i144)
							{
								string _elem145 = null;
								_elem145 = iprot.ReadString();
								this.ProcessedDevelopmentPurchaseIds.Add(_elem145);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.List)
						{
							this.ProcessedGooglePurchaseTokens = new List<string>();
							TList _list146 = iprot.ReadListBegin();
							for (int _i147 = 0; _i147 < _list146.Count; ++_i147)
							{
								string _elem148 = null;
								_elem148 = iprot.ReadString();
								this.ProcessedGooglePurchaseTokens.Add(_elem148);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.List)
						{
							this.ProcessedSamsungPurchaseTokens = new List<string>();
							TList _list149 = iprot.ReadListBegin();
							for (int _i150 = 0; _i150 < _list149.Count; ++_i150)
							{
								string _elem151 = null;
								_elem151 = iprot.ReadString();
								this.ProcessedSamsungPurchaseTokens.Add(_elem151);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.Struct)
						{
							// Same pattern as field 2: the instance is assigned and flagged before
							// its own Read consumes the nested struct from the stream.
							this.PlayerCars = new PlayerCars();
							this.PlayerCars.Read(iprot);
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.List)
						{
							this.ProcessedBazaarPurchaseTokens = new List<string>();
							TList _list152 = iprot.ReadListBegin();
							for (int _i153 = 0; _i153 < _list152.Count; ++_i153)
							{
								string _elem154 = null;
								_elem154 = iprot.ReadString();
								this.ProcessedBazaarPurchaseTokens.Add(_elem154);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.List)
						{
							this.ProcessedBazaarPurchaseOrderIds = new List<string>();
							TList _list155 = iprot.ReadListBegin();
							for (int _i156 = 0; _i156 < _list155.Count; ++_i156)
							{
								string _elem157 = null;
								_elem157 = iprot.ReadString();
								this.ProcessedBazaarPurchaseOrderIds.Add(_elem157);
							}
							iprot.ReadListEnd();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Any ID not listed above, such as 6, is skipped by its declared wire type
					// rather than rejected. This lets the reader tolerate extra fields from the
					// sender.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Runs after every field, including skipped ones, so each ReadFieldBegin is paired
				// with an end call and the protocol's framing stays balanced.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Encodes flagged fields in ascending ID order, then writes the Stop marker that the
		/// reading side loops for. Reference fields need both a non-null value and a raised flag.
		/// An empty list is still written as a zero-count list, which a reader decodes as a
		/// present, empty field.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("PurchaseResponse");
			oprot.WriteStructBegin(struc);
			// A single TField is reused for every header. Name, Type and ID are all overwritten
			// before each WriteFieldBegin, so nothing carries over from the previous field.
			TField field = new TField();
			if (this.__isset.error)
			{
				field.Name = "error";
				field.Type = TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)this.Error);
				oprot.WriteFieldEnd();
			}
			if (this.Profile != null && this.__isset.profile)
			{
				field.Name = "profile";
				field.Type = TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				this.Profile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedGooglePurchaseOrderIds != null && this.__isset.processedGooglePurchaseOrderIds)
			{
				field.Name = "processedGooglePurchaseOrderIds";
				field.Type = TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					// The header states the element type and Count before any element is written,
					// so the list must not change between this call and the end of the loop.
					// Modifying a List during foreach also makes its enumerator throw.
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedGooglePurchaseOrderIds.Count));
					foreach (string _iter158 in this.ProcessedGooglePurchaseOrderIds)
					{
						oprot.WriteString(_iter158);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedStoreKitTransactionIdentifiers != null && this.__isset.processedStoreKitTransactionIdentifiers)
			{
				field.Name = "processedStoreKitTransactionIdentifiers";
				field.Type = TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedStoreKitTransactionIdentifiers.Count));
					foreach (string _iter159 in this.ProcessedStoreKitTransactionIdentifiers)
					{
						oprot.WriteString(_iter159);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedAmazonReceiptTokens != null && this.__isset.processedAmazonReceiptTokens)
			{
				field.Name = "processedAmazonReceiptTokens";
				field.Type = TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedAmazonReceiptTokens.Count));
					foreach (string _iter160 in this.ProcessedAmazonReceiptTokens)
					{
						oprot.WriteString(_iter160);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.Transactions != null && this.__isset.transactions)
			{
				field.Name = "transactions";
				field.Type = TType.List;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				{
					// Elements are tagged as Struct and each one writes itself. Every entry is
					// dereferenced for its Write call, so the list must hold no null entries.
					oprot.WriteListBegin(new TList(TType.Struct, this.Transactions.Count));
					foreach (PurchaseTransaction _iter161 in this.Transactions)
					{
						_iter161.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedWindowsStoreReceipts != null && this.__isset.processedWindowsStoreReceipts)
			{
				field.Name = "processedWindowsStoreReceipts";
				field.Type = TType.List;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedWindowsStoreReceipts.Count));
					foreach (string _iter162 in this.ProcessedWindowsStoreReceipts)
					{
						oprot.WriteString(_iter162);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedSamsungPurchaseOrderIds != null && this.__isset.processedSamsungPurchaseOrderIds)
			{
				field.Name = "processedSamsungPurchaseOrderIds";
				field.Type = TType.List;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedSamsungPurchaseOrderIds.Count));
					foreach (string _iter163 in this.ProcessedSamsungPurchaseOrderIds)
					{
						oprot.WriteString(_iter163);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedDevelopmentPurchaseIds != null && this.__isset.processedDevelopmentPurchaseIds)
			{
				field.Name = "processedDevelopmentPurchaseIds";
				field.Type = TType.List;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedDevelopmentPurchaseIds.Count));
					foreach (string _iter164 in this.ProcessedDevelopmentPurchaseIds)
					{
						oprot.WriteString(_iter164);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedGooglePurchaseTokens != null && this.__isset.processedGooglePurchaseTokens)
			{
				field.Name = "processedGooglePurchaseTokens";
				field.Type = TType.List;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedGooglePurchaseTokens.Count));
					foreach (string _iter165 in this.ProcessedGooglePurchaseTokens)
					{
						oprot.WriteString(_iter165);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedSamsungPurchaseTokens != null && this.__isset.processedSamsungPurchaseTokens)
			{
				field.Name = "processedSamsungPurchaseTokens";
				field.Type = TType.List;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedSamsungPurchaseTokens.Count));
					foreach (string _iter166 in this.ProcessedSamsungPurchaseTokens)
					{
						oprot.WriteString(_iter166);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Like Profile, PlayerCars is left out when it is null, even if its flag is raised.
			if (this.PlayerCars != null && this.__isset.playerCars)
			{
				field.Name = "playerCars";
				field.Type = TType.Struct;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				this.PlayerCars.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedBazaarPurchaseTokens != null && this.__isset.processedBazaarPurchaseTokens)
			{
				field.Name = "processedBazaarPurchaseTokens";
				field.Type = TType.List;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedBazaarPurchaseTokens.Count));
					foreach (string _iter167 in this.ProcessedBazaarPurchaseTokens)
					{
						oprot.WriteString(_iter167);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (this.ProcessedBazaarPurchaseOrderIds != null && this.__isset.processedBazaarPurchaseOrderIds)
			{
				field.Name = "processedBazaarPurchaseOrderIds";
				field.Type = TType.List;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, this.ProcessedBazaarPurchaseOrderIds.Count));
					foreach (string _iter168 in this.ProcessedBazaarPurchaseOrderIds)
					{
						oprot.WriteString(_iter168);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what ends the reader's field loop. Without it, a reader would go
			// on treating the following bytes as more fields of this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Two responses are equal when every field has the same flag on both sides and, where
		/// flagged, the values also match. Values behind unraised flags are ignored, so two
		/// unflagged lists with different contents still compare equal. Scalars and nested structs
		/// are compared through Object.Equals, and lists through Thrift's TCollections helper
		/// instead of List reference equality.
		/// </summary>
		public override bool Equals(object that)
		{
			// The as cast yields null both for a null argument and for an object of another type,
			// so both cases return false here.
			PurchaseResponse other = that as PurchaseResponse;
			if (other == null)
			{
				return false;
			}
			// Same-instance shortcut, which skips the field-by-field comparison below.
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// A field with a raised flag on one side and a lowered flag on the other fails the
			// first test, even if both backing values happen to be equal.
			return ((this.__isset.error == other.__isset.error) && ((!this.__isset.error) || (System.Object.Equals(this.Error, other.Error))))
				&& ((this.__isset.profile == other.__isset.profile) && ((!this.__isset.profile) || (System.Object.Equals(this.Profile, other.Profile))))
				&& ((this.__isset.processedGooglePurchaseOrderIds == other.__isset.processedGooglePurchaseOrderIds) && ((!this.__isset.processedGooglePurchaseOrderIds) || (TCollections.Equals(this.ProcessedGooglePurchaseOrderIds, other.ProcessedGooglePurchaseOrderIds))))
				&& ((this.__isset.processedStoreKitTransactionIdentifiers == other.__isset.processedStoreKitTransactionIdentifiers) && ((!this.__isset.processedStoreKitTransactionIdentifiers) || (TCollections.Equals(this.ProcessedStoreKitTransactionIdentifiers, other.ProcessedStoreKitTransactionIdentifiers))))
				&& ((this.__isset.processedAmazonReceiptTokens == other.__isset.processedAmazonReceiptTokens) && ((!this.__isset.processedAmazonReceiptTokens) || (TCollections.Equals(this.ProcessedAmazonReceiptTokens, other.ProcessedAmazonReceiptTokens))))
				&& ((this.__isset.transactions == other.__isset.transactions) && ((!this.__isset.transactions) || (TCollections.Equals(this.Transactions, other.Transactions))))
				&& ((this.__isset.processedWindowsStoreReceipts == other.__isset.processedWindowsStoreReceipts) && ((!this.__isset.processedWindowsStoreReceipts) || (TCollections.Equals(this.ProcessedWindowsStoreReceipts, other.ProcessedWindowsStoreReceipts))))
				&& ((this.__isset.processedSamsungPurchaseOrderIds == other.__isset.processedSamsungPurchaseOrderIds) && ((!this.__isset.processedSamsungPurchaseOrderIds) || (TCollections.Equals(this.ProcessedSamsungPurchaseOrderIds, other.ProcessedSamsungPurchaseOrderIds))))
				&& ((this.__isset.processedDevelopmentPurchaseIds == other.__isset.processedDevelopmentPurchaseIds) && ((!this.__isset.processedDevelopmentPurchaseIds) || (TCollections.Equals(this.ProcessedDevelopmentPurchaseIds, other.ProcessedDevelopmentPurchaseIds))))
				&& ((this.__isset.processedGooglePurchaseTokens == other.__isset.processedGooglePurchaseTokens) && ((!this.__isset.processedGooglePurchaseTokens) || (TCollections.Equals(this.ProcessedGooglePurchaseTokens, other.ProcessedGooglePurchaseTokens))))
				&& ((this.__isset.processedSamsungPurchaseTokens == other.__isset.processedSamsungPurchaseTokens) && ((!this.__isset.processedSamsungPurchaseTokens) || (TCollections.Equals(this.ProcessedSamsungPurchaseTokens, other.ProcessedSamsungPurchaseTokens))))
				&& ((this.__isset.playerCars == other.__isset.playerCars) && ((!this.__isset.playerCars) || (System.Object.Equals(this.PlayerCars, other.PlayerCars))))
				&& ((this.__isset.processedBazaarPurchaseTokens == other.__isset.processedBazaarPurchaseTokens) && ((!this.__isset.processedBazaarPurchaseTokens) || (TCollections.Equals(this.ProcessedBazaarPurchaseTokens, other.ProcessedBazaarPurchaseTokens))))
				&& ((this.__isset.processedBazaarPurchaseOrderIds == other.__isset.processedBazaarPurchaseOrderIds) && ((!this.__isset.processedBazaarPurchaseOrderIds) || (TCollections.Equals(this.ProcessedBazaarPurchaseOrderIds, other.ProcessedBazaarPurchaseOrderIds))));
		}

		/// <summary>
		/// Folds each field in declaration order as hash = hash * 397 ^ part, using 0 as the part
		/// for unflagged fields. This ignores unflagged values just as Equals does. Worked case:
		/// with only Error flagged and part h, the first step gives h. Thirteen more steps multiply
		/// by 397 and XOR with 0, ending at h * 397^13, wrapped to 32 bits in C#'s default
		/// unchecked arithmetic.
		/// </summary>
		public override int GetHashCode()
		{
			int hashcode = 0;
			// Starting from 0, the first step reduces to Error's own hash, or 0 when unflagged.
			hashcode = (hashcode * 397) ^ ((!this.__isset.error) ? (0) : (this.Error.GetHashCode()));
			hashcode = (hashcode * 397) ^ ((!this.__isset.profile) ? (0) : (this.Profile.GetHashCode()));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedGooglePurchaseOrderIds) ? (0) : (TCollections.GetHashCode(this.ProcessedGooglePurchaseOrderIds)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedStoreKitTransactionIdentifiers) ? (0) : (TCollections.GetHashCode(this.ProcessedStoreKitTransactionIdentifiers)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedAmazonReceiptTokens) ? (0) : (TCollections.GetHashCode(this.ProcessedAmazonReceiptTokens)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.transactions) ? (0) : (TCollections.GetHashCode(this.Transactions)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedWindowsStoreReceipts) ? (0) : (TCollections.GetHashCode(this.ProcessedWindowsStoreReceipts)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedSamsungPurchaseOrderIds) ? (0) : (TCollections.GetHashCode(this.ProcessedSamsungPurchaseOrderIds)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedDevelopmentPurchaseIds) ? (0) : (TCollections.GetHashCode(this.ProcessedDevelopmentPurchaseIds)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedGooglePurchaseTokens) ? (0) : (TCollections.GetHashCode(this.ProcessedGooglePurchaseTokens)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedSamsungPurchaseTokens) ? (0) : (TCollections.GetHashCode(this.ProcessedSamsungPurchaseTokens)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.playerCars) ? (0) : (this.PlayerCars.GetHashCode()));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedBazaarPurchaseTokens) ? (0) : (TCollections.GetHashCode(this.ProcessedBazaarPurchaseTokens)));
			hashcode = (hashcode * 397) ^ ((!this.__isset.processedBazaarPurchaseOrderIds) ? (0) : (TCollections.GetHashCode(this.ProcessedBazaarPurchaseOrderIds)));
			return hashcode;
		}

		/// <summary>
		/// Builds the text from the fields that pass the same non-null and flag tests as Write. The
		/// __first flag suppresses the separator before the first field written. With nothing
		/// flagged, the result is just PurchaseResponse().
		/// </summary>
		public override string ToString()
		{
			TStringBuilder __sb = new TStringBuilder("PurchaseResponse(");
			bool __first = true;
			if (this.__isset.error)
			{
				// A comma goes before every part except the first. For example, flagging Error and
				// then Profile gives PurchaseResponse(Error: value, Profile: value).
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Error: ");
				__sb.Append(this.Error);
			}
			if (this.Profile != null && this.__isset.profile)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Profile: ");
				// The outer condition has already ruled out null, so this branch always formats
				// Profile through its own ToString.
				__sb.Append(this.Profile== null ? "<null>" : this.Profile.ToString());
			}
			if (this.ProcessedGooglePurchaseOrderIds != null && this.__isset.processedGooglePurchaseOrderIds)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedGooglePurchaseOrderIds: ");
				__sb.Append(this.ProcessedGooglePurchaseOrderIds);
			}
			if (this.ProcessedStoreKitTransactionIdentifiers != null && this.__isset.processedStoreKitTransactionIdentifiers)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedStoreKitTransactionIdentifiers: ");
				__sb.Append(this.ProcessedStoreKitTransactionIdentifiers);
			}
			if (this.ProcessedAmazonReceiptTokens != null && this.__isset.processedAmazonReceiptTokens)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedAmazonReceiptTokens: ");
				__sb.Append(this.ProcessedAmazonReceiptTokens);
			}
			if (this.Transactions != null && this.__isset.transactions)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Transactions: ");
				__sb.Append(this.Transactions);
			}
			if (this.ProcessedWindowsStoreReceipts != null && this.__isset.processedWindowsStoreReceipts)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedWindowsStoreReceipts: ");
				__sb.Append(this.ProcessedWindowsStoreReceipts);
			}
			if (this.ProcessedSamsungPurchaseOrderIds != null && this.__isset.processedSamsungPurchaseOrderIds)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedSamsungPurchaseOrderIds: ");
				__sb.Append(this.ProcessedSamsungPurchaseOrderIds);
			}
			if (this.ProcessedDevelopmentPurchaseIds != null && this.__isset.processedDevelopmentPurchaseIds)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedDevelopmentPurchaseIds: ");
				__sb.Append(this.ProcessedDevelopmentPurchaseIds);
			}
			if (this.ProcessedGooglePurchaseTokens != null && this.__isset.processedGooglePurchaseTokens)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedGooglePurchaseTokens: ");
				__sb.Append(this.ProcessedGooglePurchaseTokens);
			}
			if (this.ProcessedSamsungPurchaseTokens != null && this.__isset.processedSamsungPurchaseTokens)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedSamsungPurchaseTokens: ");
				__sb.Append(this.ProcessedSamsungPurchaseTokens);
			}
			if (this.PlayerCars != null && this.__isset.playerCars)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PlayerCars: ");
				__sb.Append(this.PlayerCars== null ? "<null>" : this.PlayerCars.ToString());
			}
			if (this.ProcessedBazaarPurchaseTokens != null && this.__isset.processedBazaarPurchaseTokens)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedBazaarPurchaseTokens: ");
				__sb.Append(this.ProcessedBazaarPurchaseTokens);
			}
			if (this.ProcessedBazaarPurchaseOrderIds != null && this.__isset.processedBazaarPurchaseOrderIds)
			{
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProcessedBazaarPurchaseOrderIds: ");
				__sb.Append(this.ProcessedBazaarPurchaseOrderIds);
			}
			// The closing parenthesis is appended unconditionally, so the output stays balanced
			// even when no field qualifies.
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
